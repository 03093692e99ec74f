using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security;
using System.Xml;
using zenroTia.Common.Utilities;

namespace zenroTia.Common.Config
{
    public class SetupConfiguration
    {
        Configuration config = null;

        public SetupConfiguration()
        {
            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SetupInfo.dat");
            if (!File.Exists(filePath))
                createFile(filePath);
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = filePath;
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public SetupConfiguration(string configFilePath)
        {
            if (!File.Exists(configFilePath))
                createFile(configFilePath);
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configFilePath;
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        private void createFile(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    Logger.Error("FilePath can not be NULL.");
                    return;
                }
                if (!File.Exists(filePath))
                {
                   File.Create(filePath).Close();
                    XmlDocument xDoc = new XmlDocument();
					xDoc.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8"" ?>
                            <!-- Please Do Not Edit/Delete this file -->
                            <configuration>
                              <appSettings>
                                <add key=""ConnectorService"" value=""False"" />
                                <add key=""ConnectorConfiguration"" value=""False"" />
                                <add key=""ManagementPacks"" value=""False"" />
                                <add key=""BiDirectionalLastRunTime"" value="""" />
                              </appSettings>
                            </configuration>
                           ");
                    xDoc.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("createFile Error: " + ex.Message);
            }

        }

        public bool ConnectorServiceStatus
        {
            get
            {
                return Convert.ToBoolean(get("ConnectorService"));
            }
            set
            {
                if (Assembly.GetCallingAssembly().GetName().Name.Equals("ConnectorSetup"))
                    set("ConnectorService", Convert.ToString(value));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
        }

        public bool ConnectorConfigurationStatus
        {
            get
            {
                return Convert.ToBoolean(get("ConnectorConfiguration"));
            }
            set
            {
                if (Assembly.GetCallingAssembly().GetName().Name.Equals("ConnectorSetup"))
                    set("ConnectorConfiguration", Convert.ToString(value));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
        }

        public bool ManagementPacksStatus
        {
            get
            {
                return Convert.ToBoolean(get("ManagementPacks"));
            }
            set
            {
                if (Assembly.GetCallingAssembly().GetName().Name.Equals("ConnectorSetup"))
                    set("ManagementPacks", Convert.ToString(value));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
        }

        public DateTime BidirectionalLastRunTime
        {
            get
            {
                string time = get("BiDirectionalLastRunTime").Trim();
                if (!string.IsNullOrEmpty(time))
                    return Convert.ToDateTime(time);
                else
                    return DateTime.UtcNow;
            }
            set
            {
                set("BiDirectionalLastRunTime", Convert.ToString(value));
            }
        }

        private string get(string key)
        {
            if (config.AppSettings.Settings[key] != null)
                return config.AppSettings.Settings[key].Value;
            return string.Empty;
        }

        private void set(string key, string value)
        {
            // A key that the file lacks yet (an older file, or a new setting) is added.
            if (config.AppSettings.Settings[key] != null)
                config.AppSettings.Settings[key].Value = value;
            else
                config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
