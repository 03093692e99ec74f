using System;
using System.IO;
using zenroTia.Common.Config;

namespace zenroTia.Examples
{
    /// <summary>
    /// Example upgrade program: applies an upgrade settings file to another program's config file.
    /// Usage: ConfigUpgrade.exe upgradesettings.config target.config
    /// In each setting, entries are separated by ';' and an entry's fields by '|':
    ///   AddConfigSettings                      key|value
    ///   RemoveConfigSettings                   key
    ///   OverrideConfigSettingValues            key|conditionalValue|overrideValue (empty condition: always)
    ///   AppendConfigSettingValuesWithDelimiter key|value|delimiter
    ///   RemoveConfigSettingValuesWithDelimiter key|value|delimiter
    /// </summary>
    public static class ConfigUpgrade
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: ConfigUpgrade.exe <upgrade settings file> <target config file>");
                return 1;
            }
            try
            {
                Apply(args[0], args[1]);
                Console.WriteLine("Upgraded " + args[1]);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Upgrade failed: " + ex.Message);
                return 1;
            }
        }

        public static void Apply(string upgradeSettingsFile, string targetConfigFile)
        {
            // ConfigWriter's own HasFile check never fires under Mono, which reports a file for any path.
            if (!File.Exists(Path.Combine(Environment.CurrentDirectory, targetConfigFile)))
                throw new FileNotFoundException(targetConfigFile + " file not found.");
            UpgradeConfiguration upgrade = new UpgradeConfiguration(upgradeSettingsFile);
            ConfigWriter writer = new ConfigWriter();
            foreach (string[] f in Entries(upgrade.AddConfigSettings))
                writer.AddSettings(targetConfigFile, f[0], Field(f, 1));
            foreach (string[] f in Entries(upgrade.RemoveConfigSettings))
                writer.RemoveSettings(targetConfigFile, f[0]);
            foreach (string[] f in Entries(upgrade.OverrideConfigSettingValues))
                writer.OverrideSettingValues(targetConfigFile, f[0], Field(f, 1), Field(f, 2));
            foreach (string[] f in Entries(upgrade.AppendConfigValuesWithDelimiter))
                writer.AppendSettingValues(targetConfigFile, f[0], Field(f, 1), Field(f, 2));
            foreach (string[] f in Entries(upgrade.RemoveConfigValuesWithDelimiter))
                writer.RemoveSettingValues(targetConfigFile, f[0], Field(f, 1), Field(f, 2));
        }

        static string[][] Entries(string setting)
        {
            return Array.ConvertAll(setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), e => e.Split('|'));
        }

        static string Field(string[] fields, int index)
        {
            return index < fields.Length ? fields[index] : string.Empty;
        }
    }
}
