using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace zenroTia.Integration.SCOM.Discovery
{
    /// <summary>
    /// Compares the manager's discovery data with the data saved at the last discovery.
    /// </summary>
    public class XmlDiscoveryDataAccess
    {
        private readonly XmlDocument managerData;
        private readonly XmlDocument localData;

        public XmlDiscoveryDataAccess(XmlDocument managerData, XmlDocument localData, XmlDocument details)
        {
            this.managerData = managerData;
            this.localData = localData;
            Details = details;
        }

        /// <summary>A copy of the manager's data as it was loaded.</summary>
        public XmlDocument Details { get; private set; }

        /// <summary>The components in the manager's data.</summary>
        public List<Component> GetAllComponents()
        {
            return Component.Read(managerData);
        }

        /// <summary>The components in the saved data that the manager's data no longer has.</summary>
        public List<Component> GetRemovedComponents()
        {
            HashSet<string> current = new HashSet<string>(GetAllComponents().Select(c => c.Key));
            return Component.Read(localData).Where(c => !current.Contains(c.Key)).ToList();
        }
    }
}
