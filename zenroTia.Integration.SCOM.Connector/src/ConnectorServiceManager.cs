/*
 * Runs up to four worker threads, one each for the discovery, state, unknown-state and UI publish
 * service objects, and stops them again. start first sets the working directory and initializes
 * DataProviderManager. Only if that succeeds does it launch the workers in that order, pausing
 * between them. Each worker takes its interval from a ConnectorConfiguration, and the last two
 * start only when their configuration flag is set. stop signals every worker that was started,
 * then joins each with a timeout and finally stops DataProviderManager. The service and thread
 * fields are shared between the two calls, and their nulls tell stop which workers exist.
 */
using System;
using System.IO;
using System.Threading;

using zenroTia.Common.Utilities;
using zenroTia.Common.Config;
using zenroTia.Manager.Data;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Integration.SCOM.State;
using zenroTia.Integration.SCOM.UIPublish;

namespace zenroTia.Integration.SCOM.Connector
{
    /// <summary>
    /// zenroTia Connector Service is responsible for the Discovery, state and unknown state update
    /// </summary>
    internal sealed class ConnectorServiceManager
    {
        /// <summary>
        /// Service objects stay null for workers that were never started, so stop skips them.
        /// </summary>
        DiscoveryIntegrationService discoveryIntegrationService = null;
        StateIntegrationService stateIntegrationService = null;
        UnknownStateIntegrationService unknownStateIntegrationService = null;
        UIPublishService uiPublishService = null;
        
        /// <summary>
        /// Each thread is created in the matching Start method, and a null thread is skipped by
        /// both passes in stop.
        /// </summary>
        Thread discoveryIntegrationThread = null;
        Thread stateIntegrationThread = null;
        Thread unknownStateIntegrationThread = null;
        Thread uiPublishThread = null;

        /// <summary>
        /// Join timeout in milliseconds, so each join waits at most 10 seconds and stop can wait up
        /// to 40 seconds when all four threads outlive it.
        /// </summary>
        const int threadJoinTimeout = 10000;

        public ConnectorServiceManager()
        {
        }

        /// <summary>
        /// This method starts the Connector Service Threads based on their boolean flags.
        /// </summary>
        public void start()
        {
            // setting the current application directory
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            // to Initialize the Data Provider to manage the Database Connections
            if (! DataProviderManager.Initialize())
            {
                // Returning here leaves every service and thread field null, so a later stop only
                // reaches DataProviderManager.Stop.
                Logger.Error("DataProviderManager Initialize failed - return. Restart Connector service.");
                return;
            }

            // starting the Discovery Integration Service.
            StartDiscoveryIntegrationService();
            // These pauses run on the caller's thread, so start blocks for at least 7 seconds (3 +
            // 2 + 2). The last pause happens even when the unknown-state worker is not started.
            Thread.Sleep(new TimeSpan(0, 0, 3));

            // starting the State Integration Service
            StartStateIntegrationService();
            Thread.Sleep(new TimeSpan(0, 0, 2));

            // starting the Unknown State Integration Service
            StartUnknownStateIntegrationService();
            Thread.Sleep(new TimeSpan(0, 0, 2));

            // starting the UIPublish Service.
            StartUIPublishService();
        }

        /// <summary>
        /// This method used to Interrupt and Join the threads.
        /// If Service Started flags is not true then service can not be started again.
        /// </summary>
        public void stop()
        {
            // First pass: every worker is interrupted and has its ServiceStarted flag cleared
            // before any join. This lets all of them wind down at the same time instead of one
            // after another.
            if (discoveryIntegrationService != null && discoveryIntegrationThread != null)
            {
                try
                {
                    // Interrupt raises ThreadInterruptedException in the worker when it is blocked
                    // in a wait or sleep, or at its next one. Any exception from the call is
                    // swallowed so the remaining workers are still signalled.
                    discoveryIntegrationThread.Interrupt();
                }
                catch (Exception) { }

                // Clears the same flag that the Start method set to true before the thread began
                // running Run.
                discoveryIntegrationService.ServiceStarted = false;
            }

            if (stateIntegrationService != null && stateIntegrationThread != null)
            {
                try
                {
                    stateIntegrationThread.Interrupt();
                }
                catch (Exception) { }

                stateIntegrationService.ServiceStarted = false;
            }

            if (unknownStateIntegrationService != null && unknownStateIntegrationThread != null)
            {
                try
                {
                    unknownStateIntegrationThread.Interrupt();
                }
                catch (Exception) { }

                unknownStateIntegrationService.ServiceStarted = false;
            }

            if (uiPublishService != null && uiPublishThread != null)
            {
                try
                {
                    uiPublishThread.Interrupt();
                }
                catch (Exception) { }

                uiPublishService.ServiceStarted = false;
            }


            // Second pass: the joins run in sequence. Because every worker was already signalled,
            // time spent waiting on one thread also counts toward the others finishing.
            if (discoveryIntegrationThread != null)
            {
                try
                {
                    // Join returns false on timeout, and that result is ignored, so a thread still
                    // running after 10 seconds is left running while stop continues.
                    discoveryIntegrationThread.Join(threadJoinTimeout);
                }
                catch (Exception) { }
            }

            if (stateIntegrationThread != null)
            {
                try
                {
                    stateIntegrationThread.Join(threadJoinTimeout);
                }
                catch (Exception) { }
            }

            if (unknownStateIntegrationThread != null)
            {
                try
                {
                    unknownStateIntegrationThread.Join(threadJoinTimeout);
                }
                catch (Exception) { }
            }

            if (uiPublishThread != null)
            {
                try
                {
                    uiPublishThread.Join(threadJoinTimeout);
                }
                catch (Exception) { }
            }
           
            // to stop the data provider manager and release the object
            DataProviderManager.Stop();
        }

        /// <summary>
        /// Convert.ToInt32 on the configured string returns 0 for null and throws on text that is
        /// not numeric or is out of range. The throw is caught and leaves the default, for example
        /// "300" gives 300, "abc" gives 120 and null gives 0.
        /// </summary>
        void StartDiscoveryIntegrationService()
        {
            string discoveryInterval = new ConnectorConfiguration().DiscoveryExecutionInterval;
            int discoveryIntegrationSleepInterval = 120;
            try
            {
                discoveryIntegrationSleepInterval = Convert.ToInt32(discoveryInterval);
            }
            catch (Exception) { }

            this.discoveryIntegrationService = new DiscoveryIntegrationService();
            this.discoveryIntegrationService.Interval = discoveryIntegrationSleepInterval;
            // The flag is set before Thread.Start, so it is already true when Run begins on the
            // new thread.
            this.discoveryIntegrationService.ServiceStarted = true;
            ThreadStart discoveryThreadStart = new ThreadStart(this.discoveryIntegrationService.Run);
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // Run returns.
            discoveryIntegrationThread = new Thread(discoveryThreadStart);
            discoveryIntegrationThread.Start();
            Logger.Info("Discovery Integration Service is started.");
        }

        private void StartStateIntegrationService()
        {
            // Same parsing rules as discovery, reading StateDataInterval with a default of 120.
            string stateInterval = new ConnectorConfiguration().StateDataInterval;
            int stateIntegrationSleepInterval = 120;
            try
            {
                stateIntegrationSleepInterval = Convert.ToInt32(stateInterval);
            }
            catch (Exception) { }

            this.stateIntegrationService = new StateIntegrationService();
            this.stateIntegrationService.Interval = stateIntegrationSleepInterval;
            this.stateIntegrationService.ServiceStarted = true;
            ThreadStart stateThreadStart = new ThreadStart(this.stateIntegrationService.Run);
            stateIntegrationThread = new Thread(stateThreadStart);
            stateIntegrationThread.Start();
            Logger.Info("State Integration Service is started.");
        }

        private void StartUnknownStateIntegrationService()
        {
            // A single configuration instance supplies both the enable flag and the interval for
            // this worker.
            ConnectorConfiguration connectorConfiguration = new ConnectorConfiguration();
            // When the flag is false, the service and thread fields stay null, and stop leaves
            // this worker out.
            if (connectorConfiguration.UpdateUnknownState)
            {
                string unknownStateInterval = connectorConfiguration.UnknownStateUpdateInterval;
                // Default used when UnknownStateUpdateInterval does not convert; a null value
                // still yields 0.
                int unknownStateSleepInterval = 3600;
                try
                {
                    unknownStateSleepInterval = Convert.ToInt32(unknownStateInterval);
                }
                catch (Exception) { }

                this.unknownStateIntegrationService = new UnknownStateIntegrationService();
                this.unknownStateIntegrationService.Interval = unknownStateSleepInterval;
                this.unknownStateIntegrationService.ServiceStarted = true;
                ThreadStart unknownStateThreadStart = new ThreadStart(this.unknownStateIntegrationService.Run);
                unknownStateIntegrationThread = new Thread(unknownStateThreadStart);
                unknownStateIntegrationThread.Start();
                Logger.Info("Unknown State Integration Service is started.");
            }
        }

        /// <summary>
        /// This method starts the UIPublish service with a thread.
        /// </summary>
        private void StartUIPublishService()
        {
            // As with the unknown-state worker, this one starts only when its flag is set, with a
            // default interval of 60.
            ConnectorConfiguration connectorConfiguration = new ConnectorConfiguration();
            // check the flag value before starting the uiPublish thread.
            if (connectorConfiguration.UIPublishService)
            {
                string uiPublishServiceInterval = connectorConfiguration.UIPublishServiceInterval;
                int uiPublishServiceSleepInterval = 60;
                try
                {
                    uiPublishServiceSleepInterval = Convert.ToInt32(uiPublishServiceInterval);
                }
                catch (Exception) { }

                this.uiPublishService = new UIPublishService();
                this.uiPublishService.Interval = uiPublishServiceSleepInterval;
                this.uiPublishService.ServiceStarted = true;
                ThreadStart uiPublishThreadStart = new ThreadStart(this.uiPublishService.Run);
                uiPublishThread = new Thread(uiPublishThreadStart);
                // Started last, after the 2-second pause that follows the unknown-state step.
                uiPublishThread.Start();
                Logger.Info("UI Publish Service is started.");
            }
        }
    }
}
