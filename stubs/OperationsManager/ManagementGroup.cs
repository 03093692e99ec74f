// Stand-in for the SCOM SDK's management group connection.
using System;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Microsoft.EnterpriseManagement.Common;

namespace Microsoft.EnterpriseManagement
{
    public class ManagementGroupConnectionSettings
    {
        public ManagementGroupConnectionSettings(string serverName)
        {
            ServerName = serverName;
        }

        public string ServerName { get; private set; }
        public string UserName { get; set; }
        public string Domain { get; set; }
        public SecureString Password { get; set; }
    }

    public class ManagementGroup
    {
        readonly ManagementGroupConnectionSettings settings;

        ManagementGroup(ManagementGroupConnectionSettings settings)
        {
            this.settings = settings;
            ManagementPacks = new ManagementPackManagement(this);
            ConnectorFramework = new ConnectorFrameworkManagement(this);
            EntityTypes = new TypeManagement(this);
        }

        public string Name { get; private set; }
        public bool IsConnected { get; private set; }
        public ManagementPackManagement ManagementPacks { get; private set; }
        public ConnectorFrameworkManagement ConnectorFramework { get; private set; }
        public TypeManagement EntityTypes { get; private set; }

        public static ManagementGroup Connect(ManagementGroupConnectionSettings settings)
        {
            ManagementGroup group = new ManagementGroup(settings);
            group.Reconnect();
            return group;
        }

        /// <summary>Checks the server name and the account against the group file.</summary>
        public void Reconnect()
        {
            // No network connection is made here, unlike the SDK. The server name must equal the
            // group file's Server attribute, ignoring case. The account must match an Account
            // entry whose Password is stored as plain text, and an empty Domain accepts any
            // domain.
            IsConnected = false;
            Name = GroupFile.Use(root =>
            {
                if (!string.Equals(GroupFile.Attr(root, "Server"), settings.ServerName, StringComparison.OrdinalIgnoreCase))
                    throw new ServiceNotRunningException("No management server answers at " + settings.ServerName + ".");
                string password = settings.Password == null ? string.Empty : new System.Net.NetworkCredential(string.Empty, settings.Password).Password;
                bool known = root.Elements("Account").Any(a =>
                {
                    string[] account = GroupFile.Attr(a, "Name").Split('\\');
                    string domain = account.Length > 1 ? account[0] : string.Empty;
                    return string.Equals(account[account.Length - 1], settings.UserName, StringComparison.OrdinalIgnoreCase)
                        && (string.IsNullOrEmpty(settings.Domain) || string.Equals(domain, settings.Domain, StringComparison.OrdinalIgnoreCase))
                        && GroupFile.Attr(a, "Password") == password;
                });
                if (!known)
                    throw new UnauthorizedAccessEnterpriseManagementException("The user " + settings.Domain + "\\" + settings.UserName + " could not be authenticated.");
                return GroupFile.Attr(root, "Name");
            }, false);
            IsConnected = true;
        }

        internal T Use<T>(Func<XElement, T> action, bool save)
        {
            if (!IsConnected)
                throw new ServerDisconnectedException("The connection to the management group is closed.");
            try
            {
                return GroupFile.Use(action, save);
            }
            catch (ServerDisconnectedException)
            {
                IsConnected = false;
                throw;
            }
        }
    }
}
