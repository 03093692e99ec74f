using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using eGManagerStub;
using zenroTia.Common.Config;

namespace ConnectorTests
{
    /// <summary>
    /// A fresh SCOM group (ScomGroup), a running manager stand-in on a copy of its sample data, and
    /// the program folder's settings pointed at both; the settings and data files are restored after.
    /// </summary>
    public class Stands : ScomGroup
    {
        /// <summary>
        /// The program folder files that tests or service cycles change; each one is backed up and
        /// restored.
        /// </summary>
        static readonly string[] programFiles = { "ConnectorService.exe.config", "eGManager.config", "SetupInfo.dat", "DiscoveryData.xml", "StateData.xml", "UnknownState.xml", "CustomDashBoard.xml" };
        public readonly string ManagerDataFile = Path.Combine(Path.GetTempPath(), "manager-" + Guid.NewGuid().ToString("N") + ".xml");
        public readonly string ManagerUrl;
        public const string ConnectorName = "eG.Monitoring.Connector.MGR_01.admin";
        readonly HttpListener manager;

        public Stands()
        {
            // Overwrite is true, so a .bak file that already exists is replaced by the current
            // file.
            foreach (string name in programFiles)
                if (File.Exists(Path.Combine(ProgramFolder, name)))
                    File.Copy(Path.Combine(ProgramFolder, name), Path.Combine(ProgramFolder, name + ".bak"), true);
            File.Copy(Path.Combine(ProgramFolder, "ManagerData.xml"), ManagerDataFile);
            int port = FreePort();
            manager = ManagerServer.Start(port, ManagerDataFile);
            ManagerUrl = "http://127.0.0.1:" + port;
            // With no secondary URLs, a refused login cannot fail over to another manager.
            SetManager(ManagerUrl, "", "admin", "eG@123");
            string config = Path.Combine(ProgramFolder, "ConnectorService.exe.config");
            Set(config, "ManagementServer", "localhost");
            Set(config, "SdkUserName", @"DEMO\scomadmin");
            // Passwords are stored encrypted with Crypt.Encrypt, so the program decrypts them when
            // it reads the settings.
            Set(config, "SdkPassword", Crypt.Encrypt("Scom@123"));
            Set(config, "ConnectorName", ConnectorName);
            // Cleared so that every component type counts as new and the first discovery cycle
            // imports its pack.
            Set(Path.Combine(ProgramFolder, "eGManager.config"), "DiscoveredComponentTypes", "");
        }

        public override void Dispose()
        {
            manager.Close();
            File.Delete(ManagerDataFile);
            foreach (string name in programFiles)
            {
                string path = Path.Combine(ProgramFolder, name);
                // A file the test created without a backup is simply deleted; File.Delete does
                // nothing for a missing file.
                File.Delete(path);
                if (File.Exists(path + ".bak"))
                    File.Move(path + ".bak", path);
            }
            base.Dispose();
        }

        public static void SetManager(string url, string secondaryUrls, string user, string password)
        {
            string config = Path.Combine(ProgramFolder, "eGManager.config");
            Set(config, "eGManagerURL", url);
            Set(config, "eGSecondaryManagerURL", secondaryUrls);
            Set(config, "eGUserName", user);
            Set(config, "eGPassword", Crypt.Encrypt(password));
        }

        public static void Set(string configFile, string key, string value)
        {
            var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None);
            // The key must already exist in the file: the indexer gives null for a missing key,
            // and the assignment then throws.
            config.AppSettings.Settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
        }

        public static string Get(string configFile, string key)
        {
            var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None);
            return config.AppSettings.Settings[key].Value;
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; after Stop, nothing listens there.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
