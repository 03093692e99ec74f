using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

using zenroTia.Common.Utilities;
using zenroTia.Common.Config;


namespace zenroTia.Integration.SCOM.Connector
{
    /// <summary>
    /// This is the Connector Service Host. This class creates an instance of ServiceBase and calls the Run method.
    /// Specifies what processing will take place on start.
    /// </summary>
    public class ConnectorServiceHost : ServiceBase
    {
        ConnectorServiceManager manager = null;

        public ConnectorServiceHost()
        {
            // Name the Windows Service
            ServiceName = WindowsServiceConfiguration.ServiceName;
        }

        public static void Main()
        {
            // Create the instance of ConnectorService (Derived from ServiceBase) and call the Run method.
            Run(new ConnectorServiceHost());
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // If setup checks fail, no manager is created and OnStop skips manager.stop().
                if (isSetupReadyToStart())
                {
                    Logger.Info("eGConnector Service Started.");

                    manager = new ConnectorServiceManager();

                    // call the start method - start data and discoverty integration service
                    manager.start();
                }
                else
                {
                    Logger.Info("Setup has NOT been Installed properly - eGConnector Service Failed to start.");
                    // Stop() is called from inside OnStart, so the service ends right after it
                    // starts; OnStop ends logging after its own stop messages.
                    Stop();
                }
            }
            catch (Exception ex)
            {
                // A start that failed part way stops the service, and with it the workers that
                // had already started, instead of reporting it as running.
                Logger.Error("Error in starting Connector Service.", ex);
                Stop();
            }
        }

        protected override void OnStop()
        {
            try
            {
                Logger.Debug("eGConnector Service Stop Request send by User.");

                if (manager != null)
                {
                    manager.stop();
                }

                Logger.Info("eGConnector Service Stopped.");
                // EndLogging is called last so the stop messages above are still recorded.
                Logger.EndLogging();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in stopping Connector Service.", ex);
            }
        }

        /// <summary>
        /// This method is called before start the Connector Service.
        /// It reads the SetupInfo.dat which holds the connector service status, connector configuration status and management packs status
        /// </summary>
        /// <returns></returns>
        private bool isSetupReadyToStart()
        {
            try
            {
                // The path is built from the assembly folder rather than the current directory,
                // which for a service is not the install folder.
                string setupInfoFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SetupInfo.dat");

                SetupConfiguration setupInfo = new SetupConfiguration(setupInfoFilePath);

                // A constructor never returns null, so the else branch below runs only in theory;
                // read failures come through the catch instead.
                if (setupInfo != null)
                {
                    if (setupInfo.ConnectorServiceStatus
                        && setupInfo.ConnectorConfigurationStatus
                        && setupInfo.ManagementPacksStatus)
                    {
                        return true;
                    }
                    else
                    {
                        // Each failed status is logged separately so every missing setup step
                        // shows up, not just the first one.
                        if (!setupInfo.ConnectorServiceStatus)
                        {
                            Logger.Error("ConnetorService has not been installed properly.");
                        }

                        if (!setupInfo.ConnectorConfigurationStatus)
                        {
                            Logger.Error("ConnectorConfiguration has not been installed properly (OR) Backup xml Files has not been deleted.");
                        }

                        if (!setupInfo.ManagementPacksStatus)
                        {
                            Logger.Error("ManagementPacks has not been installed properly.");
                        }
                    }
                }
                else
                {
                    Logger.Error("Could not read Setup requirements to start Connector Service.");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error While reading Setup requirements: " + ex);
            }

            // Any failure or exception ends here, so the service does not start.
            return false;
        }
    }
}
