using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;

using zenroTia.Common.Config;

namespace zenroTia.Integration.SCOM.Connector
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        private EventLogInstaller myEventLogInstaller;

        public ProjectInstaller()
        {
            process = new ServiceProcessInstaller();
            // LocalSystem runs the service without needing a user name or password at install
            // time.
            process.Account = ServiceAccount.LocalSystem;

            service = new ServiceInstaller();
            service.StartType = ServiceStartMode.Automatic;

            // This has to match the ServiceName set in ConnectorServiceHost, or the installed
            // service and the running host would use different names.
            service.ServiceName = WindowsServiceConfiguration.ServiceName;
            service.DisplayName = WindowsServiceConfiguration.ServiceDisplayName;
            service.Description = WindowsServiceConfiguration.ServiceDescription;

            Installers.Add(process);
            Installers.Add(service);

            // Create an EventLogInstaller.
            myEventLogInstaller = new EventLogInstaller();

            // Set the source name of the event log.
            myEventLogInstaller.Source = WindowsServiceConfiguration.ConnectorEventSourceName;

            // Set the log that this source name will write entries to. (if it exists it will be added there otherwise a new one will be created)
            myEventLogInstaller.Log = WindowsServiceConfiguration.ConnectorEventLogName;

            // Add myEventLogInstaller to the Installers collection.
            Installers.Add(myEventLogInstaller);
        }
    }
}
