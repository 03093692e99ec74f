/*
 * Checks the configuration upgrade rules and the setters of the configuration classes on small
 * config files. Each test works in its own temporary folder, which Dispose deletes together with
 * everything in it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security;
using Xunit;
using zenroTia.Common.Config;
using zenroTia.Examples;

namespace ConnectorTests
{
    public class UpgradeTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "upgrade-" + Guid.NewGuid().ToString("N"));

        public UpgradeTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        string Write(string name, string settings)
        {
            string path = Path.Combine(dir, name);
            // A minimal appSettings file; settings is raw XML placed inside it.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" + settings + "</appSettings></configuration>");
            return path;
        }

        static string Value(string configPath, string key)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = configPath };
            var setting = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings[key];
            // Null for a missing key, so tests can check that a key was removed.
            return setting == null ? null : setting.Value;
        }

        [Fact]
        public void UpgradeAppliesEachOperationWithItsDuplicateAndConditionRules()
        {
            // Worked example: Types starts as "A,B". Appending A is skipped because A is already
            // there, appending C gives "A,B,C", and removing B gives "A,C". Empty has no value, so
            // appending X gives "X" with no leading comma.
            string target = Write("target.config",
                "<add key=\"Kept\" value=\"old\" /><add key=\"Gone\" value=\"1\" /><add key=\"Wait\" value=\"120\" />" +
                "<add key=\"Other\" value=\"5\" /><add key=\"Types\" value=\"A,B\" /><add key=\"Empty\" value=\"\" />");
            // Add only adds missing keys (Kept stays "old"), Remove ignores keys that are not
            // there, and Override with key|old|new changes the value only when the current value
            // equals old: Wait goes from 120 to 60, and Other stays 5 because the rule expects 7.
            string upgrade = Write("upgrade.config",
                "<add key=\"AddConfigSettings\" value=\"Kept|new;Added|1\" />" +
                "<add key=\"RemoveConfigSettings\" value=\"Gone;NotThere\" />" +
                "<add key=\"OverrideConfigSettingValues\" value=\"Wait|120|60;Other|7|9\" />" +
                "<add key=\"AppendConfigSettingValuesWithDelimiter\" value=\"Types|A|,;Types|C|,;Empty|X|,\" />" +
                "<add key=\"RemoveConfigSettingValuesWithDelimiter\" value=\"Types|B|,\" />");

            ConfigUpgrade.Apply(upgrade, target);

            Assert.Equal("old", Value(target, "Kept"));
            Assert.Equal("1", Value(target, "Added"));
            Assert.Null(Value(target, "Gone"));
            Assert.Equal("60", Value(target, "Wait"));
            Assert.Equal("5", Value(target, "Other"));
            Assert.Equal("A,C", Value(target, "Types"));
            Assert.Equal("X", Value(target, "Empty"));
        }

        [Fact]
        public void UpgradeOfMissingConfigFileFails()
        {
            string upgrade = Write("upgrade.config", "<add key=\"AddConfigSettings\" value=\"Key|1\" />");
            // A missing target file makes Apply throw instead of creating the file.
            Assert.Throws<FileNotFoundException>(() => ConfigUpgrade.Apply(upgrade, Path.Combine(dir, "missing.config")));
        }

        [Fact]
        public void ConfigWriterRefusesCallerWithoutUpgradeInItsName()
        {
            string target = Write("target.config", "<add key=\"Key\" value=\"1\" />");
            // The call throws, and the file keeps its key.
            Assert.Throws<SecurityException>(() => new ConfigWriter().RemoveSettings(target, "Key"));
            Assert.Equal("1", Value(target, "Key"));
        }

        [Fact]
        public void SettersAddAKeyThatTheFileLacks()
        {
            string connector = Write("connector.config", "");
            // Each setter adds its key when the file lacks it, instead of failing.
            new ConnectorConfiguration(connector).ConnectorName = "eG.Monitoring.Connector.MGR_01.admin";
            Assert.Equal("eG.Monitoring.Connector.MGR_01.admin", Value(connector, "ConnectorName"));
            string manager = Write("manager.config", "");
            new eGManagerConfiguration(manager).eGSecondaryManagerURL = "http://127.0.0.1:7078";
            Assert.Equal("http://127.0.0.1:7078", Value(manager, "eGSecondaryManagerURL"));
            string setup = Write("SetupInfo.dat", "");
            DateTime lastRun = new DateTime(2026, 1, 2, 3, 4, 5);
            new SetupConfiguration(setup).BidirectionalLastRunTime = lastRun;
            // The date and time are read back from the file exactly as they were written, down to
            // the second.
            Assert.Equal(lastRun, new SetupConfiguration(setup).BidirectionalLastRunTime);
        }

        [Theory]
        [InlineData("7", "7.0.0.0")]
        [InlineData("7.2", "7.2.0.0")]
        [InlineData("7.2.1", "7.2.1.0")]
        [InlineData("7.2.1.5", "7.2.1.5")]
        [InlineData("", "")]
        public void UpgradedVersionIsPaddedToFourParts(string stored, string expected)
        {
            string path = Write("upgrade.config", "<add key=\"UpgradedVersion\" value=\"" + stored + "\" />");
            Assert.Equal(expected, new UpgradeConfiguration(path).MpUpgradedVersion);
        }
    }
}
