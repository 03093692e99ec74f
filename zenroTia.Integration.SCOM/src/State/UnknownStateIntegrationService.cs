/*
 * Marks every discovered component that the last saved StateData.xml gives no state as "Unknown"
 * in SCOM, then records those components in UnknownState.xml. It relies on StateIntegrationService
 * having saved StateData.xml.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using zenroTia.Common.Utilities;
using zenroTia.Integration.SCOM.Discovery;

namespace zenroTia.Integration.SCOM.State
{
    /// <summary>
    /// Sets State "Unknown" on each discovered component that the last state data gives no state.
    /// </summary>
    public class UnknownStateIntegrationService : IntegrationService
    {
        public override bool RunCycle()
        {
            // Components listed in StateData.xml with a null State still count as unknown.
            HashSet<string> known = new HashSet<string>(Component.Read(LoadProgramFile("StateData.xml")).Where(c => c.State != null).Select(c => c.Key));
            List<Component> unknown = Component.Read(LoadProgramFile("DiscoveryData.xml")).Where(c => !known.Contains(c.Key)).ToList();
            // The components read from DiscoveryData.xml are changed in place before they are
            // sent.
            unknown.ForEach(c => c.State = "Unknown");

            if (!UpdateScomObjects(unknown, new List<Component>()))
                return false;
            // The file is rewritten on every cycle, and only after the SCOM update succeeds. When
            // nothing is unknown it holds just the empty root.
            XmlDocument unknownState = new XmlDocument();
            XmlElement root = unknownState.CreateElement("UnknownState");
            unknownState.AppendChild(root);
            foreach (Component component in unknown)
            {
                XmlElement element = unknownState.CreateElement("Component");
                element.SetAttribute("Name", component.Name);
                element.SetAttribute("Type", component.Type);
                element.SetAttribute("State", component.State);
                root.AppendChild(element);
            }
            unknownState.Save(ProgramFile("UnknownState.xml"));
            Logger.Info("Unknown state: " + unknown.Count + " components set to Unknown in SCOM.");
            return true;
        }
    }
}
