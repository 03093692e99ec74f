/*
 * Static holder of the single XmlDataSource that workers read from. Initialize must succeed before
 * DataSource is used, and Stop clears it again. Initialize tries the configured manager URLs in
 * order and keeps the first one that authenticates.
 */
using System;
using System.Collections.Generic;
using eG.Manager.Data;
using zenroTia.Common.Config;
using zenroTia.Common.Utilities;
using zenroTia.Integration.SCOM;

namespace zenroTia.Manager.Data
{
    /// <summary>
    /// Keeps the eG manager that the connector service's workers read their data from.
    /// </summary>
    public static class DataProviderManager
    {
        /// <summary>
        /// Null until Initialize succeeds. A failed Initialize leaves any earlier source in place.
        /// </summary>
        private static XmlDataSource dataSource = null;

        public static XmlDataSource DataSource
        {
            get { return dataSource; }
        }

        /// <summary>
        /// Reads eGManager.config from the program folder and keeps the first manager whose login
        /// succeeds, the primary URL first, then each secondary URL.
        /// </summary>
        public static bool Initialize()
        {
            try
            {
                eGManagerConfiguration config = new eGManagerConfiguration(IntegrationService.ProgramFile("eGManager.config"));
                // This static value is set before any source is created, so every source built
                // below sees it.
                XmlDataSource.ManagerExcludeVersion = config.eGmanagerExcludeVersion;
                List<string> urls = new List<string>();
                urls.Add(config.eGManagerURL);
                // A secondary list "A,,B" yields "A", "", "B". The blank entry is skipped below,
                // and the entries are not trimmed when used.
                urls.AddRange(config.eGSecondaryManagerURL.Split(','));
                foreach (string url in urls)
                {
                    if (string.IsNullOrEmpty(url.Trim()))
                        continue;
                    XmlDataSource source = new XmlDataSource(url, config.eGUser, config.eGPassword, config.eGmanagerVersion);
                    string status = source.AuthenticateUserLogin();
                    // Empty status means the manager accepted the login.
                    if (status.Equals(string.Empty))
                    {
                        dataSource = source;
                        Logger.Info("Connected to eG manager " + url);
                        return true;
                    }
                    Logger.Error("Could not connect to eG manager " + url + ": " + status);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the config, ends the attempt and falls
                // through to the false return.
                Logger.Error("DataProviderManager Initialize error.", ex);
            }
            Logger.Error("No eG manager accepted the connector's login.");
            return false;
        }

        public static void Stop()
        {
            dataSource = null;
        }
    }
}
