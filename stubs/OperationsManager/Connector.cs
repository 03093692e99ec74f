// Stand-in for the SCOM SDK's connector framework: connectors kept in the group file, each with the objects it inserted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.ConnectorFramework;

namespace Microsoft.EnterpriseManagement.ConnectorFramework
{
    public class ConnectorInfo
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
    }

    public class MonitoringConnector
    {
        internal readonly ManagementGroup Group;

        internal MonitoringConnector(ManagementGroup group, XElement element)
        {
            Group = group;
            Id = new Guid(GroupFile.Attr(element, "Id"));
            Name = GroupFile.Attr(element, "Name");
            DisplayName = GroupFile.Attr(element, "DisplayName");
            Description = GroupFile.Attr(element, "Description");
            Initialized = GroupFile.Attr(element, "Initialized") == "true";
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public string Description { get; private set; }
        public bool Initialized { get; private set; }

        public void Initialize()
        {
            SetInitialized(true);
        }

        public void Uninitialize()
        {
            SetInitialized(false);
        }

        void SetInitialized(bool value)
        {
            // Initialized is kept as an attribute in the group file, not on a management server as
            // in the SDK.
            Group.Use(root =>
            {
                Find(root).SetAttributeValue("Initialized", value ? "true" : "false");
                return true;
            }, true);
            Initialized = value;
        }

        internal XElement Find(XElement root)
        {
            XElement element = root.Elements("Connector").FirstOrDefault(c => GroupFile.Attr(c, "Id") == Id.ToString());
            if (element == null)
                throw new ObjectNotFoundException("The connector " + Name + " does not exist.");
            return element;
        }
    }
}

namespace Microsoft.EnterpriseManagement
{
    public class ConnectorFrameworkManagement
    {
        readonly ManagementGroup group;

        internal ConnectorFrameworkManagement(ManagementGroup group)
        {
            this.group = group;
        }

        public MonitoringConnector Setup(ConnectorInfo info)
        {
            return group.Use(root =>
            {
                if (root.Elements("Connector").Any(c => GroupFile.Attr(c, "Name") == info.Name))
                    throw new ObjectAlreadyExistsException("A connector named " + info.Name + " already exists.");
                XElement element = new XElement("Connector", new XAttribute("Id", Guid.NewGuid()), new XAttribute("Name", info.Name),
                    new XAttribute("DisplayName", info.DisplayName ?? string.Empty), new XAttribute("Description", info.Description ?? string.Empty),
                    new XAttribute("Initialized", "false"));
                root.Add(element);
                return new MonitoringConnector(group, element);
            }, true);
        }

        public IList<MonitoringConnector> GetConnectors()
        {
            return group.Use(root => root.Elements("Connector").Select(c => new MonitoringConnector(group, c)).ToList(), false);
        }

        /// <summary>Deletes the connector together with the objects it inserted.</summary>
        public void Cleanup(MonitoringConnector connector)
        {
            group.Use(root =>
            {
                connector.Find(root).Remove();
                return true;
            }, true);
        }
    }
}
