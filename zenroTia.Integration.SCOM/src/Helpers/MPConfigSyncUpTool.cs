/*
 * Connects to the SCOM SDK service and to the eG manager, then, for each requested component type,
 * compares the management pack the manager serves with the one installed in SCOM and reinstalls it
 * when they differ. startMPConfigSync drives the loop and folds every type's outcome into one
 * flag. Sync does the work for one type through MPAdmin and returns empty text on success or a
 * reason. Both connections must succeed before any type is handled, since Sync reads
 * DataProviderManager.DataSource, which only a successful Initialize sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.EnterpriseManagement.Configuration;
using zenroTia.Common.Config;
using zenroTia.Common.Utilities;
using zenroTia.Manager.Data;

namespace zenroTia.Integration.SCOM.Helpers
{
    /// <summary>
    /// Brings the installed management pack of each component type in line with the eG manager's.
    /// </summary>
    public class MPConfigSyncUpTool
    {
        /// <summary>
        /// Never null, because the constructor turns null into an empty list, which
        /// startMPConfigSync reads as "every discovered type".
        /// </summary>
        private readonly List<string> componentTypes;

        /// <param name="componentTypes">The types to sync; none: every type in DiscoveredComponentTypes.</param>
        public MPConfigSyncUpTool(List<string> componentTypes)
        {
            this.componentTypes = componentTypes ?? new List<string>();
        }

        /// <returns>True when every type's pack is in sync.</returns>
        public bool startMPConfigSync()
        {
            string sdkStatus = SDKService.Instance.Connect();
            // Connect returns empty text on success and the failure reason otherwise.
            if (!sdkStatus.Equals(string.Empty))
            {
                Logger.Error("Could not connect to SCOM SDK service. " + sdkStatus, true);
                return false;
            }
            if (!DataProviderManager.Initialize())
            {
                Logger.Error("Could not connect to the eG manager.", true);
                return false;
            }

            List<string> types = componentTypes;
            // Reached both for a null argument and for an empty list.
            if (types.Count == 0)
            {
                eGManagerConfiguration managerConfig = new eGManagerConfiguration(IntegrationService.ProgramFile("eGManager.config"));
                types = IntegrationService.DiscoveredComponentTypes(managerConfig);
            }

            MPAdmin admin = new MPAdmin();
            admin.setMPStoreLocation(IntegrationService.ProgramFile("ManagementPacks"));
            // A failed type clears this flag, but the loop goes on, so every type is still
            // attempted.
            bool synced = true;
            foreach (string type in types)
            {
                string status = Sync(admin, type);
                if (status.Equals(string.Empty))
                {
                    Logger.Info("Management pack of " + type + " is in sync.", true);
                }
                else
                {
                    Logger.Error("Management pack of " + type + " could not be synced. " + status, true);
                    synced = false;
                }
            }
            return synced;
        }

        /// <summary>Imports the manager's pack of the type in place of the installed one when their versions differ.</summary>
        private string Sync(MPAdmin admin, string type)
        {
            // The pack name is the type with a fixed prefix, so type "Oracle" gives
            // "eG.Monitoring.Oracle".
            string name = "eG.Monitoring." + type;
            XmlDocument pack = DataProviderManager.DataSource.GetManagementPack(type);
            if (pack == null)
                return "The eG manager has no management pack for " + type + ".";
            XmlNode version = pack.SelectSingleNode("/ManagementPack/Manifest/Identity/Version");
            ManagementPack installed = admin.FindManagementPack(name);
            if (installed != null)
            {
                // A pack is skipped only when its manifest has a Version node that parses equal to
                // the installed version. A missing node always leads to a reinstall. Version text
                // that does not parse throws out of Sync, because nothing here catches it.
                if (version != null && installed.Version.Equals(new Version(version.InnerText.Trim())))
                    return string.Empty;
                // The old pack is removed before the new one is imported. If removal fails, its
                // reason is returned and the installed pack stays in place.
                string removed = admin.UninstallMP(name);
                if (!removed.Equals(string.Empty))
                    return removed;
            }
            // Also reached when no pack is installed, so a first sync simply imports the pack.
            return admin.InstallMP(pack, name);
        }
    }
}
