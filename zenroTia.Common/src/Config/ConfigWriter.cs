/*
 * Edits the appSettings of a named config file for upgrade code. Each public method first reloads
 * the file into the shared config field. It then checks that the calling assembly's full name
 * contains "Upgrade" and makes one change: it adds, removes, overrides, appends to or trims a
 * setting. Because the load runs before that check, a missing file raises FileNotFoundException
 * for any caller. A save happens only when a value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security;

namespace zenroTia.Common.Config
{
    public class ConfigWriter
    {
        /// <summary>
        /// Holds the configuration from the latest LoadConfigFile call. Every public method
        /// replaces it first, so nothing carries over between calls.
        /// </summary>
        Configuration config = null;
        /// <summary>
        /// Resolves configFileName against the process's current directory (Path.Combine returns an
        /// absolute name unchanged) and opens it as a mapped exe configuration.
        /// </summary>
        private void LoadConfigFile(string configFileName)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = System.IO.Path.Combine(Environment.CurrentDirectory, configFileName);
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            if (config == null) throw new NullReferenceException("Configuration Instance can not be NULL.");
            if (!config.HasFile) throw new FileNotFoundException(configFileName + " file not found.");
        }

        #region PublicMethods

        public void AddSettings(string configFileName, string key, string value)
        {
            LoadConfigFile(configFileName);
            // GetCallingAssembly gives the assembly whose code called this method. Any full name
            // containing "Upgrade" passes, and every other caller gets a SecurityException.
            if (Assembly.GetCallingAssembly().FullName.Contains("Upgrade"))
            {
                // An existing key keeps its value and only absent keys are added, so repeating the
                // call changes nothing.
                if (config.AppSettings.Settings[key] == null)
                {
                    config.AppSettings.Settings.Add(key, value);
                    config.Save(ConfigurationSaveMode.Modified);
                }
            }
            else
                throw new SecurityException("Unauthorized method access.");
        }

        public void RemoveSettings(string configFileName, string key)
        {
            LoadConfigFile(configFileName);
            if (Assembly.GetCallingAssembly().FullName.Contains("Upgrade"))
            {
                if (config.AppSettings.Settings[key] != null)
                {
                    config.AppSettings.Settings.Remove(key);
                    config.Save(ConfigurationSaveMode.Modified);
                }
            }
            else
                throw new SecurityException("Unauthorized method access.");
        }

        public void OverrideSettingValues(string configFileName, string key, string conditionalValue, string overrideValue)
        {
            LoadConfigFile(configFileName);
            if (Assembly.GetCallingAssembly().FullName.Contains("Upgrade"))
            {
                if (config.AppSettings.Settings[key] != null)
                {
                    // A null or empty conditionalValue means an unconditional override; otherwise
                    // the stored value must equal it exactly. Example: stored "A", conditional
                    // "A", override "B" saves "B", while stored "C" stays "C".
                    if (string.IsNullOrEmpty(conditionalValue))
                    {
                        if (config.AppSettings.Settings[key].Value != overrideValue)
                        {
                            config.AppSettings.Settings[key].Value = overrideValue;
                            config.Save(ConfigurationSaveMode.Modified);
                        }
                    }
                    else
                    {
                        if (config.AppSettings.Settings[key].Value == conditionalValue)
                        {
                            if (config.AppSettings.Settings[key].Value != overrideValue)
                            {
                                config.AppSettings.Settings[key].Value = overrideValue;
                                config.Save(ConfigurationSaveMode.Modified);
                            }
                        }
                    }
                }
            }
            else
                throw new SecurityException("Unauthorized method access.");
        }

        public void AppendSettingValues(string configFileName, string key, string appendValue, string delimiter)
        {
            LoadConfigFile(configFileName);
            if (Assembly.GetCallingAssembly().FullName.Contains("Upgrade"))
            {
                // The stored value is treated as a delimiter-separated list. An empty appendValue
                // or an absent key leaves the file untouched.
                if (!string.IsNullOrEmpty(appendValue) && config.AppSettings.Settings[key] != null)
                {
                    string value = config.AppSettings.Settings[key].Value;
                    if (string.IsNullOrEmpty(value))
                    {
                        config.AppSettings.Settings[key].Value = appendValue;
                        config.Save(ConfigurationSaveMode.Modified);
                        return;
                    }
                    bool isAppend = true;
                    // Empty entries are dropped only for the duplicate check, because the append
                    // below reuses the original string: "a;;b" plus "c" with ";" becomes "a;;b;c".
                    // The comparison is ordinal, so "A" does not block "a".
                    string[] settingsValue = value.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in settingsValue)
                    {
                        if (str.Equals(appendValue))
                        {
                            isAppend = false;
                            break;
                        }
                    }
                    if (isAppend)
                    {
                        config.AppSettings.Settings[key].Value = value + delimiter + appendValue;
                        config.Save(ConfigurationSaveMode.Modified);
                    }
                }
            }
            else
                throw new SecurityException("Unauthorized method access.");
        }

        public void RemoveSettingValues(string configFileName, string key, string removeValue, string delimiter)
        {
            LoadConfigFile(configFileName);
            if (Assembly.GetCallingAssembly().FullName.Contains("Upgrade"))
            {
                if (!string.IsNullOrEmpty(removeValue) && config.AppSettings.Settings[key] != null)
                {
                    string value = config.AppSettings.Settings[key].Value;
                    if (!string.IsNullOrEmpty(value))
                    {
                        List<string> data = new List<string>(value.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries));
                        // List.Remove drops only the first match, and the rejoin loses empty
                        // entries: "a;;b;a" minus "a" with ";" saves "b;a". Nothing is saved when
                        // there is no match.
                        if (data.Remove(removeValue))
                        {
                            config.AppSettings.Settings[key].Value = string.Join(delimiter, data.ToArray());
                            config.Save(ConfigurationSaveMode.Modified);
                        }
                    }
                }
            }
            else
                throw new SecurityException("Unauthorized method access.");
        }

        public void Refresh(string configFileName, string section)
        {
            LoadConfigFile(configFileName);
            // RefreshSection clears ConfigurationManager's cached copy of the named section, so
            // the next read comes from disk. It does not touch the config field loaded above.
            if (Assembly.GetCallingAssembly().FullName.Contains("Upgrade"))
                ConfigurationManager.RefreshSection(section);
            else
                throw new SecurityException("Unauthorized method access.");
        }
        #endregion
    }
}
