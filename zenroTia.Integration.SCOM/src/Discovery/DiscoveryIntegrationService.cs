/*
 * Runs one discovery cycle. It fetches the manager's discovery data through DataProviderManager,
 * pairs it with the data saved in DiscoveryData.xml by the previous cycle, and connects to the
 * SCOM SDK service. It then imports the pack of each component type not yet recorded, and adds,
 * updates and removes this connector's objects in SCOM. The manager's answer is saved as the next
 * baseline only after SCOM has been updated, so a failed cycle is compared against the same old
 * data next time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using zenroTia.Common.Config;
using zenroTia.Common.Utilities;
using zenroTia.Integration.SCOM.Helpers;
using zenroTia.Manager.Data;

namespace zenroTia.Integration.SCOM.Discovery
{
    /// <summary>
    /// Puts the eG manager's components into SCOM as this connector's objects, importing each
    /// new component type's management pack first.
    /// </summary>
    public class DiscoveryIntegrationService : IntegrationService
    {
        private static readonly DiscoveryIntegrationService instance = new DiscoveryIntegrationService();

        public static DiscoveryIntegrationService Instance
        {
            get { return instance; }
        }

        public override bool RunCycle()
        {
            // DataProviderManager.Initialize must have succeeded first; after a failed Initialize,
            // DataSource is null and this call throws.
            XmlDocument managerData = DataProviderManager.DataSource.GetDiscoveryData();
            if (managerData == null)
            {
                Logger.Error("Discovery: no discovery data from the eG manager.");
                return false;
            }
            // A deep copy is passed as the third argument, separate from managerData, which is
            // saved at the end of the cycle.
            XmlDiscoveryDataAccess access = new XmlDiscoveryDataAccess(managerData, LoadProgramFile("DiscoveryData.xml"), (XmlDocument)managerData.CloneNode(true));

            // Returning here, before any SCOM change, leaves DiscoveryData.xml unchanged.
            string sdkStatus = SDKService.Instance.Connect();
            if (!sdkStatus.Equals(string.Empty))
            {
                Logger.Error("Discovery: could not connect to SCOM SDK service. " + sdkStatus);
                return false;
            }

            List<Component> components = access.GetAllComponents();
            List<string> failedTypes = ImportNewComponentTypes(components.Select(c => c.Type).Distinct());
            // Components whose type's pack failed to import get no object. For example, a
            // component x1 of No_Such_Type is dropped while the other components go on.
            components.RemoveAll(c => failedTypes.Contains(c.Type));

            // Removed components of failed types are also left alone, and if the SCOM update
            // fails, the baseline is not saved.
            if (!UpdateScomObjects(components, access.GetRemovedComponents().Where(c => !failedTypes.Contains(c.Type)).ToList()))
                return false;
            managerData.Save(ProgramFile("DiscoveryData.xml"));
            Logger.Info("Discovery: " + components.Count + " components updated in SCOM.");
            // The result is false when any type failed, even though the other components were
            // updated.
            return failedTypes.Count == 0;
        }

        /// <summary>
        /// Imports the management pack of each type not yet in DiscoveredComponentTypes and records
        /// it there; returns the types whose pack could not be imported.
        /// </summary>
        private List<string> ImportNewComponentTypes(IEnumerable<string> types)
        {
            // The recorded types are read from eGManager.config and written back there.
            eGManagerConfiguration managerConfig = new eGManagerConfiguration(ProgramFile("eGManager.config"));
            List<string> discovered = DiscoveredComponentTypes(managerConfig);
            List<string> failed = new List<string>();
            MPAdmin admin = new MPAdmin();
            admin.setMPStoreLocation(ProgramFile("ManagementPacks"));
            // Types already recorded are skipped, so each type's pack is fetched only once.
            foreach (string type in types.Where(t => !discovered.Contains(t)))
            {
                XmlDocument pack = DataProviderManager.DataSource.GetManagementPack(type);
                // A missing pack becomes a failure message, so it is logged and counted like a
                // failed install.
                string status = pack == null ? "The eG manager has no management pack for " + type + "." : admin.InstallMP(pack, "eG.Monitoring." + type);
                // "MP Already Exist" also counts as success, so a pack that is already in SCOM
                // still gets its type recorded.
                if (status.Equals(string.Empty) || status.Equals("MP Already Exist"))
                {
                    discovered.Add(type);
                    // The list is saved after each success, so the types imported before a later
                    // failure stay recorded; for example, Microsoft_IIS and then Oracle_Database
                    // are saved as "Microsoft_IIS,Oracle_Database".
                    managerConfig.ComponentTypeMPStartName = string.Join(",", discovered);
                }
                else
                {
                    Logger.Error("Discovery: management pack of " + type + " could not be imported. " + status);
                    failed.Add(type);
                }
            }
            return failed;
        }

        /// <summary>
        /// Removes the objects of these components from SCOM, as this connector.
        /// </summary>
        public void RemoveAllComponents(List<Component> components, SDKConnector sdkConnector)
        {
            // The add list is empty and components is the removal list, so this call only removes
            // objects.
            string status = sdkConnector.UpdateObjects(ConnectorSettings().ConnectorName, new List<Component>(), components);
            if (status.Equals(string.Empty))
                Logger.Info(components.Count + " components removed from SCOM.");
            else
                Logger.Error("Components could not be removed from SCOM. " + status);
        }
    }
}
