// Stand-in for the SCOM SDK's classes, objects and incremental discovery: a connector's objects are
// kept under its Connector element in the group file, keyed by class and the "Name" property.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.ConnectorFramework;

namespace Microsoft.EnterpriseManagement.Configuration
{
    public class ManagementPackClass
    {
        internal ManagementPackClass(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace Microsoft.EnterpriseManagement.Common
{
    public class EnterpriseManagementSimpleObject
    {
        public object Value { get; set; }
    }

    public class CreatableEnterpriseManagementObject
    {
        internal readonly Dictionary<string, EnterpriseManagementSimpleObject> Properties = new Dictionary<string, EnterpriseManagementSimpleObject>();

        public CreatableEnterpriseManagementObject(ManagementGroup managementGroup, ManagementPackClass managementPackClass)
        {
            Class = managementPackClass;
        }

        public ManagementPackClass Class { get; private set; }

        public EnterpriseManagementSimpleObject this[ManagementPackClass type, string propertyName]
        {
            get
            {
                EnterpriseManagementSimpleObject value;
                if (!Properties.TryGetValue(propertyName, out value))
                    Properties[propertyName] = value = new EnterpriseManagementSimpleObject();
                return value;
            }
        }

        internal string Key
        {
            // Identity here comes only from a property called Name, whatever the class, unlike the
            // SDK, which uses the key properties the class defines. Objects of one class without
            // Name therefore share the empty key.
            get { return Properties.ContainsKey("Name") ? Convert.ToString(Properties["Name"].Value) : string.Empty; }
        }
    }
}

namespace Microsoft.EnterpriseManagement
{
    public class TypeManagement
    {
        readonly ManagementGroup group;

        internal TypeManagement(ManagementGroup group)
        {
            this.group = group;
        }

        public ManagementPackClass GetClass(string name, ManagementPack managementPack)
        {
            if (!managementPack.Classes.Contains(name))
                throw new ObjectNotFoundException("The management pack " + managementPack.Name + " defines no class " + name + ".");
            return new ManagementPackClass(name);
        }
    }
}

namespace Microsoft.EnterpriseManagement.ConnectorFramework
{
    public class IncrementalDiscoveryData
    {
        readonly List<CreatableEnterpriseManagementObject> added = new List<CreatableEnterpriseManagementObject>();
        readonly List<CreatableEnterpriseManagementObject> removed = new List<CreatableEnterpriseManagementObject>();

        public void Add(CreatableEnterpriseManagementObject instance)
        {
            added.Add(instance);
        }

        public void Remove(CreatableEnterpriseManagementObject instance)
        {
            removed.Add(instance);
        }

        /// <summary>Inserts or updates the added objects and deletes the removed ones, all or none;
        /// an object whose class no installed pack defines is refused.</summary>
        public void Commit(MonitoringConnector connector)
        {
            connector.Group.Use(root =>
            {
                XElement element = connector.Find(root);
                HashSet<string> classes = new HashSet<string>(root.Elements("ManagementPack").Elements("Class").Select(c => GroupFile.Attr(c, "ID")));
                CreatableEnterpriseManagementObject unknown = added.FirstOrDefault(o => !classes.Contains(o.Class.Name));
                if (unknown != null)
                    throw new ObjectNotFoundException("No imported management pack defines the class " + unknown.Class.Name + ".");
                foreach (CreatableEnterpriseManagementObject instance in removed)
                    Find(element, instance).Remove();
                foreach (CreatableEnterpriseManagementObject instance in added)
                {
                    XElement stored = Find(element, instance).FirstOrDefault();
                    if (stored == null)
                        element.Add(stored = new XElement("Object", new XAttribute("Class", instance.Class.Name), new XAttribute("Key", instance.Key)));
                    foreach (var property in instance.Properties)
                    {
                        stored.Elements("Property").Where(p => GroupFile.Attr(p, "Name") == property.Key).Remove();
                        // Every value is kept as the string Convert.ToString gives, unlike the
                        // SDK, where a property keeps the type its class declares.
                        stored.Add(new XElement("Property", new XAttribute("Name", property.Key), new XAttribute("Value", Convert.ToString(property.Value.Value))));
                    }
                }
                return true;
            }, true);
        }

        static IEnumerable<XElement> Find(XElement connector, CreatableEnterpriseManagementObject instance)
        {
            return connector.Elements("Object").Where(o => GroupFile.Attr(o, "Class") == instance.Class.Name && GroupFile.Attr(o, "Key") == instance.Key).ToList();
        }
    }
}
