/*
 * Stops the connector's Windows service, waits for its process to exit, then runs the MP config
 * sync for the component types given on the command line. Main stores the arguments in a static
 * field and calls Start, which parses them into a list of types and calls initialize to load the
 * messages and the service and process names. Only when the stop succeeds does Start run
 * MPConfigSyncUpTool, and it shows its outcome in colour. Exceptions that escape Start are logged
 * by Main.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

using zenroTia.Common.Config;
using zenroTia.Common.Utilities;
using zenroTia.Integration.SCOM.Helpers;

namespace zenroTia.Integration.SCOM.Cmd
{
    class MPConfigSync
    {
        //variable decleration
        private static string[] userInputs;
        private string welcomeMsg = string.Empty;
        private string starLine = string.Empty;
        private string upgradeProcessMsg = string.Empty;
        #region Data Fields
        /// <summary>
        /// Empty until initialize runs; the stop step depends on both names.
        /// </summary>
        string connectorServiceName = string.Empty;
        string connectorProcessName = string.Empty;
        #endregion

        static void Main(string[] args)
        {
            try
            {
                MPConfigSync.userInputs = args;
                MPConfigSync mpConfigSync = new MPConfigSync();
                mpConfigSync.Start();
                Logger.Info("\nMP Config Sync Process Has Been Finished!.", true);
            }
            catch (Exception ex)
            {
                // Any exception not handled inside Start is logged here, so the tool ends without
                // an unhandled crash.
                Logger.Error("MP Config Sync- Main Error: " + ex, true);
            }
        }

        private void Start()
        {
            clearCmd();
            // Parsing does not depend on initialize; with no arguments this is an empty list, and
            // that list is passed unchanged to the sync tool.
            List<string> componentTypes = getCompTypesFromUserInputs();
            // Must come before the stop, because it sets the service and process names; on failure
            // the service is left untouched.
            if (!initialize())
            {
                Logger.Error("Initialization Failed.", true);
                return;
            }

            Logger.Info(welcomeMsg, true);
            Logger.Info(starLine, true);
            Console.WriteLine(upgradeProcessMsg);

            Logger.Info("Stopping zenroTia SCOM Connector Service...", true);

            if (this.stopEgSCOMConnectorService(this.connectorServiceName, this.connectorProcessName))
            {
                Thread.Sleep(new TimeSpan(0, 0, 2));
                Logger.Info("\neG SCOM Connector Service has been stopped successfully.", true);
                Logger.Info("\nStarting MP Config Sync Up Process...", true);
                // The sync runs only after a successful stop; the note about restarting the
                // service is shown only when the sync succeeds.
                if (new MPConfigSyncUpTool(componentTypes).startMPConfigSync())
                {
                    showSuccessMsg();
                    showNote();
                }
                else { showFailedMsg(); }     
            }
            else
            {
                Logger.Info("Could not Stop zenroTia SCOM Connector Service. Please Stop manually and try again!.", true);
            }
        }

        private bool initialize()
        {
            try
            {
                this.welcomeMsg = "\nWELCOME To zenroTia SCOM Connector - MP Config Sync Up Tool";
                this.starLine = "*****************************************************";
                this.upgradeProcessMsg = "\n-----------------------------------------------------------------\nMP Config Sync UP process might take several minutes to complete.\nPLEASE DO NOT INTERRUPT THIS PROCESS.\n-----------------------------------------------------------------\n";
                // If reading these settings throws, false is returned and Start stops before
                // touching the service.
                this.connectorServiceName = WindowsServiceConfiguration.ServiceName;
                this.connectorProcessName = WindowsServiceConfiguration.ServiceEXEName;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Initialize Error: " + ex);
                return false;
            }
        }

        /// <summary>
        /// using this to get component type from user inputs
        /// </summary>
        /// <returns>List<string></returns>
        private List<string> getCompTypesFromUserInputs()
        {
            // The set drops duplicates after trimming, so the arguments "A, B" and "B,,C" give A,
            // B and C; the match is case-sensitive.
            HashSet<string> componentTypes = new HashSet<string>();
            try
            {
                if (userInputs != null && userInputs.Length > 0)
                {
                    foreach (var item in userInputs)
                    {
                        string[] arr = item.Split(',');
                        foreach (string s in arr)
                        {
                            // Pieces from consecutive commas or holding only spaces are skipped.
                            if (!string.IsNullOrEmpty(s) && !string.IsNullOrWhiteSpace(s))
                            {
                                componentTypes.Add(s.Trim());
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Types collected before the exception are still returned.
                Console.WriteLine("Invalid Argument Specified.");
            }

            return new List<string>(componentTypes);
        }

        /// <summary>
        /// using this to Stop zenroTia SCOM Connector service If it's RUNNING
        /// </summary>
        /// <param name="serviceName">string</param>
        /// <param name="connectorProcessName">string</param>
        /// <returns>bool</returns>
        private bool stopEgSCOMConnectorService(string serviceName, string connectorProcessName)
        {
            ServiceController sc = null;
            try
            {
                int timeoutSeconds = 120;

                sc = new ServiceController(serviceName);
                // A stopped service counts as success without any waiting; one that is already
                // stopping is not stopped again, but is waited for like a running one.
                if (sc.Status != ServiceControllerStatus.Stopped)
                {
                    if (sc.Status != ServiceControllerStatus.StopPending)
                        sc.Stop();
                    // If the service is not stopped within the timeout, this throws, and the catch
                    // below turns that into false.
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(timeoutSeconds));
                    Thread.Sleep(new TimeSpan(0, 0, 2));
                    // The executable name is cut at its first dot, so "Connector.exe" becomes
                    // "Connector", the form GetProcessesByName expects.
                    Process[] localByName = Process.GetProcessesByName(connectorProcessName.Split('.')[0]);

                    foreach (Process p in localByName)
                    {
                        // Polls every five seconds until each matching process has exited; unlike
                        // the service wait above, this loop has no time limit.
                        while (!p.HasExited)
                        {
                            Thread.Sleep(new TimeSpan(0, 0, 5));
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure, such as an unknown service name, lack of rights or the timeout,
                // gives false, and Start then asks for a manual stop.
                return false;
            }
            finally
            {
                // The controller's handle is released however the method ends.
                if (sc != null)
                    sc.Dispose();
            }
        }

        /// <summary>
        /// Using this To Clear The CMD
        /// </summary>
        private static void clearCmd()
        {
            try
            {
                // Clear throws when output is redirected; ignoring that lets the tool run anyway.
                Console.Clear();
            }
            catch { }
        }

        /// <summary>
        /// using this to display note.
        /// </summary>
        private void showNote()
        {
            Console.WriteLine("\nNOTE:");
            Console.WriteLine("-----");
            Console.WriteLine("Start zenroTia SCOM Connector Service, After MP Config Sync Up Completion Of Other zenroTia Connectors If Installed In This SCOM Server.");
        }

        private void showSuccessMsg()
        {
            Console.ForegroundColor = ConsoleColor.Green;
            Logger.Info("\nSTATUS: Succeeded!!", true);
            // The colour is reset so that later console output uses the default colours again.
            Console.ResetColor();
        }

        private static void showFailedMsg()
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Logger.Info("\nSTATUS: Failed!!", true);
            Console.ResetColor();
        }
    }
}
