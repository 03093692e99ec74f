/*
 * Fetches the manager's dashboard on each cycle and overwrites CustomDashBoard.xml with it.
 */
using System;
using System.Xml;
using zenroTia.Common.Utilities;
using zenroTia.Manager.Data;

namespace zenroTia.Integration.SCOM.UIPublish
{
    /// <summary>
    /// Saves the eG manager's dashboard as CustomDashBoard.xml; Interval is in minutes.
    /// </summary>
    public class UIPublishService : IntegrationService
    {
        /// <summary>
        /// Sets the unit in which Interval is counted.
        /// </summary>
        protected override TimeSpan IntervalUnit
        {
            get { return TimeSpan.FromMinutes(1); }
        }

        public override bool RunCycle()
        {
            XmlDocument dashboard = DataProviderManager.DataSource.GetDashboardData();
            if (dashboard == null)
            {
                Logger.Error("UI publish: no dashboard from the eG manager.");
                return false;
            }
            // A failed fetch returns before this save, so the previous file is kept.
            dashboard.Save(ProgramFile("CustomDashBoard.xml"));
            Logger.Info("UI publish: dashboard saved.");
            return true;
        }
    }
}
