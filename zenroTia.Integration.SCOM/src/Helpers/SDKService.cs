/*
 * Singleton holding the one ManagementGroup connection that the other helpers share. Connect
 * replaces the group on success and clears it to null on failure, so callers see either the new
 * connection or none. The parameterless Connect takes the server and account from the connector
 * settings. Reconnect and GetManagementGroupName return false or null until a Connect has
 * succeeded.
 */
using System;
using System.Security;
using Microsoft.EnterpriseManagement;
using zenroTia.Common.Config;
using zenroTia.Common.Utilities;

namespace zenroTia.Integration.SCOM.Helpers
{
    /// <summary>
    /// Holds the one connection to the SCOM SDK service that the other helpers work on.
    /// </summary>
    public sealed class SDKService
    {
        /// <summary>
        /// Created once when the type is initialized. The private constructor keeps any other
        /// instance from being made.
        /// </summary>
        private static readonly SDKService instance = new SDKService();

        private SDKService()
        {
        }

        public static SDKService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Set only by Connect. It is null before the first call and after a failed call.
        /// </summary>
        internal ManagementGroup ManagementGroup { get; private set; }

        /// <summary>
        /// Connects to the management server; user is DOMAIN\name or name.
        /// </summary>
        /// <returns>Empty text when connected, else the reason.</returns>
        public string Connect(string server, string user, string password)
        {
            try
            {
                ManagementGroupConnectionSettings settings = new ManagementGroupConnectionSettings(server);
                // "CORP\svc" gives domain "CORP" and user "svc", while "svc" gives an empty domain
                // and user "svc". With more backslashes, "a\b\c" gives domain "a" and user "c".
                string[] account = user.Split('\\');
                settings.UserName = account[account.Length - 1];
                settings.Domain = account.Length > 1 ? account[0] : string.Empty;
                // The plain password is copied character by character into a SecureString, which
                // the connection settings require.
                SecureString securePassword = new SecureString();
                foreach (char c in password)
                    securePassword.AppendChar(c);
                settings.Password = securePassword;
                ManagementGroup = ManagementGroup.Connect(settings);
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Cleared so that a failed attempt does not leave an earlier connection in use.
                ManagementGroup = null;
                Logger.Error("SDK service connection to " + server + " failed: " + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Connects with the management server and account saved in ConnectorService.exe.config.
        /// </summary>
        public string Connect()
        {
            ConnectorConfiguration config = IntegrationService.ConnectorSettings();
            return Connect(config.ManagementServer, config.SdkUserName, config.SdkPassword);
        }

        public bool Reconnect()
        {
            // Reconnect needs a group from an earlier successful Connect and cannot create one.
            if (ManagementGroup == null)
                return false;
            try
            {
                ManagementGroup.Reconnect();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("SDK service reconnection failed: " + ex.Message);
                return false;
            }
        }

        public string GetManagementGroupName()
        {
            // Returns null both when never connected and when the connection has dropped.
            if (ManagementGroup == null || !ManagementGroup.IsConnected)
                return null;
            return ManagementGroup.Name;
        }
    }
}
