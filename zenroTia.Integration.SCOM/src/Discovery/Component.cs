using System.Collections.Generic;
using System.Xml;

namespace zenroTia.Integration.SCOM.Discovery
{
    /// <summary>
    /// A component of the eG manager; in SCOM an object of class eG.Monitoring.(Type), keyed by Name.
    /// </summary>
    public class Component
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public string State { get; set; }

        public string Key
        {
            get { return Type + "|" + Name; }
        }

        /// <summary>The Component elements of a manager document (Name, Type and State attributes).</summary>
        public static List<Component> Read(XmlDocument document)
        {
            List<Component> components = new List<Component>();
            if (document == null || document.DocumentElement == null)
                return components;
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Component"))
            {
                components.Add(new Component
                {
                    Name = element.GetAttribute("Name"),
                    Type = element.GetAttribute("Type"),
                    State = element.HasAttribute("State") ? element.GetAttribute("State") : null
                });
            }
            return components;
        }
    }
}
