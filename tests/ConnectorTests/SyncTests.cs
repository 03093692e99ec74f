using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Integration.SCOM.Helpers;
using zenroTia.Manager.Data;

namespace ConnectorTests
{
    public class SyncTests : Stands
    {
        public SyncTests()
        {
            ScomGroup.Connect();
            ScomGroup.ImportBasePacks();
        }

        /// <summary>
        /// Returns null when the type's pack is not in the group.
        /// </summary>
        string InstalledVersion(string type)
        {
            return XDocument.Load(GroupFile).Root.Elements("ManagementPack").Where(p => (string)p.Attribute("ID") == "eG.Monitoring." + type)
                .Select(p => (string)p.Attribute("Version")).SingleOrDefault();
        }

        [Fact]
        public void GivenTypeWithAChangedVersionIsReimported()
        {
            Assert.Equal("Success", new SDKConnector().CreateConnector(ConnectorName, "eG", "eG"));
            Assert.True(DataProviderManager.Initialize());
            Assert.True(new DiscoveryIntegrationService().RunCycle());
            XDocument data = XDocument.Load(ManagerDataFile);
            data.Root.Elements("ComponentType").Single(t => (string)t.Attribute("Name") == "Microsoft_IIS").SetAttributeValue("MPVersion", "1.1.0.0");
            data.Save(ManagerDataFile);

            // Only the type whose version changed gets the new version; Oracle_Database stays at
            // 1.0.0.0.
            Assert.True(new MPConfigSyncUpTool(new List<string> { "Microsoft_IIS", "Oracle_Database" }).startMPConfigSync());
            Assert.Equal("1.1.0.0", InstalledVersion("Microsoft_IIS"));
            Assert.Equal("1.0.0.0", InstalledVersion("Oracle_Database"));
        }

        [Fact]
        public void NoTypesGivenSyncsTheDiscoveredComponentTypes()
        {
            Set(Path.Combine(ProgramFolder, "eGManager.config"), "DiscoveredComponentTypes", "Oracle_Database");
            // No types are given, so only the types in DiscoveredComponentTypes are synced;
            // Microsoft_IIS is not installed.
            Assert.True(new MPConfigSyncUpTool(new List<string>()).startMPConfigSync());
            Assert.Equal("1.0.0.0", InstalledVersion("Oracle_Database"));
            Assert.Null(InstalledVersion("Microsoft_IIS"));
        }

        [Fact]
        public void UnknownTypeOrUnreachableManagerFails()
        {
            // An unknown type makes the result false, but the known type in the list is still
            // synced.
            Assert.False(new MPConfigSyncUpTool(new List<string> { "No_Such_Type", "Oracle_Database" }).startMPConfigSync());
            Assert.Equal("1.0.0.0", InstalledVersion("Oracle_Database"));
            // The manager URL now points at a port that nothing listens on.
            SetManager("http://127.0.0.1:" + FreePort(), "", "admin", "eG@123");
            Assert.False(new MPConfigSyncUpTool(new List<string> { "Oracle_Database" }).startMPConfigSync());
        }
    }
}
