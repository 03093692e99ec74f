using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.Configuration.IO;
using zenroTia.Common.Utilities;

namespace zenroTia.Integration.SCOM.Helpers
{
    /// <summary>
    /// Imports and deletes management packs through the SDKService connection.
    /// </summary>
    public class MPAdmin
    {
        private ManagementPackFileStore mpStore = new ManagementPackFileStore();

        /// <summary>
        /// Sets the folder (and its Libraries) that the packs a pack references are read from.
        /// </summary>
        public void setMPStoreLocation(string folder)
        {
            mpStore = new ManagementPackFileStore();
            mpStore.AddDirectory(folder);
            mpStore.AddDirectory(Path.Combine(folder, "Libraries"));
        }

        /// <returns>Empty text when imported, "MP Already Exist", "ServerDisconnected", else the reason.</returns>
        public string InstallMP(string path, string name)
        {
            try
            {
                if (LoadMPFromManagementGroup(name))
                    return "MP Already Exist";
                ManagementPack mp = new ManagementPack(path, mpStore);
                SDKService.Instance.ManagementGroup.ManagementPacks.ImportManagementPack(mp);
                Logger.Info("Management pack " + name + " imported.");
                return string.Empty;
            }
            catch (ServerDisconnectedException)
            {
                return "ServerDisconnected";
            }
            catch (Exception ex)
            {
                Logger.Error("Management pack " + name + " could not be imported: " + ex.Message);
                return ex.Message;
            }
        }

        /// <returns>Empty text when deleted or not installed, "ServerDisconnected", else the reason.</returns>
        public string UninstallMP(string name)
        {
            try
            {
                ManagementPack mp = FindManagementPack(name);
                if (mp != null)
                {
                    SDKService.Instance.ManagementGroup.ManagementPacks.UninstallManagementPack(mp);
                    Logger.Info("Management pack " + name + " deleted.");
                }
                return string.Empty;
            }
            catch (ServerDisconnectedException)
            {
                return "ServerDisconnected";
            }
            catch (Exception ex)
            {
                Logger.Error("Management pack " + name + " could not be deleted: " + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>Imports a pack given as a document, as InstallMP(path, name) does.</summary>
        internal string InstallMP(XmlDocument pack, string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name + "." + Guid.NewGuid().ToString("N") + ".xml");
            pack.Save(path);
            try
            {
                return InstallMP(path, name);
            }
            finally
            {
                File.Delete(path);
            }
        }

        public bool LoadMPFromManagementGroup(string name)
        {
            return FindManagementPack(name) != null;
        }

        /// <summary>
        /// The installed eG packs (ID starting with "eG."); SCOM's own packs are never listed.
        /// </summary>
        public List<string> GetInstalledManagementPackNames()
        {
            return SDKService.Instance.ManagementGroup.ManagementPacks.GetManagementPacks()
                .Select(mp => mp.Name).Where(n => n.StartsWith("eG.")).ToList();
        }

        internal ManagementPack FindManagementPack(string name)
        {
            return SDKService.Instance.ManagementGroup.ManagementPacks.GetManagementPacks().FirstOrDefault(mp => mp.Name == name);
        }
    }
}
