using System;
using System.Linq;
using Microsoft.EnterpriseManagement;
using Microsoft.EnterpriseManagement.ConnectorFramework;
using zenroTia.Common.Utilities;

namespace zenroTia.Integration.SCOM.Helpers
{
    /// <summary>
    /// Sets up, finds and removes the connector in SCOM through the SDKService connection.
    /// </summary>
    public class SDKConnector
    {
        private const string connectorPrefix = "eG.Monitoring.Connector.";

        private ManagementGroup Group
        {
            get { return SDKService.Instance.ManagementGroup; }
        }

        /// <returns>"Success", "Connector Already Exists", or the reason.</returns>
        public string CreateConnector(string name, string displayName, string description)
        {
            try
            {
                if (IsConnectorInstalled(name))
                    return "Connector Already Exists";
                ConnectorInfo info = new ConnectorInfo();
                info.Name = name;
                info.DisplayName = displayName;
                info.Description = description;
                MonitoringConnector connector = Group.ConnectorFramework.Setup(info);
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
                if (connector == null)
                    return string.Empty;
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
            return Group.ConnectorFramework.GetConnectors().Any(c => c.Name.StartsWith(connectorPrefix + id + "."));
        }

        /// <summary>
        /// True when an eG connector other than name exists.
        /// </summary>
        public bool isAnyConnectorsAvailable(string name)
        {
            return Group.ConnectorFramework.GetConnectors().Any(c => c.Name.StartsWith(connectorPrefix) && c.Name != name);
        }

        internal MonitoringConnector GetConnector(string name)
        {
            return Group.ConnectorFramework.GetConnectors().FirstOrDefault(c => c.Name == name);
        }
    }
}
