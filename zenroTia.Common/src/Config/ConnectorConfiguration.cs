/*
 * Exposes connector settings as typed properties over the appSettings of one configuration file,
 * opened once in the constructor. The file is either the running executable's own config or one at
 * a given path. Every getter reads through get, which yields an empty string for absent keys, and
 * every setter writes through set, which saves at once. Booleans are stored as the text "true" or
 * "false". The SDK password is kept encrypted through Crypt, and access to it is limited by the
 * calling assembly's simple name.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Security;
using System.Text;

namespace zenroTia.Common.Config
{
    public class ConnectorConfiguration
    {
        /// <summary>
        /// Loaded once per instance and never reloaded, so edits made to the file elsewhere after
        /// construction are not seen here.
        /// </summary>
        System.Configuration.Configuration config = null;

        public ConnectorConfiguration()
        {
            // Opens the configuration of the executable that started the process, not a file named
            // after this library.
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        public ConnectorConfiguration(string configFilePath)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configFilePath;
            // Unlike ConfigWriter, this constructor does not check HasFile, so a path with no file
            // behind it is not rejected here.
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        #region Properties

        public string ManagementServer
        {
            get
            {
                return get("ManagementServer");
            }
            set
            {
                set("ManagementServer", value);
            }
        }

        public string OtherManagementServers
        {
            get
            {
                return get("OtherManagementServers");
            }
            set
            {
                set("OtherManagementServers", value);
            }
        }

        public bool AutoDiscoverOtherManagementServers
        {
            get
            {
                bool ret = false;
                // ToUpper makes the test case-insensitive, so "True" and "TRUE" read as true. An
                // absent key (empty string), "1" or "yes" all read as false.
                if (get("AutoDiscoverOtherManagementServers").ToUpper().Equals("TRUE"))
                    ret = true;
                else
                    ret = false;
                return ret;
            }
            set
            {
                // Writes lowercase text, which the getter's case-insensitive test reads back as
                // the same value.
                if (value)
                    set("AutoDiscoverOtherManagementServers", "true");
                else
                    set("AutoDiscoverOtherManagementServers", "false");
            }
        }

        public string SdkUserName
        {
            get
            {
                return get("SdkUserName");
            }
            set
            {
                set("SdkUserName", value);
            }
        }

        public string SdkPassword
        {
            get
            {
                // The simple name of the calling assembly decides access. Only the five listed
                // names get the decrypted value, and any other caller gets a SecurityException.
                string currentAssembly = Assembly.GetCallingAssembly().GetName().Name;
                // Crypt.Decrypt returns an empty string for an absent, empty or undecryptable
                // value, so a corrupt entry reads as no password rather than throwing.
                if (currentAssembly.Equals("SCOMIntegration") || currentAssembly.Equals("ConnectorSetup") || currentAssembly.Equals("eGSystemInterface") || currentAssembly.Equals("MPAuthoringTool") || currentAssembly.Equals("SCOMUpgradation"))
                    return Crypt.Decrypt(get("SdkPassword"));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
            set
            {
                string currentAssembly = Assembly.GetCallingAssembly().GetName().Name;
                // Writing is open to only two of the five reader names. The stored text is the
                // Base64 output of Crypt.Encrypt, and an empty password is stored as an empty
                // string.
                if (currentAssembly.Equals("SCOMIntegration") || currentAssembly.Equals("ConnectorSetup"))
                    set("SdkPassword", Crypt.Encrypt(value));
                else
                    throw new SecurityException("Unauthorized method access.");
            }
        }

        public string ConnectorName
        {
            get
            {
                return get("ConnectorName");
            }
            set
            {
                set("ConnectorName", value);
            }
        }

        public string ConnectorDisplayName
        {
            get
            {
                return get("ConnectorDisplayName");
            }
            set
            {
                set("ConnectorDisplayName", value);
            }
        }

        public string ConnectorDescription
        {
            get
            {
                return get("ConnectorDescription");
            }
            set
            {
                set("ConnectorDescription", value);
            }
        }

        public string ConnectorSubscriptionName
        {
            get
            {
                // A derived, read-only value: the connector name with "/", "\" and "@" each turned
                // into ".". For example, "site/conn@host" becomes "site.conn.host", and an unset
                // ConnectorName gives an empty string.
                string value = get("ConnectorName");
                if (!string.IsNullOrEmpty(value))
                {
                    StringBuilder name = new StringBuilder(value);
                    name.Replace("/", ".");
                    name.Replace(@"\", ".");
                    name.Replace("@", ".");
                    return name.ToString();
                }
                return string.Empty;
            }
        }

        public string EventName
        {
            get
            {
                return get("EventName");
            }
            set
            {
                set("EventName", value);
            }
        }

        public string EventId
        {
            get
            {
                return get("EventId");
            }
            set
            {
                set("EventId", value);
            }
        }

        public string EventChannel
        {
            get
            {
                return get("EventChannel");
            }
            set
            {
                set("EventChannel", value);
            }
        }

        public string DiscoveryExecutionInterval
        {
            get
            {
                return get("DiscoveryExecutionInterval");
            }
            set
            {
                set("DiscoveryExecutionInterval", value);
            }
        }

        public string UnknownStateUpdateInterval
        {
            get
            {
                return get("UnknownStateUpdateInterval");
            }
            set
            {
                set("UnknownStateUpdateInterval", value);
            }
        }

        public bool UpdateUnknownState
        {
            get
            {
                bool ret = false;
                if (get("UpdateUnknownState").ToUpper().Equals("TRUE"))
                    ret = true;
                else
                    ret = false;
                return ret;
            }
            set
            {
                if (value)
                    set("UpdateUnknownState", "true");
                else
                    set("UpdateUnknownState", "false");
            }
        }

        public bool IncludeMeasureHelp
        {
            get
            {
                return true;
            }
            set
            {
                set("IncludeMeasureHelp", "true");
            }
        }

        public string StateDataInterval
        {
            get
            {
                // Backed by the key StatePollingInterval, not the property name. The text is
                // returned unparsed, so callers convert it themselves.
                return get("StatePollingInterval");
            }
            set
            {
                set("StatePollingInterval", value);
            }
        }

        public string ConfigurationDataInterval
        {
            get
            {
                // Backed by the key ConfigPollingInterval.
                return get("ConfigPollingInterval");
            }
            set
            {
                set("ConfigPollingInterval", value);
            }
        }

        public string SCOMAgentFQDN
        {
            get
            {
                return get("SCOMAgentFQDN");
            }
            set
            {
                set("SCOMAgentFQDN", value);
            }
        }

        public string StateSyncInterval
        {
            get
            {
                return get("StateSyncInterval");
            }
            set
            {
                set("StateSyncInterval", value);
            }
        }

        public string UnhealthyObjectsCheckInterval
        {
            get
            {
                // The stored key carries an "Hours" suffix that the property name lacks.
                return get("UnhealthyObjectsCheckIntervalHours");
            }
            set
            {
                set("UnhealthyObjectsCheckIntervalHours", value);
            }
        }

        public bool LogStateChangeSummary
        {
            get
            {
                bool ret = false;
                if (get("LogStateChangeSummary").ToUpper().Equals("TRUE"))
                    ret = true;
                else
                    ret = false;
                return ret;
            }
            set
            {
                if (value)
                    set("LogStateChangeSummary", "true");
                else
                    set("LogStateChangeSummary", "false");
            }
        }

        public string UninstallWaitSeconds
        {
            get
            {
                return get("UninstallWaitSeconds");
            }
            set
            {
                set("UninstallWaitSeconds", value);
            }
        }

        public string SCOMVersion
        {
            get
            {
                return get("SCOMVersion");
            }
            set
            {
                set("SCOMVersion", value);
            }
        }

        public bool BidirectionalAlertClosing
        {
            get
            {
                bool ret = false;
                if (get("BidirectionalAlertClosing").ToUpper().Equals("TRUE"))
                    ret = true;
                else
                    ret = false;
                return ret;
            }
            set
            {
                if (value)
                    set("BidirectionalAlertClosing", "true");
                else
                    set("BidirectionalAlertClosing", "false");
            }
        }

        /// <summary>
        /// This and the following numeric settings are read-only strings, returned unparsed. Each
        /// is empty when absent, so every caller needs its own default.
        /// </summary>
        public string IgnoreClosedAlertsCutOffMins
        {
            get
            {
                return get("IgnoreClosedAlertsCutOffMins");
            }
        }

        public string AlertDeletionRetryAttempts
        {
            get
            {
                return get("AlertDeletionRetryAttempts");
            }
        }

        public string ClosedAlertsBatchSize
        {
            get
            {
                return get("ClosedAlertsBatchSize");
            }
        }

        public string DiscoveryComponentsInBatch
        {
            get
            {
                return get("DiscoveryComponentsInBatch");
            }
        }

        public string DiscoveryBatchCutOffMins
        {
            get
            {
                return get("DiscoveryBatchCutOffMins");
            }
        }

        public string MaxAlertEvents
        {
            get
            {
                return get("MaxAlertEvents");
            }
        }

        public string SleepBetweenMaxAlertEvents
        {
            get
            {
                return get("SleepBetweenMaxAlertEvents");
            }
        }

        public bool MpConfigSyncUp
        {
            get
            {
                bool ret = false;
                if (get("MpConfigSyncUp").ToUpper().Equals("TRUE"))
                    ret = true;
                else
                    ret = false;
                return ret;
            }
            set
            {
                if (value)
                    set("MpConfigSyncUp", "true");
                else
                    set("MpConfigSyncUp", "false");
            }
        }

        /// <summary>
        /// Unlike the other boolean settings this one has no setter, so it changes only by editing
        /// the file.
        /// </summary>
        public bool UIPublishService
        {
            get
            {
                bool ret = false;
                if (get("UIPublishService").ToUpper().Equals("TRUE"))
                    ret = true;
                else
                    ret = false;
                return ret;
            }
        }

        public string UIPublishServiceInterval
        {
            get
            {
                // Backed by the key UIPublishServiceIntervalMins.
                return get("UIPublishServiceIntervalMins");
            }
            set
            {
                set("UIPublishServiceIntervalMins", value);
            }
        }
        #endregion

        #region Private Interface
        private string get(string key)
        {
            // An absent key yields string.Empty rather than null, which is why the boolean getters
            // can call ToUpper without a null check.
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
            // Runs on every property set, so assigning several properties in a row writes the file
            // several times.
            config.Save(ConfigurationSaveMode.Modified);
        }
        #endregion
    }
}
