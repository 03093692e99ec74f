using System;
using System.IO;
using Xunit;
using zenroTia.Integration.SCOM.Helpers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectorTests
{
    /// <summary>Runs each test on a fresh copy of the SCOM stand-in's sample group.</summary>
    public class ScomGroup : IDisposable
    {
        /// <summary>
        /// The test output folder, which also holds the program's configuration and data files.
        /// </summary>
        public static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string PackFolder = Path.Combine(ProgramFolder, "ManagementPacks");
        /// <summary>
        /// xUnit creates a new instance for each test, and the GUID gives each instance its own
        /// group file.
        /// </summary>
        public readonly string GroupFile = Path.Combine(Path.GetTempPath(), "group-" + Guid.NewGuid().ToString("N") + ".xml");

        public ScomGroup()
        {
            File.Copy(Path.Combine(ProgramFolder, "ManagementGroup.xml"), GroupFile);
            // The variable is process-wide, so the next test's constructor points it at that
            // test's own copy.
            Environment.SetEnvironmentVariable("SCOM_GROUP_FILE", GroupFile);
        }

        /// <summary>
        /// Virtual so that Stands can restore its files first and then call this to delete the
        /// group file.
        /// </summary>
        public virtual void Dispose()
        {
            File.Delete(GroupFile);
        }

        public static string Connect()
        {
            // These credentials match the sample group; ConnectChecksServerAndAccount checks which
            // variations of them are still accepted.
            return SDKService.Instance.Connect("localhost", @"DEMO\scomadmin", "Scom@123");
        }

        /// <summary>
        /// Install order matters: Image references Base, so it can only install after Base (see
        /// PackReferencingAPackNotInstalledIsRefused). The returned admin already has its store
        /// location set.
        /// </summary>
        public static MPAdmin ImportBasePacks()
        {
            MPAdmin admin = new MPAdmin();
            admin.setMPStoreLocation(PackFolder);
            // An empty status means the pack was installed.
            Assert.Equal("", admin.InstallMP(Path.Combine(PackFolder, @"Libraries\eG.Monitoring.Base.mp"), "eG.Monitoring.Base"));
            Assert.Equal("", admin.InstallMP(Path.Combine(PackFolder, @"Libraries\eG.Monitoring.Image.mp"), "eG.Monitoring.Image"));
            Assert.Equal("", admin.InstallMP(Path.Combine(PackFolder, "eG.Monitoring.ConsoleTasks.xml"), "eG.Monitoring.ConsoleTasks"));
            return admin;
        }
    }

    public class ScomHelperTests : ScomGroup
    {
        [Fact]
        public void ConnectChecksServerAndAccount()
        {
            Assert.Equal("", ScomGroup.Connect());
            Assert.Equal("eGDemoGroup", SDKService.Instance.GetManagementGroupName());
            // The server name is matched without regard to case, and the account is also accepted
            // without its domain part.
            Assert.Equal("", SDKService.Instance.Connect("LOCALHOST", "scomadmin", "Scom@123"));
            Assert.NotEqual("", SDKService.Instance.Connect("localhost", @"DEMO\scomadmin", "wrong"));
            // A refused Connect leaves no connection, so there is no group name to read.
            Assert.Null(SDKService.Instance.GetManagementGroupName());
            Assert.NotEqual("", SDKService.Instance.Connect("scom.example", @"DEMO\scomadmin", "Scom@123"));
        }

        [Fact]
        public void PacksImportInMpInstallOrderOnceAndOnlyEgPacksAreListed()
        {
            ScomGroup.Connect();
            MPAdmin admin = ScomGroup.ImportBasePacks();
            // A second install of the same pack returns "MP Already Exist" instead of adding a
            // copy.
            Assert.Equal("MP Already Exist", admin.InstallMP(Path.Combine(PackFolder, @"Libraries\eG.Monitoring.Base.mp"), "eG.Monitoring.Base"));
            Assert.True(admin.LoadMPFromManagementGroup("eG.Monitoring.Image"));
            // The exact list, in install order, shows that the repeated install added nothing.
            Assert.Equal(new[] { "eG.Monitoring.Base", "eG.Monitoring.Image", "eG.Monitoring.ConsoleTasks" }, admin.GetInstalledManagementPackNames());
        }

        [Fact]
        public void PackReferencingAPackNotInstalledIsRefused()
        {
            ScomGroup.Connect();
            MPAdmin admin = new MPAdmin();
            admin.setMPStoreLocation(PackFolder);
            // Base was never installed in this test, so Image, which references it, is refused and
            // is not present in the group afterwards.
            Assert.NotEqual("", admin.InstallMP(Path.Combine(PackFolder, @"Libraries\eG.Monitoring.Image.mp"), "eG.Monitoring.Image"));
            Assert.False(admin.LoadMPFromManagementGroup("eG.Monitoring.Image"));
        }

        [Fact]
        public void PacksDeleteInMpUninstallOrderAndBaseIsRefusedWhileReferenced()
        {
            ScomGroup.Connect();
            MPAdmin admin = ScomGroup.ImportBasePacks();
            // Base is refused while Image and ConsoleTasks still reference it; the packs that
            // depend on it must be removed first.
            Assert.NotEqual("", admin.UninstallMP("eG.Monitoring.Base"));
            // Customizations was never installed, yet the status is empty: removing a pack that is
            // not there counts as success.
            Assert.Equal("", admin.UninstallMP("eG.Monitoring.Customizations"));
            Assert.Equal("", admin.UninstallMP("eG.Monitoring.ConsoleTasks"));
            Assert.Equal("", admin.UninstallMP("eG.Monitoring.Image"));
            Assert.Equal("", admin.UninstallMP("eG.Monitoring.Base"));
            Assert.Empty(admin.GetInstalledManagementPackNames());
        }

        [Fact]
        public void DroppedConnectionIsReportedAsServerDisconnected()
        {
            ScomGroup.Connect();
            // Deleting the group file acts as a dropped connection: the next operation reports
            // ServerDisconnected, and Reconnect fails because the file stays gone.
            File.Delete(GroupFile);
            Assert.Equal("ServerDisconnected", new MPAdmin().UninstallMP("eG.Monitoring.Base"));
            Assert.False(SDKService.Instance.Reconnect());
        }

        [Fact]
        public void ConnectorIsCreatedOnceFoundAndRemoved()
        {
            ScomGroup.Connect();
            SDKConnector connector = new SDKConnector();
            // The name has the form eG.Monitoring.Connector.<manager ID>.<user>; the ID checks
            // below show that "MGR_01" matches and the prefix "MGR" does not.
            string name = "eG.Monitoring.Connector.MGR_01.admin";
            Assert.Equal("Success", connector.CreateConnector(name, "eG Connector", "eG"));
            Assert.Equal("Connector Already Exists", connector.CreateConnector(name, "eG Connector", "eG"));
            Assert.True(connector.IsConnectorInstalled(name));
            Assert.True(connector.iseGManagerIDExists("MGR_01"));
            Assert.False(connector.iseGManagerIDExists("MGR"));
            // The given connector does not count towards this result: it is false while that
            // connector is the only one and true once another connector exists.
            Assert.False(connector.isAnyConnectorsAvailable(name));
            Assert.Equal("Success", connector.CreateConnector("eG.Monitoring.Connector.MGR_02.admin", "other", "eG"));
            Assert.True(connector.isAnyConnectorsAvailable(name));
            Assert.Equal("Success", connector.RemoveConnector(name));
            // Removing a connector that is already gone returns an empty string, not "Success".
            Assert.Equal("", connector.RemoveConnector(name));
            Assert.False(connector.IsConnectorInstalled(name));
        }
    }
}
