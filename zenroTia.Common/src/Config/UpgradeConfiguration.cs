using System;
using System.Configuration;

//
// UpgradeConfiguration reads the upgrade configuration file in the manager and provides access to configuration file
// elements 

namespace zenroTia.Common.Config
{
    /// <summary>
    /// Exposes the configuration element of Upgrade config file(upgradeconfiguration.xml)
    /// </summary>
    public class UpgradeConfiguration
    {
        /// <summary>
        /// Holds the opened file for the whole lifetime of the object; values are read from this
        /// in-memory copy, and only set writes them back.
        /// </summary>
        private Configuration config;

        /// <summary>
        /// Constructor of UpgradeConfiguration, opens the configuration file.
        /// </summary>
        /// <param name="configFilePath">Configuration file path</param>
        public UpgradeConfiguration(string configFilePath)
        {
            // Due to a bug in MS .NET (included in .NET 2 and .NET 1.1 SP1), if the 
            // config file name has spaces in it, then it'll fail to open when using ConfigurationSettings.AppSettings
            // See: http://support.microsoft.com/default.aspx?scid=kb;EN-US;Q326430
            // ConfigurationSettings, ConfigurationSettings.AppSettings[], and ConfigurationSettings.GetConfig() are deprecated
            ExeConfigurationFileMap ecfm = new ExeConfigurationFileMap();
            // The file is mapped explicitly as the exe configuration, so any path, including one
            // with spaces, opens as its own file rather than the running program's config.
            ecfm.ExeConfigFilename = configFilePath;
            // With ConfigurationUserLevel.None no per-user files are merged, so reads and saves
            // touch only this one file.
            config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(ecfm, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Gets the version of the applied patch 
        /// </summary>
        public string UpgradedVersion
        {
            get
            {
                return get("UpgradedVersion");
            }
            set
            {
                set("UpgradedVersion", value);
            }
        }

        /// <summary>
        /// Gets the version of the applied patch.
        /// Note: this version will be formated as 7.0.0.0 where the stored upgradedVersion may be 7.0
        /// </summary>
        public string MpUpgradedVersion
        {
            get
            {
                // Trim runs on whatever get returns, so a missing key must come back as an empty
                // string; a null here would throw before the length check.
                string appliedVersion = get("UpgradedVersion").Trim();
                if (!string.IsNullOrEmpty(appliedVersion))
                {
                    int numberOfDots = appliedVersion.Split(new Char[] { '.' }).Length - 1;
                    switch (numberOfDots)
                    {
                        case 0:
                            appliedVersion = appliedVersion + ".0.0.0";
                            break;
                        case 1:
                            appliedVersion = appliedVersion + ".0.0";
                            break;
                        case 2:
                            appliedVersion = appliedVersion + ".0";
                            break;
                    }
                }
                // An empty or missing setting is returned as an empty string, never padded to
                // ".0.0.0".
                return appliedVersion;
            }
        }

        /// <summary>
        /// Gets the flag information says it is the first upgradepack in series of applying upgradepack
        /// </summary>
        public bool IsFirstUpgradePackInSeries
        {
            get
            {
                // The comparison is case-insensitive, so "true", "True" and "TRUE" all count; any
                // other text, or a missing key, reads as false.
                if (get("IsFirstUpgradePackInSeries").ToUpper().Equals("TRUE"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the new elements that needs to be added into the manager config file from this patch
        /// </summary>
        public string AddConfigSettings
        {
            get
            {
                return get("AddConfigSettings");
            }
            set
            {
                set("AddConfigSettings", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated elements with separator(;) that needs to updated with new values in manager config file
        /// </summary>
        public string OverrideConfigSettingValues
        {
            get
            {
                return get("OverrideConfigSettingValues");
            }
            set
            {
                set("OverrideConfigSettingValues", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated elements with separator(;) that needs to removed from manager config file
        /// </summary>
        public string RemoveConfigSettings
        {
            get
            {
                return get("RemoveConfigSettings");
            }
            set
            {
                set("RemoveConfigSettings", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated values with separator(;) that needs to be appended into existing delemeter separated value in in manager config file
        /// </summary>
        public string AppendConfigValuesWithDelimiter
        {
            get
            {
                return get("AppendConfigSettingValuesWithDelimiter");
            }
            set
            {
                set("AppendConfigSettingValuesWithDelimiter", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated values with separator(;) that needs to be removed from existing configuraiton values in manager config file
        /// </summary>
        public string RemoveConfigValuesWithDelimiter
        {
            get
            {
                return get("RemoveConfigSettingValuesWithDelimiter");
            }
            set
            {
                set("RemoveConfigSettingValuesWithDelimiter", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated component names with separator(;) that needs to be removed from eGlobalView,
        /// Layer should not be represented with separator because, there is a issue with GetConfigValue() method to read such value on removal process. 
        /// </summary>
        public string RemovedLayers
        {
            get
            {
                return get("RemovedLayers");
            }
            set
            {
                set("RemovedLayers", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated tests with separator(;) that needs to removed from eGlobalView, 
        /// Layer should not be represented with separator because, there is a issue with GetConfigValue() method to read such value on removal process. 
        /// </summary>
        public string RemovedTests
        {
            get
            {
                return get("RemovedTests");
            }
            set
            {
                set("RemovedTests", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated tests with separator(;) that has been moved from one layer to another, 
        /// e.g. OSMechanism has been from moved to System to Component layers from ver7.0, this configuration will be helpful during the upgrade 
        /// process to complete removing the Test from System layer and then adding entries to TESTCOMPONENTMAP, COMPONENTTESTINFO and COMPONENTTESTS
        /// tables.which makes remove and add layer with a pair. Please side-note, Layer should not be represented with separator because, there is a issue 
        /// with GetConfigValue() method to read such value on removal process.
        /// </summary>
        public string LayerChangedTests
        {
            get
            {
                return get("LayerChangedTests");
            }
            set
            {
                set("LayerChangedTests", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated display names of component types with separator(;) that needs to modified where component type is identified as replaceable in eGlobalView, 
        /// Layer should not be represented with separator because, there is a issue with GetConfigValue() method to read such value on removal process. 
        /// </summary>
        public string DisplayNameChangedComponentTypes
        {
            get
            {
                return get("DisplayNameChangedComponentTypes");
            }
            set
            {
                set("DisplayNameChangedComponentTypes", value);
            }
        }

        /// <summary>
        /// Gets the delemeter separated display names of layer names with separator(;) that needs to modified where layer is identified as replaceable in eGlobalView, 
        /// Layer should not be represented with separator because, there is a issue with GetConfigValue() method to read such value on removal process.
        /// </summary>
        public string DisplayNameChangedLayers
        {
            get
            {
                return get("DisplayNameChangedLayers");
            }
            set
            {
                set("DisplayNameChangedLayers", value);
            }
        }
        /// <summary>
        /// Gets the delemeter separated previous display name and new display name pair of tests with separator(;) that needs to modified where test is identified as replaceable in eGlobalView, 
        /// Layer should not be represented with separator because, there is a issue with GetConfigValue() method to read such value on removal process.
        /// </summary>
        public string DisplayNameChangedTests
        {
            get
            {
                return get("DisplayNameChangedTests");
            }
            set
            {
                set("DisplayNameChangedTests", value);
            }
        }

        /// <summary>
        /// Identifies whether the host level tests need to be removed or not, once it has been replaced by host infrastructure monitoring
        /// </summary>
        public bool RemoveHostLevelTests
        {
            get
            {
                bool remove = false;
                // Same rule as the first-pack flag: only a case-insensitive "TRUE" turns removal
                // on, and an absent key means the host level tests are kept.
                if (get("RemoveHostLevelTests").ToUpper().Equals("TRUE"))
                    remove = true;
                else
                    remove = false;
                return remove;
            }
        }

        /// <summary>
        /// Gets the SCOMclient upgradeSteps
        /// </summary>
        public string SCOMIntegrationUpgradeSteps
        {
            get
            {
                // This setting is read only; the upgrade settings file is the only place it can be
                // changed.
                return get("SCOMIntegrationUpgradeSteps");
            }
        }

        /// <summary>
        /// Gets the value from config files
        /// </summary>
        /// <param name="key">Key that that needs to have the value from cofiguration file</param>
        /// <returns>The value of the key, or an empty string when the key is missing</returns>
        private string get(String key)
        {
            // The indexer gives null for an absent key, so the check stops a
            // NullReferenceException and lets every getter treat a missing key like an empty
            // value.
            if (config.AppSettings.Settings[key] != null)
            {
                return config.AppSettings.Settings[key].Value;
            }
            
            // Callers rely on never getting null, since several of them call string methods on the
            // result straight away.
            return string.Empty;
        }

        /// <summary>
        /// Saves the config setting for this version upgradation
        /// </summary>
        /// <param name="key">Key that needs to be saved</param>
        /// <param name="value">Value against the "key" that needs to be saved</param>
        /// <exception cref="ConfigurationErrorsException">Thrown when unable to save configuration file</exception>
        private void set(String key, String value)
        {
            // Unlike get, this does not guard against a missing key: the key has to be present in
            // the file already, or writing its value throws a NullReferenceException.
            config.AppSettings.Settings[key].Value = value;
            // Each setter writes the file at once, so changing several properties saves it several
            // times. Modified mode saves only the changed entries, not the full inherited
            // configuration.
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
