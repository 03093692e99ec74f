namespace zenroTia.Common.Config
{
    /// <summary>
    /// Contains the SCOM Connector Windows service configuration.
    /// </summary>
    public static class WindowsServiceConfiguration
    {
        #region Variables

        /// <summary>
        /// These values name the installed service and its event log, so installation, startup and
        /// logging all depend on them matching the ones already registered on the machine.
        /// </summary>
        private static string serviceExeName = "ConnectorService.exe";
        private static string Service_Name = "eGSCOMConnector";
        private static string Service_DisplayName = "zenroTia SCOM Connector";
        private static string Service_Description = "Connects to SCOM SDK service and integrate zenroTia monitoring results";
        private static string connectorEventSource = "eGConnector";
        private static string connectorEventLog = "zenroTia Connector";

        #endregion

        /// <summary>
        /// Gets the service EXE name
        /// </summary>
        static public string ServiceEXEName
        {
            get { return serviceExeName; }
        }

        /// <summary>
        /// Gets the Service Name for SCOM Connector
        /// </summary>
        static public string ServiceName
        {
            get { return Service_Name; }
        }

        /// <summary>
        /// Gets the Service Display Name for SCOM Connector
        /// </summary>
        static public string ServiceDisplayName
        {
            get { return Service_DisplayName; }
        }

        /// <summary>
        /// Gets and Sets the Service Description for SCOM Connector
        /// </summary>
        static public string ServiceDescription
        {
            get
            {
                return Service_Description;
            }

            set
            {
                // This is the only writable member. The change lives in static state, so every
                // later reader in the process sees it; nothing here persists it.
                Service_Description = value;
            }
        }

        /// <summary>
        /// Gets the Event Source Name for SCOM Connector
        /// </summary>
        static public string ConnectorEventSourceName
        {
            get
            {
                // Event writes only reach the log if this source is registered on the machine
                // under the log name below.
                return connectorEventSource;
            }
        }

        /// <summary>
        /// Gets the Event Log Name for SCOM Connector
        /// </summary>
        static public string ConnectorEventLogName
        {
            get
            {
                return connectorEventLog;
            }
        }
    }
}
