using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using zenroTia.Integration.SCOM.Connector;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Integration.SCOM.Helpers;
using zenroTia.Integration.SCOM.State;
using zenroTia.Integration.SCOM.UIPublish;
using zenroTia.Manager.Data;

namespace ConnectorTests
{
    public class ServiceTests : Stands
    {
        public ServiceTests()
        {
            ScomGroup.Connect();
            ScomGroup.ImportBasePacks();
            Assert.Equal("Success", new SDKConnector().CreateConnector(ConnectorName, "eG", "eG"));
            Assert.True(DataProviderManager.Initialize());
        }

        /// <summary>
        /// Returns null when the connector has no object with this key; Single throws if the
        /// connector itself is missing from the group.
        /// </summary>
        XElement Object(string key)
        {
            return XDocument.Load(GroupFile).Root.Elements("Connector").Single(c => (string)c.Attribute("Name") == ConnectorName)
                .Elements("Object").SingleOrDefault(o => (string)o.Attribute("Key") == key);
        }

        static string Property(XElement instance, string name)
        {
            // Returns null for a missing property and throws if the property appears twice.
            return instance.Elements("Property").Where(p => (string)p.Attribute("Name") == name).Select(p => (string)p.Attribute("Value")).SingleOrDefault();
        }

        void EditManager(System.Action<XElement> edit)
        {
            XDocument data = XDocument.Load(ManagerDataFile);
            edit(data.Root);
            data.Save(ManagerDataFile);
        }

        [Fact]
        public void DiscoveryCycleImportsTypePacksAndAddsThenRemovesComponents()
        {
            // True means the cycle imported every new type's pack and updated SCOM.
            Assert.True(new DiscoveryIntegrationService().RunCycle());
            Assert.Equal("Microsoft_IIS", Property(Object("iis01:80"), "ComponentType"));
            Assert.NotNull(Object("ora01:1521"));
            // Types are recorded in the order they were first imported, joined with commas.
            Assert.Equal("Microsoft_IIS,Oracle_Database", Get(Path.Combine(ProgramFolder, "eGManager.config"), "DiscoveredComponentTypes"));
            Assert.True(new MPAdmin().LoadMPFromManagementGroup("eG.Monitoring.Oracle_Database"));

            // After this component is removed from the manager's data, the next cycle must remove
            // its object, because that component is in the data saved by the previous cycle but no
            // longer in the manager's answer.
            EditManager(m => m.Elements("Component").Where(c => (string)c.Attribute("Name") == "ora01:1521").Remove());
            Assert.True(new DiscoveryIntegrationService().RunCycle());
            Assert.Null(Object("ora01:1521"));
            Assert.NotNull(Object("iis01:80"));
            // The saved discovery data is replaced by the manager's latest answer, which now has
            // only iis01:80.
            Assert.Single(XDocument.Load(Path.Combine(ProgramFolder, "DiscoveryData.xml")).Root.Elements("Component"));
        }

        [Fact]
        public void DiscoveryCycleSkipsATypeWhosePackTheManagerLacks()
        {
            EditManager(m => m.Add(new XElement("Component", new XAttribute("Name", "x1"), new XAttribute("Type", "No_Such_Type"), new XAttribute("State", "Normal"))));
            Assert.False(new DiscoveryIntegrationService().RunCycle());
            Assert.NotNull(Object("iis01:80"));
            // A component of a type whose pack failed to import gets no object and is not recorded
            // as discovered.
            Assert.Null(Object("x1"));
            Assert.DoesNotContain("No_Such_Type", Get(Path.Combine(ProgramFolder, "eGManager.config"), "DiscoveredComponentTypes"));
        }

        [Fact]
        public void StateCycleSetsTheManagersStateOnDiscoveredComponents()
        {
            // Discovery runs first so that the objects exist. new01 is added only afterwards, and
            // the state cycle must not create an object for it.
            new DiscoveryIntegrationService().RunCycle();
            EditManager(m => m.Add(new XElement("Component", new XAttribute("Name", "new01"), new XAttribute("Type", "Microsoft_IIS"), new XAttribute("State", "Major"))));
            Assert.True(new StateIntegrationService().RunCycle());
            // These states come from the sample manager data.
            Assert.Equal("Normal", Property(Object("iis01:80"), "State"));
            Assert.Equal("Critical", Property(Object("ora01:1521"), "State"));
            Assert.Null(Object("new01"));
            Assert.True(File.Exists(Path.Combine(ProgramFolder, "StateData.xml")));
        }

        [Fact]
        public void UnknownStateCycleMarksComponentsWithoutState()
        {
            new DiscoveryIntegrationService().RunCycle();
            // Removing the State attribute makes ora01:1521 a component that has no state.
            EditManager(m => m.Elements("Component").Where(c => (string)c.Attribute("Name") == "ora01:1521").Attributes("State").Remove());
            new StateIntegrationService().RunCycle();
            Assert.True(new UnknownStateIntegrationService().RunCycle());
            Assert.Equal("Unknown", Property(Object("ora01:1521"), "State"));
            Assert.Equal("Normal", Property(Object("iis01:80"), "State"));
            // Only the component without a state is listed in UnknownState.xml.
            Assert.Equal(new[] { "ora01:1521" }, XDocument.Load(Path.Combine(ProgramFolder, "UnknownState.xml")).Root.Elements("Component").Select(c => (string)c.Attribute("Name")));
        }

        [Fact]
        public void UIPublishCycleSavesTheDashboard()
        {
            Assert.True(new UIPublishService().RunCycle());
            Assert.Equal("1", (string)XDocument.Load(Path.Combine(ProgramFolder, "CustomDashBoard.xml")).Root.Element("Summary").Attribute("Critical"));
        }

        /// <summary>
        /// Exposes the protected OnStart so that the test can start the service in-process.
        /// </summary>
        class Host : ConnectorServiceHost
        {
            public void Start() { OnStart(new string[0]); }
        }

        [Fact]
        public void ServiceRefusesToStartWhileASetupStepIsMissing()
        {
            // Marks only the ManagementPacks setup step as not done.
            File.WriteAllText(Path.Combine(ProgramFolder, "SetupInfo.dat"), "<configuration><appSettings><add key=\"ConnectorService\" value=\"True\" />" +
                "<add key=\"ConnectorConfiguration\" value=\"True\" /><add key=\"ManagementPacks\" value=\"False\" /></appSettings></configuration>");
            string logFile = Path.Combine(ProgramFolder, "ConnectorLog.txt");
            // The log file is appended to, so only the text written after this length is checked.
            long before = File.Exists(logFile) ? new FileInfo(logFile).Length : 0;
            new Host().Start();
            string log = File.ReadAllText(logFile).Substring((int)before);
            Assert.Contains("ManagementPacks has not been installed properly.", log);
            // Only the step marked False is reported.
            Assert.DoesNotContain("ConnetorService has not been installed properly.", log);
            Assert.Contains("Setup has NOT been Installed properly - eGConnector Service Failed to start.", log);
            Assert.DoesNotContain("eGConnector Service Started.", log);
            // The stop message is logged even though the service never logged that it started.
            Assert.Contains("eGConnector Service Stopped.", log);
        }
    }
}
