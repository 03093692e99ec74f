/*
 * Manages connectors in the SCOM connector framework and pushes component objects through them,
 * all on the management group held by SDKService.Instance, so SDKService.Connect must have
 * succeeded first. GetConnector finds connectors by exact name and lists every connector on each
 * call. The eG-wide checks match names by prefix instead. UpdateObjects turns Component lists into
 * one incremental discovery batch, resolving each object's class from its imported management
 * pack, and commits the batch under the named connector. The string-returning methods catch
 * exceptions and return the message, while the bool queries let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EnterpriseManagement;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.ConnectorFramework;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Common.Utilities;

namespace zenroTia.Integration.SCOM.Helpers
{
    /// <summary>
    /// Sets up, finds and removes the connector in SCOM through the SDKService connection.
    /// </summary>
    public class SDKConnector
    {
        /// <summary>
        /// Prefix shared by eG connector names. The id check appends the id and a dot to it.
        /// </summary>
        private const string connectorPrefix = "eG.Monitoring.Connector.";

        private ManagementGroup Group
        {
            // Read on every access, so a later Connect that replaces the group is picked up.
            get { return SDKService.Instance.ManagementGroup; }
        }

        /// <returns>"Success", "Connector Already Exists", or the reason.</returns>
        public string CreateConnector(string name, string displayName, string description)
        {
            try
            {
                // An existing name is not treated as an error: a fixed text is returned that
                // callers can compare against.
                if (IsConnectorInstalled(name))
                    return "Connector Already Exists";
                ConnectorInfo info = new ConnectorInfo();
                info.Name = name;
                info.DisplayName = displayName;
                info.Description = description;
                MonitoringConnector connector = Group.ConnectorFramework.Setup(info);
                // The connector is initialized as soon as it is set up. RemoveConnector reverses
                // this before cleanup.
                connector.Initialize();
                Logger.Info("Connector " + name + " created.");
                return "Success";
            }
            catch (Exception ex)
            {
                Logger.Error("Connector " + name + " could not be created: " + ex.Message);
                return ex.Message;
            }
        }

        /// <returns>"Success" when removed, empty text when there is no such connector, else the reason.</returns>
        public string RemoveConnector(string name)
        {
            try
            {
                MonitoringConnector connector = GetConnector(name);
                // A missing connector yields empty text, which callers can tell apart from
                // "Success".
                if (connector == null)
                    return string.Empty;
                // Uninitialize is called only on an initialized connector. Cleanup then deletes
                // the connector.
                if (connector.Initialized)
                    connector.Uninitialize();
                Group.ConnectorFramework.Cleanup(connector);
                Logger.Info("Connector " + name + " removed.");
                return "Success";
            }
            catch (Exception ex)
            {
                Logger.Error("Connector " + name + " could not be removed: " + ex.Message);
                return ex.Message;
            }
        }

        public bool IsConnectorInstalled(string name)
        {
            return GetConnector(name) != null;
        }

        /// <summary>
        /// True when a connector named eG.Monitoring.Connector.(id).(user) exists.
        /// </summary>
        public bool iseGManagerIDExists(string id)
        {
            // The trailing dot keeps id "1" from matching "eG.Monitoring.Connector.12.user",
            // because the tested prefix is "eG.Monitoring.Connector.1.".
            return Group.ConnectorFramework.GetConnectors().Any(c => c.Name.StartsWith(connectorPrefix + id + "."));
        }

        /// <summary>
        /// True when an eG connector other than name exists.
        /// </summary>
        public bool isAnyConnectorsAvailable(string name)
        {
            // Excluding the exact name lets a caller ask whether any eG connector besides its own
            // remains.
            return Group.ConnectorFramework.GetConnectors().Any(c => c.Name.StartsWith(connectorPrefix) && c.Name != name);
        }

        /// <summary>
        /// Inserts or updates the objects of insertOrUpdate (Name, ComponentType and, when given,
        /// State) and deletes those of remove, as the connector named connectorName.
        /// </summary>
        /// <returns>Empty text when committed, else the reason.</returns>
        public string UpdateObjects(string connectorName, List<Component> insertOrUpdate, List<Component> remove)
        {
            try
            {
                MonitoringConnector connector = GetConnector(connectorName);
                if (connector == null)
                    return "Connector " + connectorName + " does not exist.";
                // Installed packs are read once per call and reused for every component's class
                // lookup.
                IList<ManagementPack> installedPacks = Group.ManagementPacks.GetManagementPacks();
                IncrementalDiscoveryData discoveryData = new IncrementalDiscoveryData();
                foreach (Component component in insertOrUpdate)
                {
                    CreatableEnterpriseManagementObject instance = CreateObject(installedPacks, component);
                    ManagementPackClass type = instance.Class;
                    // Every inserted or updated object gets ComponentType. State is set only when
                    // the component carries one.
                    instance[type, "ComponentType"].Value = component.Type;
                    if (component.State != null)
                        instance[type, "State"].Value = component.State;
                    discoveryData.Add(instance);
                }
                foreach (Component component in remove)
                    discoveryData.Remove(CreateObject(installedPacks, component));
                // One commit sends the whole batch. An exception earlier, such as a missing pack
                // in CreateObject, stops the batch before anything is committed.
                discoveryData.Commit(connector);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error("Objects of connector " + connectorName + " could not be updated: " + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// The class name "eG.Monitoring." plus the type must match both an imported pack's name
        /// and a class inside that pack. Otherwise ObjectNotFoundException or the SDK's own error
        /// is thrown.
        /// </summary>
        private CreatableEnterpriseManagementObject CreateObject(IList<ManagementPack> installedPacks, Component component)
        {
            string className = "eG.Monitoring." + component.Type;
            ManagementPack mp = installedPacks.FirstOrDefault(p => p.Name == className);
            if (mp == null)
                throw new ObjectNotFoundException("The management pack " + className + " is not imported.");
            ManagementPackClass type = Group.EntityTypes.GetClass(className, mp);
            CreatableEnterpriseManagementObject instance = new CreatableEnterpriseManagementObject(Group, type);
            instance[type, "Name"].Value = component.Name;
            return instance;
        }

        internal MonitoringConnector GetConnector(string name)
        {
            // Exact, case-sensitive match that returns the first connector with that name, or
            // null.
            return Group.ConnectorFramework.GetConnectors().FirstOrDefault(c => c.Name == name);
        }
    }
}
