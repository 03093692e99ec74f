// Stand-in for the SCOM SDK's management packs: plain XML packs (Manifest/Identity/ID and Version,
// Manifest/References/Reference/ID, TypeDefinitions/EntityTypes/ClassTypes/ClassType/@ID), kept in the group file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration.IO;

namespace Microsoft.EnterpriseManagement.Configuration.IO
{
    public class ManagementPackFileStore
    {
        readonly List<string> directories = new List<string>();

        public void AddDirectory(string directory)
        {
            directories.Add(directory);
        }

        internal bool Holds(string id)
        {
            return directories.Any(d => File.Exists(Path.Combine(d, id + ".mp")) || File.Exists(Path.Combine(d, id + ".xml")));
        }
    }
}

namespace Microsoft.EnterpriseManagement.Configuration
{
    public class ManagementPack
    {
        /// <summary>Reads a pack file; each pack it references must be found in the store.</summary>
        public ManagementPack(string fileName, ManagementPackFileStore store)
        {
            XElement root;
            try
            {
                // The file is always parsed as XML, so a sealed .mp pack, which the SDK reads in
                // its binary form, fails here with ManagementPackException.
                root = XDocument.Load(fileName).Root;
            }
            catch (Exception ex)
            {
                throw new ManagementPackException("The management pack " + fileName + " could not be read: " + ex.Message);
            }
            XElement identity = root.Element("Manifest") == null ? null : root.Element("Manifest").Element("Identity");
            if (root.Name != "ManagementPack" || identity == null || identity.Element("ID") == null)
                throw new ManagementPackException("The file " + fileName + " is not a management pack.");
            Name = identity.Element("ID").Value.Trim();
            Version = new Version(identity.Element("Version") == null ? "1.0.0.0" : identity.Element("Version").Value.Trim());
            References = root.Descendants("Reference").Select(r => r.Element("ID").Value.Trim()).ToList();
            Classes = root.Descendants("ClassType").Select(c => c.Attribute("ID").Value).ToList();
            foreach (string reference in References)
                if (store == null || !store.Holds(reference))
                    throw new ManagementPackException("The referenced management pack " + reference + " was not found in the management pack store.");
        }

        internal ManagementPack(XElement installed)
        {
            Name = installed.Attribute("ID").Value;
            Version = new Version(installed.Attribute("Version").Value);
            References = installed.Elements("Reference").Select(r => r.Attribute("ID").Value).ToList();
            Classes = installed.Elements("Class").Select(c => c.Attribute("ID").Value).ToList();
        }

        public string Name { get; private set; }
        public Version Version { get; private set; }
        public IList<string> References { get; private set; }
        internal IList<string> Classes { get; private set; }

        internal XElement ToElement()
        {
            return new XElement("ManagementPack", new XAttribute("ID", Name), new XAttribute("Version", Version.ToString()),
                References.Select(r => new XElement("Reference", new XAttribute("ID", r))),
                Classes.Select(c => new XElement("Class", new XAttribute("ID", c))));
        }
    }
}

namespace Microsoft.EnterpriseManagement
{
    using Microsoft.EnterpriseManagement.Configuration;

    public class ManagementPackManagement
    {
        readonly ManagementGroup group;

        internal ManagementPackManagement(ManagementGroup group)
        {
            this.group = group;
        }

        public IList<ManagementPack> GetManagementPacks()
        {
            return group.Use(root => root.Elements("ManagementPack").Select(e => new ManagementPack(e)).ToList(), false);
        }

        /// <summary>Refuses a pack already installed, or one that references a pack not installed.</summary>
        public void ImportManagementPack(ManagementPack managementPack)
        {
            group.Use(root =>
            {
                var installed = root.Elements("ManagementPack").Select(e => GroupFile.Attr(e, "ID")).ToList();
                // Any pack whose ID is already installed is refused, even a higher version, unlike
                // the SDK, which imports a higher version as an upgrade.
                if (installed.Contains(managementPack.Name))
                    throw new ManagementPackException("The management pack " + managementPack.Name + " is already imported.");
                string missing = managementPack.References.FirstOrDefault(r => !installed.Contains(r));
                if (missing != null)
                    throw new ManagementPackException("The management pack " + managementPack.Name + " references " + missing + ", which is not imported.");
                root.Add(managementPack.ToElement());
                return true;
            }, true);
        }

        /// <summary>Refuses a pack that another installed pack references; removes the objects of its classes.</summary>
        public void UninstallManagementPack(ManagementPack managementPack)
        {
            group.Use(root =>
            {
                XElement pack = root.Elements("ManagementPack").FirstOrDefault(e => GroupFile.Attr(e, "ID") == managementPack.Name);
                if (pack == null)
                    throw new ObjectNotFoundException("The management pack " + managementPack.Name + " is not imported.");
                XElement user = root.Elements("ManagementPack").FirstOrDefault(e => e.Elements("Reference").Any(r => GroupFile.Attr(r, "ID") == managementPack.Name));
                if (user != null)
                    throw new ManagementPackException("The management pack " + managementPack.Name + " is referenced by " + GroupFile.Attr(user, "ID") + ".");
                var classes = pack.Elements("Class").Select(c => GroupFile.Attr(c, "ID")).ToList();
                root.Descendants("Object").Where(o => classes.Contains(GroupFile.Attr(o, "Class"))).Remove();
                pack.Remove();
                return true;
            }, true);
        }
    }
}
