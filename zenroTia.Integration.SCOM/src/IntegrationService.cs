using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using zenroTia.Common.Config;
using zenroTia.Common.Utilities;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Integration.SCOM.Helpers;

namespace zenroTia.Integration.SCOM
{
    /// <summary>
    /// A worker of the connector service: Run repeats one cycle while ServiceStarted, sleeping
    /// Interval between cycles, until stop() interrupts the thread.
    /// </summary>
    public abstract class IntegrationService
    {
        public int Interval { get; set; }

        public bool ServiceStarted { get; set; }

        /// <summary>The length of one Interval unit; seconds unless a worker says otherwise.</summary>
        protected virtual TimeSpan IntervalUnit
        {
            get { return TimeSpan.FromSeconds(1); }
        }

        public void Run()
        {
            while (ServiceStarted)
            {
                try
                {
                    RunCycle();
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    Logger.Error(GetType().Name + " cycle failed.", ex);
                }
                try
                {
                    Thread.Sleep(TimeSpan.FromTicks(IntervalUnit.Ticks * Interval));
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
            }
            Logger.Info(GetType().Name + " stopped.");
        }

        /// <summary>One cycle of the worker; true when it completed.</summary>
        public abstract bool RunCycle();

        /// <summary>
        /// Connects to SCOM with the service's settings and, as the connector named there, inserts
        /// or updates the objects of insertOrUpdate and removes those of remove; failures are logged.
        /// </summary>
        protected bool UpdateScomObjects(List<Component> insertOrUpdate, List<Component> remove)
        {
            string sdkStatus = SDKService.Instance.Connect();
            if (!sdkStatus.Equals(string.Empty))
            {
                Logger.Error(GetType().Name + ": could not connect to SCOM SDK service. " + sdkStatus);
                return false;
            }
            string status = new SDKConnector().UpdateObjects(ConnectorSettings().ConnectorName, insertOrUpdate, remove);
            if (!status.Equals(string.Empty))
            {
                Logger.Error(GetType().Name + ": objects could not be updated in SCOM. " + status);
                return false;
            }
            return true;
        }

        /// <summary>The component types whose packs are imported (eGManager.config's DiscoveredComponentTypes).</summary>
        internal static List<string> DiscoveredComponentTypes(eGManagerConfiguration managerConfig)
        {
            return managerConfig.ComponentTypeMPStartName.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToList();
        }

        internal static string ProgramFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        internal static ConnectorConfiguration ConnectorSettings()
        {
            return new ConnectorConfiguration(ProgramFile("ConnectorService.exe.config"));
        }

        internal static XmlDocument LoadProgramFile(string name)
        {
            XmlDocument document = new XmlDocument();
            if (File.Exists(ProgramFile(name)))
                document.Load(ProgramFile(name));
            return document;
        }
    }
}
