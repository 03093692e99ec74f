/*
 * Each cycle reads the manager's state data and keeps only components that are also in
 * DiscoveryData.xml and carry a state, then writes them to SCOM. StateData.xml is saved only after
 * that update succeeds, and UnknownStateIntegrationService reads it later.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using zenroTia.Common.Utilities;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Manager.Data;

namespace zenroTia.Integration.SCOM.State
{
    /// <summary>
    /// Sets the eG manager's state of each discovered component on its SCOM object.
    /// </summary>
    public class StateIntegrationService : IntegrationService
    {
        public override bool RunCycle()
        {
            XmlDocument stateData = DataProviderManager.DataSource.GetStateData();
            if (stateData == null)
            {
                Logger.Error("State: no state data from the eG manager.");
                return false;
            }
            // Components are matched by Key, not by name alone.
            HashSet<string> discovered = new HashSet<string>(Component.Read(LoadProgramFile("DiscoveryData.xml")).Select(c => c.Key));
            List<Component> states = Component.Read(stateData).Where(c => discovered.Contains(c.Key) && c.State != null).ToList();

            // Nothing is removed in a state update.
            if (!UpdateScomObjects(states, new List<Component>()))
                return false;
            // The whole document is saved, including components that were filtered out above.
            stateData.Save(ProgramFile("StateData.xml"));
            Logger.Info("State: " + states.Count + " component states set in SCOM.");
            return true;
        }
    }
}
