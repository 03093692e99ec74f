/*
 * Reads and writes the settings for reaching the eG manager, kept in the appSettings of an
 * eGManager.config file or of a given path. Access goes through private get and set helpers: get
 * returns an empty string for absent keys and set saves the file at once. The password is stored
 * encrypted via Crypt and is open only to listed calling assembly names. eGmanagerFullVersion
 * derives a four-part version from the stored version text.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security;

namespace zenroTia.Common.Config
{
    public class eGManagerConfiguration
    {
        /// <summary>
        /// Opened once by a constructor and reused, so later changes made to the file by others are
        /// not seen.
        /// </summary>
        Configuration config = null;

        public eGManagerConfiguration()
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            string mapFileName = Path.Combine(Environment.CurrentDirectory, "eGManager.config");
            // Prefers eGManager.config in the process's current directory and falls back to the
            // folder holding this assembly. The fallback path is not checked for existence.
            if (!File.Exists(mapFileName))
                mapFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "eGManager.config");
            map.ExeConfigFilename = mapFileName;
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public eGManagerConfiguration(string configFilePath)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configFilePath;
            // The given path is used without any existence check.
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public string eGManagerID
        {
            get
            {
                return get("eGManagerID");
            }
            set
            {
                set("eGManagerID", value);
            }
        }

        public string eGManagerURL
        {
            get
            {
                return get("eGManagerURL");
            }
            set
            {
                set("eGManagerURL", value);
            }
        }

        public string eGSecondaryManagerURL
        {
            get
            {
                return get("eGSecondaryManagerURL");
            }
            set
            {
                set("eGSecondaryManagerURL", value);
            }
        }

        public string eGUser
        {
            get
            {
                // Backed by the key eGUserName.
                return get("eGUserName");
            }
            set
            {
                set("eGUserName", value);
            }
        }

        public string eGPassword
        {
            get
            {
                // Four caller names may read the decrypted password. An absent or corrupt stored
                // value reads as an empty string, because Crypt.Decrypt returns that on failure.
                string currentAssembly = Assembly.GetCallingAssembly().GetName().Name;
                if (currentAssembly.Equals("eGSystemInterface") || currentAssembly.Equals("ConnectorSetup") || currentAssembly.Equals("SCOMIntegration") || currentAssembly.Equals("SCOMUpgradation"))
                    return Crypt.Decrypt(get("eGPassword"));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
            set
            {
                string currentAssembly = Assembly.GetCallingAssembly().GetName().Name;
                // Writing is open to three callers, so SCOMUpgradation may read the password but
                // not set it.
                if (currentAssembly.Equals("eGSystemInterface") || currentAssembly.Equals("ConnectorSetup") || currentAssembly.Equals("SCOMIntegration"))
                    set("eGPassword", Crypt.Encrypt(value));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
        }

        public string IDElementSeparator
        {
            get
            {
                return get("IDElementSeparator");
            }
            set
            {
                set("IDElementSeparator", value);
            }
        }

        public string DefaultCutOffFactor
        {
            get
            {
                return get("DefaultCutOffFactor");
            }
            set
            {
                set("DefaultCutOffFactor", value);
            }
        }

        public string ManagerConnectionTimeout
        {
            get
            {
                return get("ManagerConnectionTimeout");
            }
            set
            {
                set("ManagerConnectionTimeout", value);
            }
        }

        public string CloseAlertManagerConnectionTimeout
        {
            get
            {
                return get("CloseAlertManagerConnectionTimeout");
            }
            set
            {
                set("CloseAlertManagerConnectionTimeout", value);
            }
        }

        public string ExcludeInstanceDiscoveryFor
        {
            get
            {
                return get("ExcludeInstanceDiscoveryFor");
            }
            set
            {
                set("ExcludeInstanceDiscoveryFor", value);
            }
        }

        public string ComponentTypeMPStartName
        {
            // Backed by the key DiscoveredComponentTypes, which differs from the property name.
            get { return get("DiscoveredComponentTypes"); }
            set { set("DiscoveredComponentTypes", value); }
        }

        public string eGmanagerVersion
        {
            get { return get("eGmanagerVersion"); }
            set { set("eGmanagerVersion", value); }
        }

        public string eGmanagerFullVersion
        {
            get
            {
                string version = get("eGmanagerVersion").Trim();
                if (!string.IsNullOrEmpty(version))
                {
                    int separatorCount = version.Split(new char[] { '.' }).Length - 1;
                    if (separatorCount == 0)
                        version += @".0.0.0";
                    else if (separatorCount == 1)
                        version += @".0.0";
                    else if (separatorCount == 2)
                        version += @".0";
                }
                return version;
            }
        }

        public string eGmanagerExcludeVersion
        {
            get { return get("eGmanagerExcludeVersion"); }
            set { set("eGmanagerExcludeVersion", value); }
        }

        private string get(string key)
        {
            // Returns an empty string, not null, for an absent key, so eGmanagerFullVersion can
            // call Trim without a null check.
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
            // Each property assignment saves the configuration immediately.
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
