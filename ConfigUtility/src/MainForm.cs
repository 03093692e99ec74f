/*
 * Hosts the configuration window for the connector. It loads three settings files from the program
 * folder into the text boxes and writes edits back through their configuration classes. It also
 * runs the setup actions: importing or deleting management packs, creating or removing the
 * connector, installing or removing the Windows service, and tuning the HealthService registry
 * values. Each action button stores its own control Name in sendername and starts
 * backgroundFormLoader, whose DoWork marshals back to the UI thread and dispatches on that name,
 * so only one action runs at a time. Each action reports through message boxes when the
 * custom-setup box is checked and through the internal error strings otherwise. Each action
 * records its outcome in SetupInfo.dat, which UpdateReadOnlyStatus and SaveFormData read back
 * later.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using zenroTia.Integration.SCOM.Discovery;
using zenroTia.Integration.SCOM.Helpers;
using eG.Manager.Data;
using ConfigurationTool.Properties;
using zenroTia.Common.Config;
using Microsoft.Win32;
using zenroTia.Common;

namespace ConfigUtility
{
    /// <summary>
    /// This is the main UI form for the agent configuration.
    /// It has tabs for the SCOM server, eG manager, connector and setup settings.
    /// </summary>
    /// 
    internal partial class MainForm : Form
    {
        #region Variables

        private string Mp_path = string.Empty;

        /// <summary>
        /// Full path of ConnectorService.exe.config beside the running program, set once in
        /// InitializeForm. SaveFormData builds a fresh ConnectorConfiguration from this path on
        /// every Apply instead of reusing the object loaded at start-up.
        /// </summary>
        private string ConfigPath;
        /// <summary>
        /// Path of eGManager.config in the program folder. SaveFormData and EgTestConnection
        /// rebuild eGManagerConfiguration from it, so each run reads whatever the file currently
        /// holds.
        /// </summary>
        private string eGmanagerConfigPath;
        /// <summary>
        /// Path of SetupInfo.dat. UpdateSetupInfoStatus and UpdateReadOnlyStatus open a new
        /// SetupConfiguration from this path on every call, so the step flags travel through the
        /// file rather than through a long-lived object.
        /// </summary>
        private string setupConfigPath;
        /// <summary>
        /// Copied from connectorConfig at the start of CreateConnector, RemoveConnector and
        /// LoadSetupTab, so they hold whatever name the last Apply wrote.
        /// </summary>
        private string conectorName = string.Empty;
        private string conectorDisplayName = string.Empty;
        private string conectorDiscrption = string.Empty;

        /// <summary>
        /// Holds Apply's enabled state from before a background action, so that
        /// backgroundFormLoader_RunWorkerCompleted can restore it. It is static, so every MainForm
        /// instance shares it.
        /// </summary>
        private static bool btnApplyStatus=false;

        /// <summary>
        /// Name of the control whose click queued the current background action, for example
        /// "btnimport". It is passed as the worker argument and compared by string in
        /// backgroundFormLoader_DoWork, so it must match a control's Name exactly.
        /// </summary>
        private object sendername = null;

        /// <summary>
        /// Set true by MpUninstall (on success and when other connectors block deletion), by
        /// RemoveConnector on success and by ServiceUninstall on success. Nothing in this form
        /// resets it to false.
        /// </summary>
        internal bool autoUninstalltionStatus = false;

        /// <summary>
        /// Set true by MpInstall, CreateConnector, ServiceInstall and Optimization when their step
        /// succeeds or is already done. Nothing in this form resets it.
        /// </summary>
        internal bool autoInstalltionStatus = false;

        /// <summary>
        /// Set by CheckSCOMAgentParameters when any HealthService value is below its threshold.
        /// Optimization reads it in automatic mode to decide whether to write anything. It is never
        /// reset to false here.
        /// </summary>
        private static bool isScomAgentNotTunedYet = false;

        /// <summary>
        /// Read, together with isInstallError, only when the custom-setup box is cleared, to change
        /// the automatic setup label to report errors.
        /// </summary>
        internal static bool isUnInstallError = false;

        internal static bool isInstallError = false;

        /// <summary>
        /// This step flag and the others below are internal and static, so they can be set without
        /// a form instance. This form neither reads nor writes them.
        /// </summary>
        internal static bool isIntstallstepOneError = false;

        internal static bool isIntstallstepTwoError = false;

        internal static bool isIntstallstepThreeError = false;

        internal static bool isIntstallstepFourError = false;

        internal static bool isUnIntstallstepOneError = false;

        internal static bool isUnIntstallstepTwoError = false;

        internal static bool isUnIntstallstepThreeError = false;

        /// <summary>
        /// Backing field for Instance. The constructor does not assign it.
        /// </summary>
        private static MainForm _instance;

        /// <summary>
        /// Prefix of the connector name. SaveFormData appends the manager ID and user name to it,
        /// for example manager ID "M1" and user "DOM\ops" give
        /// "eG.Monitoring.Connector.M1.DOM/ops".
        /// </summary>
        private string conectorDefaultName = "eG.Monitoring.Connector";

        /// <summary>
        /// Replaced on every getConnectorServiceStatus call. StartService and StopService call that
        /// method first and then read Status from this object. ServiceInstall relies on an earlier
        /// call having created it.
        /// </summary>
        private ServiceController myService;
        /// <summary>
        /// Recreated by MpInstall, MpUninstall and LoadSetupTab before each use.
        /// </summary>
        private MPAdmin admin;
        /// <summary>
        /// Recreated by CreateConnector, RemoveConnector and LoadSetupTab. RemoveAllComponents
        /// receives the same instance from RemoveConnector.
        /// </summary>
        private SDKConnector eG_Connector;

        /// <summary>
        /// Loaded from ConfigPath in InitializeForm and replaced in SaveFormData. CreateConnector
        /// and RemoveConnector read ConnectorName and the other connector fields from whichever
        /// object is current.
        /// </summary>
        private ConnectorConfiguration connectorConfig;

        /// <summary>
        /// Loaded in InitializeForm and replaced by SaveFormData and EgTestConnection. MpUninstall
        /// and RemoveAllComponents use their own local instances built with the parameterless
        /// constructor instead.
        /// </summary>
        private eGManagerConfiguration managerConfig;

        /// <summary>
        /// Loaded in InitializeForm and reloaded by SaveFormData to read
        /// ConnectorConfigurationStatus. Status writes go through new local instances in
        /// UpdateSetupInfoStatus.
        /// </summary>
        private SetupConfiguration setupConfig;

        private XmlDocument configxml = new XmlDocument();

        /// <summary>
        /// Both forms are replaced with new instances on each automatic install or uninstall click
        /// before being shown.
        /// </summary>
        private Uninstall formUninstal = new Uninstall();
        private Install formInstall = new Install();

        // Enhanced Errors Collections 

        internal string installConnectorError = "";

        /// <summary>
        /// Set by CreateConnector only when the custom-setup box is unchecked, in place of a
        /// message box. It keeps the last failure text and is not cleared here.
        /// </summary>
        internal string CreateConnectorConfigError = "";

        /// <summary>
        /// Set by MpInstall in automatic mode, either with the name of the first pack that failed
        /// or with the SDK connection error.
        /// </summary>
        internal string importMPError = "";

        /// <summary>
        /// Set by Optimization. The "SDK Service Connection Error." text is stored even in custom
        /// mode, when the management group name cannot be read.
        /// </summary>
        internal string agentOptimizeError = "";

        /// <summary>
        /// Set by ServiceUninstall in automatic mode when the installer or a later step throws.
        /// </summary>
        internal string uninstallError = "";

        /// <summary>
        /// Set by RemoveConnector in automatic mode, for a connection, deletion, removal or
        /// leftover-file failure.
        /// </summary>
        internal string removeConnectorConfigError = "";

        /// <summary>
        /// Set by MpUninstall in automatic mode. For a failed deletion it lists the failing pack
        /// names joined by " , ".
        /// </summary>
        internal string deletMPError = "";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for Mainform
        /// </summary>
        internal MainForm()
        {
            // Must run first, because InitializeForm and the status updates below set properties
            // on the controls it creates.
            InitializeComponent();
            Icon = Resources.FormImage;
            // Handles its own exceptions, so a missing or unreadable config file shows a message
            // but does not stop the rest of the constructor.
            InitializeForm();
            try
            {
                //Load the read only status of controls
                 UpdateReadOnlyStatus();
                //Update Connector Service Status
                 UpdateConnectorServiceStatus();
                //Timer to check the connector service status continuosly
                Timer timer = new Timer() { Interval = 30000, Enabled = true };
                // With System.Windows.Forms imported and no other timer namespace, this is the
                // Windows Forms timer, so Tick runs on the UI thread and may touch controls. An
                // Interval of 30000 ms refreshes the service status every 30 seconds for as long
                // as the form exists.
                timer.Tick += new EventHandler(UpdateConnectorServiceStatusEvent);
            }
            catch (Exception ex)
            {
                // Only UpdateReadOnlyStatus, UpdateConnectorServiceStatus or the timer setup can
                // reach this handler. getConnectorServiceStatus catches its own errors and shows a
                // separate message.
                MessageBox.Show("Error in loading configuration settings." + ex.Message);
            }

            StartPosition = FormStartPosition.CenterScreen;
            // Together with the FixedSingle border set in InitializeComponent, this keeps the
            // window at its designed size.
            MaximizeBox = false;
        }
        #endregion

        #region Instance
        /// <summary>
        /// Getter and setter for Mainform instance
        /// </summary>
        internal static MainForm Instance
        {
            // Creates the form lazily on first read and returns the same object afterwards. A form
            // built directly with new MainForm() is not returned here unless it is assigned
            // through the setter.
            get
            {
                if (_instance == null)
                {
                    _instance = new MainForm();
                }

                return _instance;
            }
            set
            {
                // Assigning null makes the next get build a fresh form.
                _instance = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes this form.
        /// </summary>
        private void InitializeForm()
        {
            try
            {
                // Setting a PasswordChar masks both password boxes. Text still returns the real
                // characters, which is what is saved and sent to the servers.
                txtscompassword.PasswordChar = '*';
                txtegpassword.PasswordChar = '*';

                //Initializing the progress status labels
                labProcesStatus.Text = "";
                // The status labels start blank. UpdateConnectorServiceStatus, LoadSetupTab and
                // the setup actions fill them in later.
                labconectorservicestatus.Text = "";
                labconnectorstatus.Text = "";
                labMPstatus.Text = "";
                labservicestatus.Text = "";
                StartPosition = FormStartPosition.CenterScreen;
                //Loading Configuration Files
                ConfigPath = System.IO.Path.Combine(Application.StartupPath, "ConnectorService.exe.config");
                // All three files are resolved against Application.StartupPath, the folder of the
                // running executable, not the current directory. A failure in any constructor
                // jumps to the catch and leaves the later boxes empty.
                connectorConfig = new ConnectorConfiguration(ConfigPath);

                eGmanagerConfigPath = System.IO.Path.Combine(Application.StartupPath, "eGManager.config");
                managerConfig = new eGManagerConfiguration(eGmanagerConfigPath);

                setupConfigPath = System.IO.Path.Combine(Application.StartupPath, "SetupInfo.dat");
                setupConfig = new SetupConfiguration(setupConfigPath);

                // Populating Connector Confiduration File Data
                txtrmserverip.Text = connectorConfig.ManagementServer;
                // Assigning Text raises TextChanged, whose handlers enable Apply and the test
                // buttons. That is why Apply is switched off again after all boxes are filled;
                // otherwise the form would open showing unsaved changes.
                txtscomusername.Text = connectorConfig.SdkUserName;
                txtscompassword.Text = connectorConfig.SdkPassword;

                //Populating eGManager Configuration File Data
                txtManagerID.Text = managerConfig.eGManagerID;
                // The manager ID, URL, user and password are copied as stored. Any
                // backslash-to-slash change that SaveFormData made earlier shows up here.
                txtegmanagerurl.Text = managerConfig.eGManagerURL;
                txtegusername.Text = managerConfig.eGUser;
                txtegpassword.Text = managerConfig.eGPassword;

                //Disabling apply button
                btnapply.Enabled = false;

                //Disabling setup tabs
                gboxMP.Enabled = false;
                // The four custom-setup groups stay disabled until the custom-setup box is
                // checked. cboxcustomsetup_CheckedChanged switches them together.
                gboxcon_config.Enabled = false;
                gboxcon_service_setup.Enabled = false;
                gboxscom_agent.Enabled = false;

                //Modifying text for versions other than 2007 R2
                if (connectorConfig.SCOMVersion.ToUpper() != "2007R2")
                {
                    // Any SCOMVersion other than "2007R2", in any letter case, for example "2012",
                    // relabels the server field. A null SCOMVersion makes ToUpper throw, which the
                    // catch below reports.
                    labRMServer.Text = "         Management Server";
                }
            }
            catch (Exception ex)
            {
                // A single message covers every failure in this method, so the user sees the
                // exception text but not which file caused it.
                MessageBox.Show("Error Loading Config Tool:" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Timer callback. It forwards to UpdateConnectorServiceStatus so the same label and button
        /// logic runs on load and every 30 seconds.
        /// </summary>
        private void UpdateConnectorServiceStatusEvent(object sender, EventArgs e)
        {
            UpdateConnectorServiceStatus();
        }

        /// <summary>
        /// Retrieving connector service status
        /// </summary>
        private string getConnectorServiceStatus()
        {  
            // Sentinel returned when the service is absent or the lookup fails.
            // UpdateConnectorServiceStatus and LoadSetupTab compare against this exact text.
            string status="Service Not Installed";
            try
            {
                // A new controller on each call, so myService always reflects the latest query. No
                // machine name is given, so it targets the local computer.
                myService = new ServiceController();
                myService.ServiceName = WindowsServiceConfiguration.ServiceName;

                bool isServiceInstalled = false;
                // Scans the installed services first, because ServiceController.Status throws
                // InvalidOperationException for a service that does not exist.
                foreach (ServiceController svc in ServiceController.GetServices())
                {
                    if (svc.ServiceName.Equals(myService.ServiceName))
                    {
                        isServiceInstalled = true;
                        break;
                    }                                  
                }

                if(isServiceInstalled)
                    {
                        // ToString yields the enum member name, for example "Running", "Stopped"
                        // or "StartPending". Callers compare against these exact spellings.
                        status = myService.Status.ToString();
                    }             
                
            }
            catch (Exception ex)
            {
                // After an error, whatever status held at that point is still returned, usually
                // the "Service Not Installed" sentinel.
                MessageBox.Show("Failed to retrieve Connector service status." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return status;
        }

        //Function to update the status label of Connector service
        internal void UpdateConnectorServiceStatus()
        {
            // Maps the status text onto labels and buttons. For a pending state such as
            // "StartPending", neither inner branch matches, so the start/stop buttons and the
            // label keep their previous values while the install buttons still switch to the
            // installed state.
            string connectorServiceStatus = getConnectorServiceStatus();
            if (!connectorServiceStatus.Equals("Service Not Installed"))
            {
                if (connectorServiceStatus.Equals("Running"))
                {
                    labconectorservicestatus.Text = "Started";
                    btnStart.Enabled = false;
                    btnstop.Enabled = true;
                }
                else if (connectorServiceStatus.Equals("Stopped"))
                {
                    labconectorservicestatus.Text = "Stopped";
                    btnStart.Enabled = true;
                    btnstop.Enabled = false;
                }
                // Whatever the run state, an installed service disables both install buttons and
                // enables both uninstall buttons. The opposite happens in the else branch.
                btninstall.Enabled = false;
                btnuninsall.Enabled = true;
                btnatumaticinstall.Enabled = false;
                btnautmaticuninstall.Enabled = true;
                labautomaticsetup_status.Text = "Already installed";
            }
            else
            {
                btnStart.Enabled = false;
                btnstop.Enabled = false;
                labconectorservicestatus.Text = "Not installed yet";
                btninstall.Enabled = true;
                btnuninsall.Enabled = false;
                btnatumaticinstall.Enabled = true;
                btnautmaticuninstall.Enabled = false;
                labautomaticsetup_status.Text = "Not installed yet";
            }
        }

        /// <summary>
        /// Saving the details from tab to configurations file
        /// </summary>
        private void SaveFormData()
        {
            try
            {
                // Runs on the UI thread through the worker, so this text may not paint before the
                // validation and server calls below finish.
                labProcesStatus.Text = "Applying...";
                // All seven boxes must be non-empty. If any is blank, only the warning in the else
                // branch runs and no configuration object is touched.
                if (txtrmserverip.Text != string.Empty && txtscomusername.Text != string.Empty && txtscompassword.Text != string.Empty && txtManagerID.Text != string.Empty && txtegmanagerurl.Text != string.Empty && txtegusername.Text != string.Empty && txtegpassword.Text != string.Empty)
                {
                    string rmserverip = txtrmserverip.Text;
                    string scomusername = txtscomusername.Text;
                    string scompassword = txtscompassword.Text;
                    string managerid = txtManagerID.Text;
                    string egmanagerurl = txtegmanagerurl.Text;
                    string egusername = txtegusername.Text;
                    string egpassword = txtegpassword.Text;

                    //Saving Connector configuration file data

                    connectorConfig =new ConnectorConfiguration(ConfigPath);

                    // These three values go onto a ConnectorConfiguration freshly read from
                    // ConfigPath, without any format check on the server name or credentials.
                    connectorConfig.ManagementServer = rmserverip;
                    connectorConfig.SdkUserName = scomusername;
                    connectorConfig.SdkPassword = scompassword;

                    // Reloaded so that the uniqueness check below sees the current
                    // ConnectorConfigurationStatus on disk, not the value from start-up.
                    setupConfig = new SetupConfiguration(setupConfigPath);
                    //Getting connector config status
                    bool connectorconfigstatus = setupConfig.ConnectorConfigurationStatus;

                    managerConfig = new eGManagerConfiguration(eGmanagerConfigPath);

                    // The URL is assigned only when it differs from the stored value.
                    if (managerConfig.eGManagerURL != egmanagerurl)
                    {
                        managerConfig.eGManagerURL = egmanagerurl;
                    }

                    //Saving eGManager.config file data
                    bool isManagerIDSave = false;

                    // Letters, digits and underscore only. For example, "Mgr_01" passes and
                    // "Mgr-01" fails. The star would also accept an empty string, but the
                    // emptiness check above already rules that out.
                    Regex regex = new Regex(@"^[a-zA-Z0-9_]*$"); // Alphabets Numeric and underscore Only.

                    if (regex.IsMatch(managerid))
                    {
                        // The manager ID is checked against the server only while no connector
                        // configuration has been created. Once SetupInfo.dat marks one as created,
                        // the ID is accepted without contacting the server.
                        if (!connectorconfigstatus)
                        {
                            // Throughout this form, an empty string from Connect means success,
                            // and any other text is the error shown to the user.
                            string sdkstatus = SDKService.Instance.Connect(rmserverip, scomusername, scompassword);
                            if (sdkstatus.Equals(string.Empty))
                            {
                                // The ID is stored only when no existing connector uses it.
                                // Otherwise the box is cleared and isManagerIDSave stays false.
                                if (!new SDKConnector().iseGManagerIDExists(managerid))
                                {
                                    managerConfig.eGManagerID = managerid;
                                    isManagerIDSave = true;
                                }
                                else
                                {
                                    MessageBox.Show("This Manager Unique ID already exists in Management Server. So please try with new Manager Unique ID.",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                    // ResetText empties the box and raises TextChanged, which
                                    // enables Apply again so the user can retry.
                                    txtManagerID.ResetText();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Could not connect to SCOM SDK service." + sdkstatus, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // When the connector configuration already exists, the ID is written
                            // without the server lookup.
                            managerConfig.eGManagerID = managerid;
                            isManagerIDSave = true;
                        }
                    }
                    else
                    {
                        // The rejected ID stays in the local managerid, which is still used to
                        // build the connector name below.
                        MessageBox.Show("Invalid characters in Manager ID. Only letters, digits and underscore (_) characters are allowed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtManagerID.ResetText();
                    }

                    //Saving eGmanager user name
                    bool isegusernameSaved = false;

                    // Letters, digits, period, underscore, at sign, forward slash and backslash
                    // are allowed. For example, "ops.user@corp" and "DOM\ops" pass, while "ops
                    // user" fails because of the space.
                    Regex userNameValidator = new Regex(@"^[a-zA-Z0-9._@/\\]*$");//Valid User Name 

                    if (userNameValidator.IsMatch(egusername))
                    {
                        // Backslashes become forward slashes before storing, for example "DOM\ops"
                        // becomes "DOM/ops". EgTestConnection applies the same change, so the
                        // tested name and the saved name match.
                        egusername = egusername.Replace('\\', '/');
                        managerConfig.eGUser = egusername;
                        isegusernameSaved = true;
                    }
                    else
                    {
                        MessageBox.Show("Invalid characters in eG User Name. Only underscore (_), at (@) and period (.) special characters are allowed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtegusername.ResetText();
                        isegusernameSaved = false;
                    }

                    //Saving egmanager password
                    managerConfig.eGPassword = egpassword;

                    //Saving connector config file with new connectorname
                    if (!connectorConfig.ConnectorName.Equals(conectorDefaultName + "." + managerid + "." + egusername))
                    {
                        // Rebuilds the connector name as prefix.managerID.user from the local
                        // values as they stand here, for example
                        // "eG.Monitoring.Connector.M1.DOM/ops". The name is rewritten only when it
                        // differs from the stored one.
                        connectorConfig = new ConnectorConfiguration(ConfigPath);
                        connectorConfig.ConnectorName = conectorDefaultName + "." + managerid + "." + egusername;
                    }
                    

                    // Apply turns off only when both the manager ID and the user name were
                    // accepted. After a rejection it keeps its current state.
                    if (isManagerIDSave && isegusernameSaved)
                    {
                        btnapply.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show("Please fill in all the details, and try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // With Apply off, the settings count as saved, so the setup tab is opened for use.
                if (!btnapply.Enabled)
                {
                    tabsetup.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the configuration classes or the SDK calls lands here, and
                // the fields already assigned keep their new values.
                MessageBox.Show("Error in saving configuration data." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region BackgroundWorker 

        //Setting the background worker according to the sender name

        private void btnapply_Click(object sender, EventArgs e)
        {
            // The pattern shared by every action button: record the Name, then start the worker
            // only if it is idle. A click while another action runs is dropped without notice.
            sendername = btnapply.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Form.ActiveForm is the application's currently focused form, which is not
            // necessarily this instance.
            ActiveForm.Close();
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            // OK saves directly on the UI thread, without the worker, and only when there are
            // unsaved edits. The window then closes whether or not the save was accepted.
            if (btnapply.Enabled)
            {
                SaveFormData();
            }
            ActiveForm.Close();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Dispatched by backgroundFormLoader_DoWork to StartService.
            sendername = btnStart.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to start the connector service
        private void StartService()
        {
            try
            {
                labconectorservicestatus.Text = "";
                labProcesStatus.Text = "Starting...";
                // Called for its side effect of refreshing myService; the returned text is
                // ignored. If the service is missing, myService still names it and reading Status
                // throws into the catch.
                getConnectorServiceStatus();

                // Starting is skipped when the service is already starting or running, but the
                // labels below still show "Started".
                if ((myService.Status != System.ServiceProcess.ServiceControllerStatus.StartPending) && (myService.Status != System.ServiceProcess.ServiceControllerStatus.Running))
                {
                    myService.Start();
                    // After Start, the code pauses 5 seconds. If the status then reads
                    // StartPending, it waits up to 60 seconds more. WaitForStatus throws a
                    // TimeoutException on expiry, which the catch reports.
                    System.Threading.Thread.Sleep(new TimeSpan(0, 0, 5));
                    if (myService.Status == System.ServiceProcess.ServiceControllerStatus.StartPending)
                    {
                        myService.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                    }
                }
                // Reached only when no exception occurred, so the label reflects a successful
                // request or an already-running service.
                labconectorservicestatus.Text = "Started";
                btnStart.Enabled = false;
                btnstop.Enabled = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Connector service could not be started." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnstop_Click(object sender, EventArgs e)
        {
            // Dispatched by backgroundFormLoader_DoWork to StopService.
            sendername = btnstop.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to stop the connector service
        private void StopService()
        {
            try
            {
                labconectorservicestatus.Text = "";
                labProcesStatus.Text = "Stopping...";
                // Refreshes myService, as in StartService, before its Status is read.
                getConnectorServiceStatus();
                
                // Stop is skipped if the service is already stopping or stopped. Otherwise the
                // code waits up to 60 seconds for Stopped.
                if ((myService.Status != System.ServiceProcess.ServiceControllerStatus.StopPending) && (myService.Status != System.ServiceProcess.ServiceControllerStatus.Stopped))
                {
                    myService.Stop();
                    myService.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                }

                // The labels flip to the stopped state once Stop returns without an exception.
                // MpUninstall and RemoveConnector rely on this when they stop the service first.
                labconectorservicestatus.Text = "Stopped";
                btnstop.Enabled = false;
                btnStart.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Connector service could not be stopped." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnscomtestconnection_Click(object sender, EventArgs e)
        {
            // Dispatched to ScomTestConnection, which uses the unsaved text box values rather than
            // the stored configuration.
            sendername = btnscomtestconnection.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to test connection of SCOM SDK Service
        private void ScomTestConnection()
        {
            // All three server fields must be filled before connecting. If any is blank, the
            // method returns after the warning.
            if (String.IsNullOrEmpty(txtrmserverip.Text) 
                || String.IsNullOrEmpty(txtscomusername.Text) 
                || String.IsNullOrEmpty(txtscompassword.Text))
            {
                MessageBox.Show("Please fill in all the details, and try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Disabled while the synchronous connect runs and re-enabled after the result message.
            btnscomtestconnection.Enabled = false;
            SDKService sdkService = SDKService.Instance;
            labProcesStatus.Text = "Connecting.....";
            // Refresh paints the label immediately, because the UI thread is busy inside Connect
            // and would not repaint until it returns.
            labProcesStatus.Refresh();
            // The singleton SDKService is reconnected with the typed values. Later actions
            // reconnect again with the text box contents, so a successful test leaves the service
            // connected with these values.
            String status = sdkService.Connect(txtrmserverip.Text, txtscomusername.Text, txtscompassword.Text);
            labProcesStatus.Text = "";
            labProcesStatus.Refresh();
            // An empty status means success. Any other text is appended to the failure message.
            if (status.Equals(String.Empty))
            {
                MessageBox.Show("Test Connection Succeeded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Test Connection Failed." + status, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btnscomtestconnection.Enabled = true;
        }

        private void btneGTestConnection_Click(object sender, EventArgs e)
        {
            // Dispatched to EgTestConnection.
            sendername = btneGTestConnection.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to test the connection of eG 
        private void EgTestConnection()
        {
            try
            {
                // The manager ID is not needed for the test, so only URL, user and password are
                // checked.
                if (String.IsNullOrEmpty(txtegmanagerurl.Text) || String.IsNullOrEmpty(txtegusername.Text) || String.IsNullOrEmpty(txtegpassword.Text))
                {
                    MessageBox.Show("Please fill in all the details, and try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                btneGTestConnection.Enabled = false;
                labProcesStatus.Text = "Connecting...";
                labProcesStatus.Refresh();
                // The file is reloaded to get the manager version and exclude-version settings,
                // which are not on the form.
                managerConfig = new eGManagerConfiguration(eGmanagerConfigPath);
                string egmanagerVersion = managerConfig.eGmanagerVersion;
                // Uses the same backslash-to-slash conversion as SaveFormData, for example
                // "DOM\ops" becomes "DOM/ops".
                string eGUserID = txtegusername.Text.Replace('\\', '/');

                // A static setting on XmlDataSource, assigned before the data source is
                // constructed.
                XmlDataSource.ManagerExcludeVersion = managerConfig.eGmanagerExcludeVersion;

                XmlDataSource egDataSource = new XmlDataSource(txtegmanagerurl.Text, eGUserID, txtegpassword.Text, egmanagerVersion);
                // An empty string means the login succeeded. Otherwise the text is the reason
                // shown, followed by a period.
                string authenticate = egDataSource.AuthenticateUserLogin();
                if (authenticate.Equals(String.Empty))
                {
                    labProcesStatus.Text = "";
                    labProcesStatus.Refresh();
                    MessageBox.Show("Test Connection Succeeded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    labProcesStatus.Text = "";
                    labProcesStatus.Refresh();
                    MessageBox.Show("Test Connection Failed. " + authenticate + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btneGTestConnection.Enabled = true;
            }
            catch (Exception ex)
            {
                labProcesStatus.Text = "";
                labProcesStatus.Refresh();
                // The exception text is not shown. The test button is re-enabled on this path too.
                MessageBox.Show("Test Connection Failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btneGTestConnection.Enabled = true;
            }
        }

        private void btnimport_Click(object sender, EventArgs e)
        {
            // Dispatched to MpInstall.
            sendername = btnimport.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to import management packs
        internal void MpInstall()
        {
            // The tabs are disabled while importing and re-enabled at the end on every path that
            // does not throw out of the method.
            tabscom.Enabled = false;
            try
            {
                labProcesStatus.Text = "Importing eG Management Packs...";
                labProcesStatus.Refresh();
                btnimport.Enabled = false;
                SDKService sdkService = SDKService.Instance;

                // A failed connect is handled further down. MPAdmin is still created and its store
                // location set before that check.
                String sdkStatus = sdkService.Connect(txtrmserverip.Text, txtscomusername.Text, txtscompassword.Text);

                admin = new MPAdmin();

                // Points MPAdmin at the ManagementPacks folder that ServiceInstall unpacks.
                admin.setMPStoreLocation(Application.StartupPath + "\\ManagementPacks");

                string installMPError = string.Empty;
                string status = string.Empty;

                if (sdkStatus.Equals(string.Empty))
                {
                    Dictionary<string, string> MPlist = new Dictionary<string, string>();

                    // Three packs, added in the order Base, Image, ConsoleTasks. MpUninstall
                    // removes the same three in reverse order.
                    MPlist.Add(Application.StartupPath + @"\ManagementPacks\Libraries\eG.Monitoring.Base.mp", "eG.Monitoring.Base");
                    MPlist.Add(Application.StartupPath + @"\ManagementPacks\Libraries\eG.Monitoring.Image.mp", "eG.Monitoring.Image");
                    MPlist.Add(Application.StartupPath + @"\ManagementPacks\eG.Monitoring.ConsoleTasks.xml", "eG.Monitoring.ConsoleTasks");

                    foreach (KeyValuePair<string, string> pair in MPlist)
                    {
                        string MPPath = pair.Key.Trim();
                        string MPName = pair.Value.Trim();

                        // InstallMP returns an empty string on success, "MP Already Exist" when
                        // the pack is present, or other text describing a failure.
                        status = admin.InstallMP(MPPath, MPName);
                        // On "ServerDisconnected", it tries Reconnect, falls back to a
                        // parameterless Connect if that fails, and repeats the import once.
                        if (!string.IsNullOrEmpty(status) && status.Equals("ServerDisconnected"))
                        {
                            if (!sdkService.Reconnect())
                            { 
                                sdkService.Connect();
                            }

                            status = admin.InstallMP(MPPath, MPName);
                        }

                        // The first result that is neither success nor "MP Already Exist" stops
                        // the loop. installMPError keeps that pack's name for the message.
                        if (!string.IsNullOrEmpty(status) && !status.Equals("MP Already Exist") )
                        {
                            installMPError = MPName;
                            break;
                        }
                         // A 3-second pause before the next pack is imported.
                         System.Threading.Thread.Sleep(new TimeSpan(0, 0, 3));
                    }

                    // The outcome is decided by the last pack's status alone. For example, if Base
                    // returns "MP Already Exist" and Image and ConsoleTasks return empty, this
                    // success branch runs. If ConsoleTasks returns "MP Already Exist", the
                    // already-exist branch runs even if Base was newly imported.
                    if (String.IsNullOrEmpty(status))
                    {
                        UpdateSetupInfoStatus("ManagementPacks", true);

                        labProcesStatus.Text = "";
                        // Only custom mode shows the success box, re-enables the tabs early and
                        // refreshes the read-only state. Both modes update the buttons and the
                        // status flag.
                        if (cboxcustomsetup.Checked)
                        {
                            MessageBox.Show("Management Packs have been imported successfully into the SCOM server.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabscom.Enabled = true;
                            UpdateReadOnlyStatus();
                        }
                        labMPstatus.Text = "Already imported.";
                        btnimport.Enabled = false;
                        btndelete.Enabled = true;
                        autoInstalltionStatus = true;
                    }
                    else if (status.Equals("MP Already Exist"))
                    {
                        UpdateSetupInfoStatus("ManagementPacks", true);

                        labProcesStatus.Text = "";
                        btnimport.Enabled = false;
                        btndelete.Enabled = true;
                        autoInstalltionStatus = true;
                        // Shown in both modes. sdkStatus is empty on this path, so nothing is
                        // appended.
                        MessageBox.Show("Management Packs are already exist in the SCOM server." + sdkStatus, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    else if (cboxcustomsetup.Checked)
                    {
                        MessageBox.Show(installMPError + " Management Pack could not be imported into the SCOM server. " + status, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // In automatic mode, the failing pack name and the status text are stored
                        // for the caller instead of being shown.
                        importMPError = installMPError + " Management Pack could not be imported into the SCOM server. " + status;
                    }

                }
                else
                {
                    labProcesStatus.Text = "";
                    if (cboxcustomsetup.Checked)
                    {
                        MessageBox.Show("Could not connect to SCOM SDK service. " + sdkStatus, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The SDK connection text is kept for automatic mode. In custom mode it is
                        // shown directly.
                        importMPError = "Could not connect to SCOM SDK service. " + sdkStatus;
                    }

                }
            }
            catch (Exception ex)
            {
                if (cboxcustomsetup.Checked)
                {
                    MessageBox.Show("Management Packs could not be imported into the SCOM server. " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    importMPError = "Management Packs could not be imported into the SCOM server. " + ex.Message;
                }
            }
            // Runs after both success and caught failures, clearing the label and restoring the
            // tabs.
            labProcesStatus.Text = "";
            tabscom.Enabled = true;
        }

        private void btndelete_Click(object sender, EventArgs e)
        {
            // Dispatched to MpUninstall.
            sendername = btndelete.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to uninstall the management packs
        internal void MpUninstall()
        {
            tabscom.Enabled = false;

            DialogResult resMP;
            // Only custom mode asks for confirmation. Automatic mode proceeds as if Yes was
            // chosen.
            if (cboxcustomsetup.Checked)
            {
                resMP = MessageBox.Show("eG Management Packs are going to be deleted from the SCOM server. Are you sure you want to proceed?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            else
            {
                resMP = DialogResult.Yes;
            }

            if (DialogResult.Yes == resMP)
            {
                try
                {
                    labProcesStatus.Text = "Deleting eG Management Packs...";
                    labProcesStatus.Refresh();
                    btndelete.Enabled = false;
                    SDKService sdkService = SDKService.Instance;
                    String sdkStatus = sdkService.Connect(txtrmserverip.Text, txtscomusername.Text, txtscompassword.Text);

                    admin = new MPAdmin();

                    if (sdkStatus.Equals(string.Empty))
                    {
                        // The connector service is stopped first if it is running, followed by a
                        // 5-second pause, before any pack is deleted.
                        if (getConnectorServiceStatus().Equals("Running"))
                        {
                            labProcesStatus.Text = "Stopping Connector Service...";
                            labProcesStatus.Refresh();

                            StopService();
                            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 5));
                        }
                        labProcesStatus.Text = "Deleting eG Management Packs...";
                        labProcesStatus.Refresh();

                        string status = string.Empty;

                        // If any other connector is configured, nothing is deleted and status
                        // becomes "MP Exist". That selects the warning branch below, which also
                        // keeps ManagementPacks marked as installed.
                        bool IsAnyConnector = new SDKConnector().isAnyConnectorsAvailable(connectorConfig.ConnectorName);

                        List<string> unInstallMPsName = new List<string>();

                        // A local instance built with the parameterless constructor. It hides the
                        // field of the same name, and the clearing done after deletion is applied
                        // to it.
                        eGManagerConfiguration managerConfig = new eGManagerConfiguration();

                        if (IsAnyConnector)
                        {
                            status = "MP Exist";
                        }
                        else
                        {
                            // The customizations pack is removed first. If it fails, none of the
                            // other packs are touched.
                            status = admin.UninstallMP("eG.Monitoring.Customizations");
                            // Same one-time reconnect-and-retry on "ServerDisconnected" as in
                            // MpInstall. It is repeated for every removal below.
                            if (!string.IsNullOrEmpty(status) && status.Equals("ServerDisconnected"))
                            {
                                if (!sdkService.Reconnect())
                                {
                                    sdkService.Connect();
                                }

                                status = admin.UninstallMP("eG.Monitoring.Customizations");
                            }

                            if (!string.IsNullOrEmpty(status))
                            {
                                unInstallMPsName.Add("eG.Monitoring.Customizations");
                            }
                            else
                            {
                                if (String.IsNullOrEmpty(status))
                                {
                                    // The installed pack names are read once and used by both
                                    // passes below.
                                    List<string> installedMP = admin.GetInstalledManagementPackNames();

                                    foreach (string MPName in installedMP)
                                    {
                                        // First pass: packs whose names end in ".Customization",
                                        // excluding the four fixed eG packs. The first failure
                                        // records the name and stops the pass. A 3-second pause
                                        // follows each removal.
                                        if (!MPName.Equals("eG.Monitoring.Base") &&
                                            !MPName.Equals("eG.Monitoring.ConsoleTasks") &&
                                            !MPName.Equals("eG.Monitoring.Image") &&
                                            !MPName.Equals("eG.Monitoring.Customizations") &&
                                            MPName.EndsWith(".Customization"))
                                        {
                                            status = admin.UninstallMP(MPName);

                                            if (!string.IsNullOrEmpty(status) && status.Equals("ServerDisconnected"))
                                            {
                                                if (!sdkService.Reconnect())
                                                {
                                                    sdkService.Connect();
                                                }
                                                status = admin.UninstallMP(MPName);
                                            }
                                            if (!string.IsNullOrEmpty(status))
                                            {
                                                unInstallMPsName.Add(MPName);
                                                break;
                                            }
                                            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 3));
                                        }
                                    }
                                    if (String.IsNullOrEmpty(status))
                                    {
                                        // Second pass, run only if the first fully succeeded:
                                        // every listed pack not among the four fixed names. It has
                                        // the same stop-on-first-failure rule.
                                        foreach (string MPName in installedMP)
                                        {
                                            if (!MPName.Equals("eG.Monitoring.Base") &&
                                                !MPName.Equals("eG.Monitoring.ConsoleTasks") &&
                                                !MPName.Equals("eG.Monitoring.Image") &&
                                                !MPName.Equals("eG.Monitoring.Customizations"))
                                            {
                                                status = admin.UninstallMP(MPName);

                                                if (!string.IsNullOrEmpty(status) && status.Equals("ServerDisconnected"))
                                                {
                                                    if (!sdkService.Reconnect())
                                                    {
                                                        sdkService.Connect();
                                                    }
                                                    status = admin.UninstallMP(MPName);
                                                }
                                                if (!string.IsNullOrEmpty(status))
                                                {
                                                    unInstallMPsName.Add(MPName);
                                                    break;
                                                }

                                                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 3));
                                            }
                                        }
                                    }
                                }
                                if (String.IsNullOrEmpty(status))
                                {
                                    List<string> MPsToBeRemoved = new List<string>();

                                    // The three base packs go last, in the reverse of MpInstall's
                                    // import order: ConsoleTasks, Image, Base.
                                    MPsToBeRemoved.Add("eG.Monitoring.ConsoleTasks");
                                    MPsToBeRemoved.Add("eG.Monitoring.Image");
                                    MPsToBeRemoved.Add("eG.Monitoring.Base");

                                    foreach (string MPName in MPsToBeRemoved)
                                    {
                                        string MPNameToBeRemoved = MPName.Trim();
                                        
                                        status = admin.UninstallMP(MPNameToBeRemoved);
                                        if (!string.IsNullOrEmpty(status) && status.Equals("ServerDisconnected"))
                                        {
                                            if (!sdkService.Reconnect())
                                            {
                                                sdkService.Connect();
                                            }
                                            status = admin.UninstallMP(MPNameToBeRemoved);
                                        }
                                        if (!string.IsNullOrEmpty(status))
                                        {
                                            unInstallMPsName.Add(MPNameToBeRemoved);
                                            break;
                                        }
                                        System.Threading.Thread.Sleep(new TimeSpan(0, 0, 3));
                                    }
                                }
                            }
                        }

                        // An empty status at this point means every attempted removal succeeded.
                        // SetupInfo.dat then marks the packs as not installed.
                        if (String.IsNullOrEmpty(status))
                        {
                            UpdateSetupInfoStatus("ManagementPacks", false);
                            labProcesStatus.Text = "";
                            if (cboxcustomsetup.Checked)
                            {
                                MessageBox.Show("eG Management Packs have been deleted successfully.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                tabscom.Enabled = true;
                                UpdateReadOnlyStatus();
                            }
                            btnimport.Enabled = true;
                            labMPstatus.Text = "Not imported yet";
                            autoUninstalltionStatus = true;
                            // Clears the secondary manager URLs and the component-type prefix on
                            // the local configuration object created above.
                            managerConfig.eGSecondaryManagerURL = "";
                            managerConfig.ComponentTypeMPStartName = "";
                        }
                        else if (status.Equals("MP Exist"))
                        {
                            // Blocked by other connectors, so the packs stay marked as installed
                            // and Delete stays available.
                            UpdateSetupInfoStatus("ManagementPacks", true);
                            labProcesStatus.Text = "";
                            MessageBox.Show("There are other eG connectors configured in the SCOM server. They may be still using eG management packs. Please uninstall the other connectors and then delete the MPs.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            autoUninstalltionStatus = true;
                            btndelete.Enabled = true;
                            managerConfig.eGSecondaryManagerURL = "";
                            managerConfig.ComponentTypeMPStartName = "";
                         }
                        else if (cboxcustomsetup.Checked)
                        {
                            // Lists the names collected in unInstallMPsName, for example
                            // "eG.Monitoring.Image", followed by the status text.
                            MessageBox.Show("Could not delete the following Management Packs:\n\n" + String.Join(" , ", unInstallMPsName) + "\n\n" + status, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btndelete.Enabled = true;
                        }
                        else
                        {
                            // In automatic mode, the same text is stored instead of being shown,
                            // and Delete is left disabled.
                            deletMPError = "Could not delete the following Management Packs:\n\n" + String.Join(" , ", unInstallMPsName) + "\n\n" + status;
                        }
                    }
                    else
                    {
                        labProcesStatus.Text = "";
                        if (cboxcustomsetup.Checked)
                        {
                            MessageBox.Show("Could not connect to SCOM SDK service." + sdkStatus, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            deletMPError = "Could not connect to SCOM SDK service." + sdkStatus;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (cboxcustomsetup.Checked)
                    {
                        MessageBox.Show("eG Management Packs could not be deleted from the SCOM server." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btndelete.Enabled = true;
                    }
                    else
                    {
                        deletMPError = "eG Management Packs could not be deleted from the SCOM server." + ex.Message;
                    }
                }
            }
            // Runs on every path, including when the user answers No, so the tabs never stay
            // disabled after this method.
            labProcesStatus.Text = "";
            tabscom.Enabled = true;
            btnimport.Refresh();
            btndelete.Refresh();
        }

        private void btncreate_Click(object sender, EventArgs e)
        {
            // Dispatched to CreateConnector.
            sendername = btncreate.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Method to create the connector in SCOM
        internal void CreateConnector()
        {
            tabscom.Enabled = false;
            try
            {
                labProcesStatus.Text = "Creating...";
                labProcesStatus.Refresh();
                btncreate.Enabled = false;
                // Name, display name and description come from the current connectorConfig. That
                // is why Apply must be saved first: SaveFormData rewrites ConnectorName.
                conectorName = connectorConfig.ConnectorName;
                conectorDisplayName = connectorConfig.ConnectorDisplayName;
                conectorDiscrption = connectorConfig.ConnectorDescription;

                SDKService sdkService = SDKService.Instance;
                String sdkStatus = sdkService.Connect(txtrmserverip.Text, txtscomusername.Text, txtscompassword.Text);
                eG_Connector = new SDKConnector();
                if (sdkStatus.Equals(string.Empty))
                {
                    // CreateConnector returns "Success", "Connector Already Exists", or other text
                    // describing a failure.
                    string status = eG_Connector.CreateConnector(conectorName, conectorDisplayName, conectorDiscrption);

                    if (status.Equals("Success"))
                    {
                        // Marks the configuration as created in SetupInfo.dat.
                        // UpdateReadOnlyStatus then locks the eG user name and manager ID boxes.
                        UpdateSetupInfoStatus("ConnectorConfiguration", true);

                        labProcesStatus.Text = "";
                        if (cboxcustomsetup.Checked)
                        {
                            MessageBox.Show("Connector configuration has been created successfully in the SCOM server.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabscom.Enabled = true;
                            UpdateReadOnlyStatus();
                        }
                        btncreate.Enabled = false;
                        btnremove.Enabled = true;
                        labconnectorstatus.Text = "Configuration already exists";
                        autoInstalltionStatus = true;
                    }
                    else if (status.Equals("Connector Already Exists"))
                    {
                        UpdateSetupInfoStatus("ConnectorConfiguration", true);
                        // Shown in both modes. The state is treated as created, so
                        // autoInstalltionStatus is set as for success.
                        MessageBox.Show("Connector configuration has already exists in the SCOM server.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btncreate.Enabled = false;
                        btnremove.Enabled = true;
                        labconnectorstatus.Text = "Configuration already exists";
                        autoInstalltionStatus = true;
                    }
                    else if (cboxcustomsetup.Checked)
                    {
                        MessageBox.Show("Connector Creation Failed. " + status, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        CreateConnectorConfigError = "Connector Creation Failed. " + status;
                    }
                }
                else if (cboxcustomsetup.Checked)
                {
                    // The SDK error text is not included in this message, unlike most other
                    // connection failures in this form.
                    MessageBox.Show("SDK service connection error.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CreateConnectorConfigError = "SDK service connection error.";
                }
            }
            catch (Exception ex)
            {
                if (cboxcustomsetup.Checked)
                {
                    MessageBox.Show("Connector creation error." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Exception text from the SDK or configuration calls, stored for automatic
                    // mode.
                    CreateConnectorConfigError = "Connector creation error:" + ex.Message;
                }
            }
            labProcesStatus.Text = "";
            labProcesStatus.Refresh();
            tabscom.Enabled = true;
        }

        private void btnremove_Click(object sender, EventArgs e)
        {
            // Dispatched to RemoveConnector.
            sendername = btnremove.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Function to remove the monitoring object from SCOM
        internal string RemoveAllComponents(SDKConnector sdkConnector)
        {
            XmlDocument xmlDoc = null;
            XmlDocument loadDataDetails = null;
            XmlDocument xmldocument = new XmlDocument();
            XmlDiscoveryDataAccess discDataAccess = null;

            string configFile = System.IO.Path.Combine(Application.StartupPath, @"DiscoveryData.xml");

            // Reads the manager URL and credentials through the parameterless configuration
            // constructor rather than the form's fields.
            eGManagerConfiguration managerConfig = new eGManagerConfiguration();
            // The primary manager is asked first. A null result means no discovery data came back.
            xmlDoc = new XmlDataSource(managerConfig.eGManagerURL, managerConfig.eGUser, managerConfig.eGPassword).GetDiscoveryData();

            if (xmlDoc == null)
            {
                // Get data from secondary eg condition start
                if (!String.IsNullOrEmpty(managerConfig.eGSecondaryManagerURL))
                {
                    // The secondary URLs are a comma-separated list, tried in order. For two
                    // entries where the first returns null and the second returns data, the second
                    // is used. If every entry returns null, xmlDoc stays null.
                    string[] separate_urls = managerConfig.eGSecondaryManagerURL.Split(',');
                    for (int i = 0; i < separate_urls.Length; i++)
                    {
                        xmlDoc = new XmlDataSource(separate_urls[i], managerConfig.eGUser, managerConfig.eGPassword).GetDiscoveryData();
                        if (xmlDoc != null)
                        {
                            // Data received from secondary management system
                            break;
                        }
                    }
                }
            }

            try
            {
                //Delay for Adding Removed components.xml file in OpsMgr
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 30));
                // Loads the local DiscoveryData.xml after the 30-second pause. If loading throws,
                // or xmlDoc is null so CloneNode throws, the catch only logs, and loadDataDetails
                // stays null.
                xmldocument.Load(configFile);
                Debug.WriteLine("Discovery Time: " + DateTime.Now);
                loadDataDetails = (XmlDocument)xmlDoc.CloneNode(true);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            // Server data is preferred, with the local file passed as the second document.
            if (xmlDoc != null)
            {
                discDataAccess = new XmlDiscoveryDataAccess(xmlDoc, xmldocument, loadDataDetails);
            }
            else
            {
                // Without server data, an empty local document together with an existing file
                // means the file could not be loaded, so an error string is returned. If the file
                // does not exist, the code carries on with the empty document.
                if (xmldocument.InnerXml.Length == 0)
                {
                    if (File.Exists(configFile))
                    {
                        return "Unable to Load DiscoveryData.xml file from both eGmanger and path " + configFile;
                    }
                }
                // The local document fills both document slots when the server gave nothing.
                discDataAccess = new XmlDiscoveryDataAccess(xmldocument, xmldocument, loadDataDetails);
            }

            // Removed components are appended to the full list, so both current and previously
            // removed objects are deleted.
            var components = discDataAccess.GetAllComponents();

            if (discDataAccess.GetRemovedComponents().Count > 0)
            {
                components.AddRange(discDataAccess.GetRemovedComponents());
            }

            DiscoveryIntegrationService discService = DiscoveryIntegrationService.Instance;
             //Removing xml discovery data variable after being used
             xmldocument = null;
            // The deletion goes through the shared DiscoveryIntegrationService using the connector
            // instance passed in by RemoveConnector.
            discService.RemoveAllComponents(components, sdkConnector);
            // An empty string tells RemoveConnector to wait UninstallWaitSeconds and continue with
            // connector removal.
            return string.Empty;
        }

        private bool IsAnyFilesAvailable()
        {
            // Checks seven data files in the program folder. LoadSetupTab treats any of them as
            // proof that a connector configuration exists. RemoveConnector deletes these and also
            // CompositeLanguage.xml and CustomDashBoard.xml.
            string DiscoveryData = System.IO.Path.Combine(Application.StartupPath, @"DiscoveryData.xml");
            string StateData = System.IO.Path.Combine(Application.StartupPath, @"StateData.xml");
            string UnknownState = System.IO.Path.Combine(Application.StartupPath, @"UnknownState.xml");
            string Specs = System.IO.Path.Combine(Application.StartupPath, @"Specs.xml");
            string Tables = System.IO.Path.Combine(Application.StartupPath, @"Tables.xml");
            string AggregateXml = Path.Combine(Application.StartupPath, @"Aggregate.xml");
            string AggregateLanguageXml = Path.Combine(Application.StartupPath, @"AggregateLanguage.xml");
        
            if (File.Exists(DiscoveryData) || File.Exists(StateData) || File.Exists(UnknownState)|| File.Exists(Specs) || File.Exists(Tables) || File.Exists(AggregateXml) || File.Exists(AggregateLanguageXml))
            {
                return true;
            }

            return false;
        }

        private bool DeleteFile(string FilePath)
        {
            // Up to six delete attempts, sleeping 10 seconds after each attempt that leaves the
            // file in place, including the sixth. A file that never goes away therefore costs 60
            // seconds. A missing file makes File.Delete return quietly, so it counts as deleted at
            // once. An exception from File.Delete leaves the loop and reaches the caller's catch.
            for (int i = 0; i < 6; i++)
            {
                File.Delete(FilePath);
                if (!File.Exists(FilePath))
                {
                    break;
                }
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 10));
            }
            if (!File.Exists(FilePath))
            {
                return true;
            }
            return false;
        }

        internal void RemoveConnector()
        {
            tabscom.Enabled = false;
            DialogResult resCon;
            // Only custom mode asks first. Automatic mode proceeds as if Yes was answered.
            if (cboxcustomsetup.Checked)
            {
                resCon = MessageBox.Show("The eG monitoring objects discovered by this connector will be removed from the SCOM server. Are you sure you want to proceed?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            else
            {
                resCon = DialogResult.Yes;
            }
            try
            {
                if (DialogResult.Yes == resCon)
                {
                    // Uses the connector name from the current connectorConfig, the one
                    // SaveFormData built.
                    conectorName = connectorConfig.ConnectorName; 
                    labProcesStatus.Text = "Removing...";
                    labProcesStatus.Refresh();
                    btnremove.Enabled = false;

                    SDKService sdkService = SDKService.Instance;
                    String sdkStatus = sdkService.Connect(txtrmserverip.Text, txtscomusername.Text, txtscompassword.Text);
                    if (sdkStatus.Equals(string.Empty))
                    {
                        eG_Connector = new SDKConnector();
                        // The connector service is stopped first if it is running, followed by a
                        // 5-second pause, so it does not keep writing the files deleted below.
                        if (getConnectorServiceStatus().Equals("Running"))
                        {
                            labProcesStatus.Text = "Stopping Connector Service...";
                            labProcesStatus.Refresh();

                            StopService();
                            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 5));
                        }
                        // Monitoring objects are deleted only when SCOMVersion is exactly "2012".
                        // Other versions go straight to connector removal.
                        if (connectorConfig.SCOMVersion.Equals("2012"))
                        {
                            labProcesStatus.Text = "Deleting eG monitoring objects...";
                            string status = RemoveAllComponents(eG_Connector);
                            if (status.Equals(String.Empty))
                            {
                                // UninstallWaitSeconds must parse as an integer, or the outer
                                // catch reports the error. For example, "120" gives
                                // TimeSpan(0,0,120), a two-minute wait.
                                int removalTime = Int32.Parse(connectorConfig.UninstallWaitSeconds);
                                System.Threading.Thread.Sleep(new TimeSpan(0, 0, removalTime));
                            }
                            else
                            {
                                labProcesStatus.Text = "";
                                if (cboxcustomsetup.Checked)
                                {
                                    MessageBox.Show("Error in deleting eG monitoring objects. " + status, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    removeConnectorConfigError = "Error in deleting eG monitoring objects. " + status;
                                }
                                btnremove.Enabled = true;
                                // Returns at once after a deletion error, before the closing lines
                                // that clear the label and re-enable tabscom.
                                return;
                            }
                        }

                        labProcesStatus.Text = "Removing Connector Configuration...";
                        labProcesStatus.Refresh();
                        // An empty string or "Success" both count as removed. Any other text is
                        // appended to the failure message.
                        string removeStatus = eG_Connector.RemoveConnector(conectorName);
                        System.Threading.Thread.Sleep(new TimeSpan(0, 0, 5));
                        if (removeStatus.Equals(string.Empty) || removeStatus.Equals("Success"))
                        {
                            try
                            {

                                // Clears the secondary manager URLs and the component-type prefix
                                // through a fresh configuration object.
                                eGManagerConfiguration managerconfig = new eGManagerConfiguration();
                                managerconfig.eGSecondaryManagerURL = "";
                                managerconfig.ComponentTypeMPStartName = "";
                                //Deleting xml discovery and state files
                                string DiscFile = System.IO.Path.Combine(Application.StartupPath, @"DiscoveryData.xml");
                                string StatFile = System.IO.Path.Combine(Application.StartupPath, @"StateData.xml");
                                string UnknFile = System.IO.Path.Combine(Application.StartupPath, @"UnknownState.xml");
                                string CustomDashBord = System.IO.Path.Combine(Application.StartupPath, @"CustomDashBoard.xml");
                                string SpecsXml = System.IO.Path.Combine(Application.StartupPath, @"Specs.xml");
                                string TablesXml = System.IO.Path.Combine(Application.StartupPath,@"Tables.xml");
                                string AggregateXml = Path.Combine(Application.StartupPath, @"Aggregate.xml");
                                string AggregateLanguageXml = Path.Combine(Application.StartupPath, @"AggregateLanguage.xml");
                                string CompositeLanguageXml = Path.Combine(Application.StartupPath, @"CompositeLanguage.xml");

                                // Each file gets its own DeleteFile call, so one stuck file does
                                // not stop the others. The failures are collected into a single
                                // message.
                                List<string> notdeletedfiles = new List<string>();

                                if (!DeleteFile(DiscFile))
                                {
                                    notdeletedfiles.Add("DiscoveryData.xml");
                                }
                                if (!DeleteFile(StatFile))
                                {
                                    notdeletedfiles.Add("StateData.xml");
                                }
                                if (!DeleteFile(UnknFile))
                                {
                                    notdeletedfiles.Add("UnknownState.xml");
                                }
                                if (!DeleteFile(SpecsXml))
                                {
                                    notdeletedfiles.Add("Specs.xml");
                                }
                                if (!DeleteFile(TablesXml))
                                {
                                    notdeletedfiles.Add("Tables.xml");
                                }
                               
                                if (!DeleteFile(AggregateXml))
                                {
                                    notdeletedfiles.Add("Aggregate.xml");
                                }
                                
                                if (!DeleteFile(AggregateLanguageXml))
                                {
                                    notdeletedfiles.Add("AggregateLanguage.xml");
                                }

                                if (!DeleteFile(CompositeLanguageXml))
                                {
                                    notdeletedfiles.Add("CompositeLanguage.xml");
                                }

                                if ( !DeleteFile(CustomDashBord))
                                {
                                    notdeletedfiles.Add("CustomDashBoard.xml");
                                }
                                // If any file survives, the step is reported as failed and
                                // SetupInfo.dat is left unchanged. LoadSetupTab will still find
                                // leftover files and keep Remove enabled.
                                if (notdeletedfiles.Count > 0)
                                {
                                    if (cboxcustomsetup.Checked)
                                    {
                                        MessageBox.Show("Could not delete " + String.Join(", ", notdeletedfiles) + " files. Please delete it manually.\nPath:" + Application.StartupPath, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        removeConnectorConfigError = "Could not delete " + String.Join(", ", notdeletedfiles) + " files. Please delete it manually.\nPath:" + Application.StartupPath;
                                    }
                                }
                                else
                                {
                                    // Only when every file is gone is the configuration marked as
                                    // removed. That unlocks the user name box on the next
                                    // UpdateReadOnlyStatus.
                                    UpdateSetupInfoStatus("ConnectorConfiguration", false);
                                    labProcesStatus.Text = "";

                                    if (cboxcustomsetup.Checked)
                                    {
                                        MessageBox.Show("Connector configuration has been removed from the SCOM server.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        tabscom.Enabled = true;
                                        UpdateReadOnlyStatus();
                                    }
                                    btncreate.Enabled = true;
                                    btnremove.Enabled = false;
                                    labconnectorstatus.Text = "Configuration does not exist";
                                    // Refresh repaints the buttons and label now, because the UI
                                    // thread is still inside this call.
                                    btncreate.Refresh();
                                    btnremove.Refresh();
                                    labconnectorstatus.Refresh();
                                    autoUninstalltionStatus = true;

                                }
                            }
                            catch (Exception ex)
                            {
                                labProcesStatus.Text = "";
                                if (cboxcustomsetup.Checked)
                                {
                                    MessageBox.Show("Could not delete discovery and state files. " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // Exceptions from DeleteFile, such as a file in use, end up
                                    // here after the connector itself was already removed.
                                    removeConnectorConfigError = "Could not delete discovery and state files. " + ex.Message;
                                }
                            }
                        }
                        else
                        {
                            labProcesStatus.Text = "";

                            if (cboxcustomsetup.Checked)
                            {
                                MessageBox.Show("Failed to remove connector configuration from the SCOM server." + removeStatus, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // Removal failed on the server. Local files are left untouched.
                                removeConnectorConfigError = "Failed to remove connector configuration from the SCOM server." + removeStatus;
                            }
                        }

                    }
                    else
                    {
                        labProcesStatus.Text = "";
                        if (cboxcustomsetup.Checked)
                        {
                            MessageBox.Show("SDK service connection error. " + sdkStatus, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            removeConnectorConfigError = "SDK service connection error." + sdkStatus;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (cboxcustomsetup.Checked)
                {
                    MessageBox.Show("Connector removal error:" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    removeConnectorConfigError = "Connector removal error:" + ex.Message;
                }
            }
            labProcesStatus.Text = "";
            tabscom.Enabled = true;
        }

        private void btninstall_Click(object sender, EventArgs e)
        {
            // Dispatched to ServiceInstall.
            sendername = btninstall.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Method to install the connector service in the server
        internal void ServiceInstall()
        {
            try
            {
                labProcesStatus.Text = "Installing...";
                labProcesStatus.Refresh();
                btninstall.Enabled = false;
                tabscom.Enabled = false;
                // The service installer takes its run-as account from its Parent
                // ServiceProcessInstaller, which is why Parent is set below.
                ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
                processInstaller.Account = ServiceAccount.User;
                ServiceInstaller serviceInstaller = new ServiceInstaller();

                //set the privileges
                InstallContext Context = new InstallContext();
                // The /assemblypath argument tells the installer which executable to register. It
                // is resolved in the program folder.
                string path = System.IO.Path.Combine(Application.StartupPath, WindowsServiceConfiguration.ServiceEXEName);
                String Param = String.Format("/assemblypath={0}", path);
                string[] CMDLine = { Param };
                Context = new InstallContext("", CMDLine);
                serviceInstaller.Context = Context;
                serviceInstaller.DisplayName = WindowsServiceConfiguration.ServiceDisplayName;
                serviceInstaller.Description = WindowsServiceConfiguration.ServiceDescription;
                serviceInstaller.ServiceName = WindowsServiceConfiguration.ServiceName;
                // Automatic start type: the service starts with Windows once installed, but it is
                // left stopped now.
                serviceInstaller.StartType = ServiceStartMode.Automatic;
                serviceInstaller.Parent = processInstaller;

                ListDictionary state = new ListDictionary();
                // Install and Commit share one state dictionary, which the installer uses to pass
                // data between the two phases.
                serviceInstaller.Install(state);
                serviceInstaller.Commit(state);

                try
                {
                    // recreate the source, deleting it first if it already exists.
                    if (EventLog.SourceExists(WindowsServiceConfiguration.ConnectorEventSourceName))
                    {
                        // CreateEventSource throws if the source already exists, so any existing
                        // source is deleted first. The source then maps to ConnectorEventLogName
                        // even if it was bound to another log before.
                        EventLog.DeleteEventSource(WindowsServiceConfiguration.ConnectorEventSourceName);
                    }
                    EventLog.CreateEventSource(WindowsServiceConfiguration.ConnectorEventSourceName, WindowsServiceConfiguration.ConnectorEventLogName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // 15728640 bytes is 15 × 1024 × 1024, written as the log's registry MaxSize.
                SetCustomLogMaxSize(WindowsServiceConfiguration.ConnectorEventLogName,15728640);

                EventLog MyLog = new EventLog();
                MyLog.Log = WindowsServiceConfiguration.ConnectorEventLogName;
                MyLog.Source = WindowsServiceConfiguration.ConnectorEventSourceName;
                string[] args = { "EventLog created successfully" };
                // Event ID 1001 with category 0. It writes one information entry so the new source
                // and log are used once straight away.
                EventInstance myEvent = new EventInstance(1001, 0, EventLogEntryType.Information);
                MyLog.WriteEvent(myEvent, args);
                MyLog.Close();

                //Lets extract the zip file into the same folder
                ProcessStartInfo info = new ProcessStartInfo();
                // Extraction uses 7za.exe from the program folder, with its window hidden.
                info.FileName = Application.StartupPath + "\\7za.exe";
                info.WindowStyle = ProcessWindowStyle.Hidden;
                string MPStorePath = Application.StartupPath + "\\ManagementPacks";
                // Replacing {0} yields x "<folder>\ManagementPacks\ManagementPacks.zip"
                // -o"<folder>\ManagementPacks", unpacking the zip into the folder that holds it.
                info.Arguments = @"x ""{0}\ManagementPacks.zip"" -o""{0}""".Replace("{0}", MPStorePath);

                string extractFileName = MPStorePath + "\\ManagementPacks.zip";
                // Only runs when the zip is present. It is deleted afterwards, so a later
                // reinstall skips extraction.
                if (File.Exists(extractFileName))
                {
                    try
                    {
                        using (Process p = Process.Start(info))
                        {
                            // Waits up to 60000 ms, which is one minute, and then kills the
                            // process. An error from Kill is ignored.
                            if (!p.WaitForExit(60000))
                            {
                                try
                                {
                                    p.Kill();
                                }
                                catch
                                {    //Do nothing
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ManagementPacks.zip Extraction Failed. Please extract ManagementPacks\\ManagementPacks.zip manually.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    //delete it as we dont need it any further
                    try
                    {
                        // The zip is removed whether or not extraction worked, so a failed
                        // extraction must be redone manually, as the warning says.
                        File.Delete(extractFileName);
                    }
                    catch
                    {
                        //Do nothing
                    }
                }

                // Recorded as installed before the UI updates. UpdateReadOnlyStatus then locks the
                // manager ID.
                UpdateSetupInfoStatus("ConnectorService", true);
                labProcesStatus.Text = "";
                if (cboxcustomsetup.Checked)
                {
                    MessageBox.Show(WindowsServiceConfiguration.ServiceName + " Service Installed Successfully.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    labservicestatus.Text = "Service already installed";
                    tabscom.Enabled = true;
                    UpdateReadOnlyStatus();
                }
                // Uses the myService object created by an earlier getConnectorServiceStatus call,
                // which the constructor makes through UpdateConnectorServiceStatus.
                myService.ServiceName = WindowsServiceConfiguration.ServiceName;
                btninstall.Enabled = false;
                btnuninsall.Enabled = true;
                btnStart.Enabled = true;
                btnstop.Enabled = false;
                // A freshly installed service is shown as stopped with Start enabled, because
                // installing does not start it.
                labconectorservicestatus.Text = "Stopped";
                autoInstalltionStatus = true;
            }
            catch (Exception ex)
            {
                if (cboxcustomsetup.Checked)
                {
                    MessageBox.Show("eG connector service could not be installed on this machine." + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    installConnectorError = "eG connector service could not be installed on this machine." + ex.Message;
                }
            }
            labProcesStatus.Text = "";
            tabscom.Enabled = true;
        }

        private void SetCustomLogMaxSize(string logName, int maxSize)
        {
            // The log's settings live under Services\Eventlog\<logName>. The key is opened
            // writable so MaxSize can be changed.
            RegistryKey perfKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\Eventlog\\" + logName, true);
            if (perfKey == null)
            {
                // If the key is absent, only a warning is shown and installation continues.
                MessageBox.Show("Custom EventLog " + logName + "does not exist. Unable to set maximum log size.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An int written without a value kind is stored as a DWORD.
            perfKey.SetValue("MaxSize", maxSize);
            perfKey.Close();
        }


        private void btnuninsall_Click(object sender, EventArgs e)
        {
            // Dispatched to ServiceUninstall.
            sendername = btnuninsall.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //Method to uninstall the connector service
        internal void ServiceUninstall()
        {
            DialogResult resSer;
            if (cboxcustomsetup.Checked)
            {
                // Only custom mode asks. In automatic mode the uninstall proceeds as if Yes was
                // chosen.
                resSer = MessageBox.Show("Are you sure you want to proceed?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            else
            {
                resSer = DialogResult.Yes;
            }
            if (DialogResult.Yes == resSer)
            {
                try
                {
                    labProcesStatus.Text = "Uninstalling...";
                    labProcesStatus.Refresh();
                    btnuninsall.Enabled = false;
                    tabscom.Enabled = false;

                    // Removing a service needs only its name in the installer. No account or path
                    // is set here.
                    ServiceInstaller serviceInstaller = new ServiceInstaller();
                    InstallContext Context = new InstallContext();
                    serviceInstaller.Context = Context;
                    serviceInstaller.ServiceName = WindowsServiceConfiguration.ServiceName;
                    // A null saved state is passed to Uninstall, because no state from the
                    // original install is kept.
                    serviceInstaller.Uninstall(null);

                    try
                    {
                        // delete the source and the log, if they exist.
                        if (EventLog.SourceExists(WindowsServiceConfiguration.ConnectorEventSourceName))
                        {
                            EventLog.DeleteEventSource(WindowsServiceConfiguration.ConnectorEventSourceName);
                        }
                        // The custom log itself is deleted as well as the source, which reverses
                        // both steps done in ServiceInstall.
                        if (EventLog.Exists(WindowsServiceConfiguration.ConnectorEventLogName))
                        {
                            EventLog.Delete(WindowsServiceConfiguration.ConnectorEventLogName);
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Marked as not installed in SetupInfo.dat, so the next UpdateReadOnlyStatus
                    // may unlock the manager ID.
                    UpdateSetupInfoStatus("ConnectorService", false);
                    labProcesStatus.Text = "";

                    if (cboxcustomsetup.Checked)
                    {
                        MessageBox.Show(WindowsServiceConfiguration.ServiceName + " Service Uninstalled Successfully.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        labservicestatus.Text = "Service not installed yet";
                        tabscom.Enabled = true;
                        UpdateReadOnlyStatus();
                    }
                    btninstall.Enabled = true;
                    btnuninsall.Enabled = false;
                    btnStart.Enabled = false;
                    btnstop.Enabled = false;
                    // The run-state buttons are disabled because there is no service left to start
                    // or stop.
                    labconectorservicestatus.Text = "Service not installed yet";
                    autoUninstalltionStatus = true;
                }
                catch (Exception ex)
                {
                    if (cboxcustomsetup.Checked)
                    {
                        MessageBox.Show("The connector service " + WindowsServiceConfiguration.ServiceName + " could not be removed. " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Stored for automatic mode together with the service name and exception
                        // text.
                        uninstallError = "The connector service " + WindowsServiceConfiguration.ServiceName + " could not be removed. " + ex.Message;
                    }
                }
            }
            labProcesStatus.Text = "";
            tabscom.Enabled = true;
        }

        //Function to Check the current scom agent settings
        private void CheckSCOMAgentParameters()
        {

            bool ChangeReqVersionCacheMax = false;
            bool ChangeReqGlobalQuotaMax = false;

            try
            {
                // Disabled until the check below finds a value that needs changing.
                btnoptimize.Enabled = false;
                RegistryKey myKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\HealthService\Parameters");
                if (myKey != null)
                {
                    // Eight HealthService parameters are read. GetValue returns null for a value
                    // that does not exist.
                    object versionStoreMaximum = myKey.GetValue("Persistence Version Store Maximum");
                    object cacheMaximum = myKey.GetValue("Persistence Cache Maximum");
                    object stateQueueItems = myKey.GetValue("State Queue Items");
                    object checkpointDepthMaximum = myKey.GetValue("Persistence Checkpoint Depth Maximum");
                    object initialDatabasePageCount = myKey.GetValue("Persistence Initial Database Page Count");
                    object maximumSessions = myKey.GetValue("Persistence Maximum Sessions");
                    object pageHintCacheSize = myKey.GetValue("Persistence Page Hint Cache Size");
                    object maximumGlobalPendingData = myKey.GetValue("Maximum Global Pending Data");
                    myKey.Close();

                    // Convert.ToDecimal(null) gives 0, so a missing value counts as below its
                    // threshold. Each threshold equals the value Optimization writes; for example,
                    // "State Queue Items" needs at least 250000.
                    if (Convert.ToDecimal(versionStoreMaximum) < 65536 || Convert.ToDecimal(cacheMaximum) < 1048576 || Convert.ToDecimal(stateQueueItems) < 250000 || Convert.ToDecimal(checkpointDepthMaximum) < 52428800
                        || Convert.ToDecimal(initialDatabasePageCount) < 12800 || Convert.ToDecimal(maximumSessions) < 16 || Convert.ToDecimal(pageHintCacheSize) < 32768 || Convert.ToDecimal(maximumGlobalPendingData) < 76800)
                    {
                        ChangeReqVersionCacheMax = true;
                    }
                }

                SDKService sdkService = SDKService.Instance;

                // The management group name comes from the shared SDKService. A null result skips
                // the per-group check.
                string mgname = sdkService.GetManagementGroupName();

                // The queue size is set per management group, so the key path includes the group
                // name reported by the SDK; without a group name only the values above decide.
                RegistryKey regKey = null == mgname ? null : Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\HealthService\Parameters\Management Groups\" + mgname, true);
                // When the group key cannot be opened, only the parameter values above decide.
                if (regKey != null)
                {
                    object maximumQueueSizeKb = regKey.GetValue("MaximumQueueSizeKb");
                    regKey.Close();

                    // 262144 KB is 256 × 1024 KB. A missing value again reads as 0 and triggers
                    // the change.
                    if (Convert.ToDecimal(maximumQueueSizeKb) < 262144)
                    {
                        ChangeReqGlobalQuotaMax = true;
                    }
                }
                labProcesStatus.Text = "";
            }
            catch (Exception ex)
            {
                // An exception keeps whatever flags were set before it. A need found before the
                // failure still enables Optimize.
                MessageBox.Show("Agent settings retrieval Error:" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // isScomAgentNotTunedYet is only ever set to true here, so once set it stays true for
            // the program's lifetime.
            if (ChangeReqVersionCacheMax || ChangeReqGlobalQuotaMax)
            {
                btnoptimize.Enabled = true;
                isScomAgentNotTunedYet = true;
            }
            labProcesStatus.Text = "";
         }

        private void btnoptimize_Click(object sender, EventArgs e)
        {
            // Dispatched to Optimization.
            sendername = btnoptimize.Name;
            if (!backgroundFormLoader.IsBusy)
            {
                backgroundFormLoader.RunWorkerAsync(sendername);
            }
        }

        //SCOM agent optimization
        internal void Optimization()
        {
            try
            {
                // In automatic mode the agent is checked first and nothing is written when every
                // value already meets its threshold. In custom mode the button can only be clicked
                // after LoadSetupTab's check enabled it.
                if (!cboxcustomsetup.Checked)
                {
                    CheckSCOMAgentParameters();
                    if (!isScomAgentNotTunedYet)
                    {
                        autoInstalltionStatus = true;
                        return;
                    }
                }
                labProcesStatus.Text = "Optimizing...";
                labProcesStatus.Refresh();
                btnoptimize.Enabled = false;
                // Opened writable. Each value below is forced to its threshold even when the
                // current value is higher.
                RegistryKey myKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\HealthService\Parameters", true);
                if (myKey != null)
                {
                    // The same eight values that CheckSCOMAgentParameters compares against, all
                    // written as DWORD.
                    myKey.SetValue("Persistence Version Store Maximum", 65536,Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("Persistence Cache Maximum", 1048576, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("State Queue Items", 250000, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("Persistence Checkpoint Depth Maximum", 52428800, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("Persistence Initial Database Page Count", 12800, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("Persistence Maximum Sessions", 16, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("Persistence Page Hint Cache Size", 32768, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.SetValue("Maximum Global Pending Data", 76800, Microsoft.Win32.RegistryValueKind.DWord);
                    myKey.Close();
                }

                SDKService sdkService = SDKService.Instance;
                if (null != sdkService)
                {
                    string mgname = sdkService.GetManagementGroupName();
                    // Without a group name, the queue size and restart are skipped and an error is
                    // stored, even though the parameter values were already written.
                    if (null != mgname)
                    {
                        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\HealthService\Parameters\Management Groups\" + mgname, true);
                        if (regKey != null)
                        {
                            // MaximumQueueSizeKb is set to 262144, matching the check threshold.
                            regKey.SetValue("MaximumQueueSizeKb", 262144, Microsoft.Win32.RegistryValueKind.DWord);
                            regKey.Close();
                        }
                        // The agent is restarted so that it picks up the new registry values.
                        labProcesStatus.Text = "Restarting SCOM Agent service...";
                        if (RestartSCOMAgentService())
                        {
                            labProcesStatus.Text = "";
                            if (cboxcustomsetup.Checked)
                            {
                                MessageBox.Show("SCOM Agent optimized Successfully.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            labProcesStatus.Text = "";
                            // Shown in both modes. The values were written, but the user must
                            // restart HealthService by hand.
                            MessageBox.Show("SCOM Agent optimized Successfully.\n\nPlease Restart SCOM Agent Service(HealthService) before start eG SCOM Connector service.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        autoInstalltionStatus = true;
                    }
                    else
                    {
                        // This text is stored even in custom mode, where no message box reports
                        // it.
                        agentOptimizeError = "SDK Service Connection Error.";
                    }
                }
                else
                {
                    agentOptimizeError = "SDK Service Connection Error.";
                }

            }
            catch (Exception ex)
            {
                if (cboxcustomsetup.Checked)
                {
                    MessageBox.Show("Falied to optimize Agent. Error:" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    agentOptimizeError = "Falied to optimize Agent. Error:" + ex.Message;
                }
            }
        }

        //Function to Restart the SCOM Agent
        private bool RestartSCOMAgentService()
        {
            try
            {
                // HealthService is stopped and started with a 180-second limit for each
                // transition.
                string serviceName = "HealthService";
                int timeoutSeconds = 180;
                ServiceController svc = new ServiceController(serviceName);

                // Stopping is skipped if the service is already stopping or stopped. WaitForStatus
                // throws on timeout, which makes this method return false.
                if ((svc.Status != System.ServiceProcess.ServiceControllerStatus.StopPending) && (svc.Status != System.ServiceProcess.ServiceControllerStatus.Stopped))
                {
                    svc.Stop();
                    svc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(timeoutSeconds));
                    // A 3-second pause after the stop, before the start is attempted.
                    System.Threading.Thread.Sleep(new TimeSpan(0, 0, 3));
                }

                // Starting is skipped if the service is already starting or running.
                if ((svc.Status != System.ServiceProcess.ServiceControllerStatus.StartPending) && (svc.Status != System.ServiceProcess.ServiceControllerStatus.Running))
                {
                    svc.Start();
                    svc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(timeoutSeconds));
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a timeout or missing rights, returns false. Optimization
                // then asks for a manual restart.
                return false;
            }
        }

        //Apply the save button when the text is modified
        private void txtrmserverip_TextChanged(object sender, EventArgs e)
        {
            // The server address, user and password boxes mark the form as unsaved and re-enable
            // the server test button that ScomTestConnection disables.
            btnapply.Enabled = true;
            btnscomtestconnection.Enabled = true;
        }

        private void txtscomusername_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
            btnscomtestconnection.Enabled = true;
        }

        private void txtscompassword_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
            btnscomtestconnection.Enabled = true;
        }

        private void txtegmanagerurl_TextChanged(object sender, EventArgs e)
        {
            // The manager URL, user and password boxes do the same for the manager test button.
            btnapply.Enabled = true;
            btneGTestConnection.Enabled = true;
        }

        private void txtegusername_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
            btneGTestConnection.Enabled = true;
        }

        private void txtegpassword_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
            btneGTestConnection.Enabled = true;
        }

        private void txtdiscoverydata_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
        }

        private void txtstatedata_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
        }


        private void txtconfigdata_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
        }

        private void txtconnectorurl_TextChanged(object sender, EventArgs e)
        {
            // Marks the form as unsaved. This box is not read by SaveFormData.
            btnapply.Enabled = true;
        }

        private void txtfqdn_TextChanged(object sender, EventArgs e)
        {
            btnapply.Enabled = true;
        }

        /// <summary>
        /// Loding of setup tab details
        /// </summary>
        private void LoadSetupTab()
        {
            // Brings the setup tab up to date with the server and the machine, writing each
            // finding into SetupInfo.dat.
            labProcesStatus.Text = "Loading...";
            conectorName = connectorConfig.ConnectorName;

            conectorDisplayName = connectorConfig.ConnectorDisplayName;
            conectorDiscrption = connectorConfig.ConnectorDescription;

            //Lets Load the Current state
            SDKService sdkService = SDKService.Instance;
            // One connection attempt serves both the pack check and the connector check below.
            String sdkStatus = sdkService.Connect(txtrmserverip.Text, txtscomusername.Text, txtscompassword.Text);
            admin = new MPAdmin();
            if (sdkStatus.Equals(string.Empty))
            {
                // The presence of the Base pack alone decides whether all packs count as imported.
                if (admin.LoadMPFromManagementGroup("eG.Monitoring.Base"))
                {
                    btnimport.Enabled = false;
                    btndelete.Enabled = true;
                    labMPstatus.Text = "Already imported";
                    UpdateSetupInfoStatus("ManagementPacks", true);
                }
                else
                {
                    btnimport.Enabled = true;
                    btndelete.Enabled = false;
                    labMPstatus.Text = "Not imported yet";
                    UpdateSetupInfoStatus("ManagementPacks", false);
                }
            }
            else
            {
                // On a failed connect, both the pack group and the connector group are disabled,
                // each with its own copy of the message.
                gboxMP.Enabled = false;
                MessageBox.Show("Could not connect to SCOM SDK service. " + sdkStatus, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            eG_Connector = new SDKConnector();

            if (sdkStatus.Equals(string.Empty))
            {
                bool isinstalled = eG_Connector.IsConnectorInstalled(conectorName);
                bool isFileAvailable = IsAnyFilesAvailable();
                // A connector found on the server or any leftover data file counts as an existing
                // configuration. Leftover files therefore keep Remove enabled even after the
                // server side is gone.
                if (isinstalled || isFileAvailable)
                {
                    btncreate.Enabled = false;
                    btnremove.Enabled = true;
                    labconnectorstatus.Text = "Configuration already exists";
                    UpdateSetupInfoStatus("ConnectorConfiguration", true);
                }
                else
                {
                    btncreate.Enabled = true;
                    btnremove.Enabled = false;
                    labconnectorstatus.Text = "Configuration does not exist";
                    UpdateSetupInfoStatus("ConnectorConfiguration", false);
                }
            }
            else
            {
                gboxcon_config.Enabled = false;
                MessageBox.Show("Could not connect to SCOM SDK service. " + sdkStatus, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Also decides whether Optimize starts out enabled.
            CheckSCOMAgentParameters();
            string connectorServiceStatus = getConnectorServiceStatus();
            // Any status other than the not-installed sentinel, including pending states, counts
            // as installed.
            if (!connectorServiceStatus.Equals("Service Not Installed"))
            {
                labservicestatus.Text = "Service already installed";
                UpdateSetupInfoStatus("ConnectorService", true);
            }
            else
            {
                labservicestatus.Text = "Service not installed yet";
                UpdateSetupInfoStatus("ConnectorService", false);
            }
        }

        private void tabscom_Selected(object sender, TabControlCancelEventArgs e)
        {
            if (!cboxcustomsetup.Checked)
            {
                gboxMP.Enabled = false;
                gboxcon_config.Enabled = false;
                gboxcon_service_setup.Enabled = false;
                gboxscom_agent.Enabled = false;
                gboxMP.Refresh();
                gboxcon_config.Refresh();
                gboxcon_service_setup.Refresh();
                gboxscom_agent.Refresh();
            }
        }

        internal void backgroundFormLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            // The actions read and change this form's controls and show its message boxes, so they
            // run on the form's own thread; the worker waits for them.
            if (InvokeRequired)
            {
                // The actions read and update controls, so DoWork re-invokes itself on the UI
                // thread. Invoke is synchronous: the worker thread blocks until the action
                // finishes, and only then does RunWorkerCompleted run.
                Invoke(new DoWorkEventHandler(backgroundFormLoader_DoWork), sender, e);
                return;
            }

            //Disabling the tabs
            tabsetup.Parent.Enabled = false;
            // OK and Cancel stay disabled until backgroundFormLoader_RunWorkerCompleted re-enables
            // them.
            btnok.Enabled = false;
            btncancel.Enabled = false;

            //disbling the Apply button
            if (e.Argument.Equals("btnapply"))
            {
                // For Apply itself the flag is false, so completion leaves Apply disabled. It
                // comes back only when a text box change raises TextChanged, for example through
                // ResetText after a rejected value.
                btnApplyStatus = false;
            }
            else
            {
                // For other actions, Apply's current state is remembered so that unsaved edits
                // still show as unsaved afterwards.
                btnApplyStatus = btnapply.Enabled;
            }
            btnapply.Enabled = false;

            //Calling the function according to background worker argument
            if (e.Argument.Equals("cboxcustomsetup"))
            {
                // Each argument is compared with a control's Name, for example "btnStart" runs
                // StartService. Names are distinct, so at most one branch runs.
                LoadSetupTab();
            }

            if (e.Argument.Equals("btnscomtestconnection"))
            {
                ScomTestConnection();
            }

            if (e.Argument.Equals("btneGTestConnection"))
            {
                EgTestConnection();
            }

            if (e.Argument.Equals("btnStart"))
            {
                StartService();
            }
            if (e.Argument.Equals("btnstop"))
            {
                StopService();
            }
            if (e.Argument.Equals("btnimport"))
            {
                MpInstall();
            }
            if (e.Argument.Equals("btndelete"))
            {
                MpUninstall();
            }
            if (e.Argument.Equals("btncreate"))
            {
                CreateConnector();
            }
            if (e.Argument.Equals("btnremove"))
            {
                RemoveConnector();
            }
            if (e.Argument.Equals("btninstall"))
            {
                ServiceInstall();
            }
            if (e.Argument.Equals("btnuninsall"))
            {
                ServiceUninstall();
            }
            if (e.Argument.Equals("btnoptimize"))
            {
                Optimization();
            }
            if (e.Argument.Equals("btnapply"))
            {
                SaveFormData();
            }
        }

        internal void backgroundFormLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Enabling the Tabs
            tabsetup.Parent.Enabled = true;
            // Reached only after the invoked action has returned, because DoWork blocks on Invoke.
            btnok.Enabled = true;
            btncancel.Enabled = true;

            //Hiding the status indicator
            labProcesStatus.Text = "";

            //Enabling the Apply button
            if (btnApplyStatus)
            {
                // Restores Apply only if it was enabled before a non-Apply action.
                btnapply.Enabled = true;
            }
        }

        #endregion

        private void btnatumaticinstall_Click(object sender, EventArgs e)
        {
            // Automatic setup is refused while edits are unsaved, because the install steps read
            // the stored configuration.
            if (btnapply.Enabled)
            {
                MessageBox.Show("Click Apply button to save the changes before running the setup.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The main controls are disabled before the install window opens. This method does not
            // re-enable them.
            tabsetup.Parent.Enabled = false;
            btnok.Enabled = false;
            btncancel.Enabled = false;
            labProcesStatus.Visible = false;
            // A new Install form is created on each click and shown modelessly, so this method
            // returns at once.
            formInstall = new Install();
            formInstall.Show();
        }

        private void cboxcustomsetup_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxcustomsetup.Checked)
            {
                // Checking the box switches to custom setup: the automatic group is disabled and
                // LoadSetupTab runs through the worker to refresh each step's state.
                labProcesStatus.Visible = true;
                //Disablling Automatic Setup
                gboxautomaicsetup.Enabled = false;
                // The box's Name, "cboxcustomsetup", is the argument that makes DoWork call
                // LoadSetupTab.
                sendername = cboxcustomsetup.Name;

                if (!backgroundFormLoader.IsBusy)
                {
                    // The groups are enabled right after queuing, before LoadSetupTab runs on the
                    // UI thread; LoadSetupTab may then disable a group again if the connection
                    // fails. If the worker is busy, nothing is queued and the groups stay
                    // disabled.
                    backgroundFormLoader.RunWorkerAsync(sendername);
                    //Enabling custom setup tabs
                    gboxMP.Enabled = true;
                    gboxcon_config.Enabled = true;
                    gboxcon_service_setup.Enabled = true;
                    gboxscom_agent.Enabled = true;
                }

            }
            else
            {
                labProcesStatus.Visible = false;
                //Enabling Automatic Setup
                gboxautomaicsetup.Enabled = true;
                // Clearing the box recomputes the automatic setup label and buttons from the real
                // service state before the error check below may override the label.
                UpdateConnectorServiceStatus();

                // Either error flag changes the label to report errors. Otherwise the label set by
                // UpdateConnectorServiceStatus remains.
                if (isInstallError)
                {
                    labautomaticsetup_status.Text = "Setup has been completed with errors";
                }
                else if (isUnInstallError)
                {
                    labautomaticsetup_status.Text = "Setup has been completed with errors";
                }

                //Disabling custom setup tabs
                gboxMP.Enabled = false;
                gboxcon_config.Enabled = false;
                gboxcon_service_setup.Enabled = false;
                gboxscom_agent.Enabled = false;
            }
        }

        private void btnautmaticuninstall_Click(object sender, EventArgs e)
        {
            // Same unsaved-changes guard as the automatic install button.
            if (btnapply.Enabled)
            {
                MessageBox.Show("Click Apply button to save the changes before running the setup.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            tabsetup.Parent.Enabled = false;
            btnok.Enabled = false;
            btncancel.Enabled = false;
            labProcesStatus.Visible = false;
            // A new Uninstall form per click, shown modelessly like the Install form.
            formUninstal = new Uninstall();
            formUninstal.Show();
        }

        private void txtManagerID_TextChanged(object sender, EventArgs e)
        {
            // Marks the form as unsaved. This handler does not enable a test button, since neither
            // test uses the manager ID.
            btnapply.Enabled = true;
        }

        private void tabscom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabscom.SelectedTab == tabsetup)
            {
                // The setup tab is usable only when all six connection fields are filled and
                // saved, so Apply must be disabled. The manager ID is not part of this check.
                if (String.IsNullOrEmpty(txtrmserverip.Text)
                    || String.IsNullOrEmpty(txtscomusername.Text)
                    || String.IsNullOrEmpty(txtscompassword.Text)
                    || String.IsNullOrEmpty(txtegmanagerurl.Text)
                    || String.IsNullOrEmpty(txtegusername.Text)
                    || String.IsNullOrEmpty(txtegpassword.Text) || btnapply.Enabled)
                {
                    tabsetup.Enabled = false;
                }
                else
                {
                    tabsetup.Enabled = true;
                }
            }

            // The shared status label shows on the connector tab, and on the setup tab in custom
            // mode.
            if ((tabscom.SelectedTab == tabsetup && tabsetup.Enabled && cboxcustomsetup.Checked) || (tabscom.SelectedTab == tabconnector && tabconnector.Enabled))
            {
                labProcesStatus.Visible = true;

            }
        }

        private void UpdateSetupInfoStatus(string statusName, bool status)
        {
            // A fresh instance reads SetupInfo.dat, so the current flag is compared against the
            // file and not a cached value.
            SetupConfiguration setupConfig = new SetupConfiguration(setupConfigPath);
            if (setupConfig != null)
            {
                // A blank name shows an error. An unrecognised name, such as "Packs", falls
                // through all three branches and writes nothing.
                if (!String.IsNullOrEmpty(statusName) && !String.IsNullOrWhiteSpace(statusName))
                {
                    // Each flag is written only when it changes, for example ConnectorService
                    // going from false to true.
                    if (statusName.Equals("ConnectorService") && setupConfig.ConnectorServiceStatus != status)
                    {
                        setupConfig.ConnectorServiceStatus = status;
                    }
                    else if (statusName.Equals("ConnectorConfiguration") && setupConfig.ConnectorConfigurationStatus != status)
                    {
                        setupConfig.ConnectorConfigurationStatus = status;
                    }
                    else if (statusName.Equals("ManagementPacks") && setupConfig.ManagementPacksStatus != status)
                    {
                        setupConfig.ManagementPacksStatus = status;
                    }
                }
                else
                {
                    MessageBox.Show("StatusName can not be NULL or Empty.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        internal void UpdateReadOnlyStatus()
        {
            // Reads the three step flags that the setup actions store through
            // UpdateSetupInfoStatus.
            SetupConfiguration setupConfig = new SetupConfiguration(setupConfigPath);
            if (setupConfig != null)
            {
                bool BservicInstallStatus = setupConfig.ConnectorServiceStatus;
                bool BconnectorConfiStatus = setupConfig.ConnectorConfigurationStatus;
                bool BMpInstallStatus = setupConfig.ManagementPacksStatus;

                // The eG user name is locked once a connector configuration exists, because
                // SaveFormData builds the connector name from it.
                if (BconnectorConfiStatus)
                {
                    txtegusername.ReadOnly = true;
                }
                else
                {
                     txtegusername.ReadOnly = false;
                }

                // The manager ID is locked as soon as any step is recorded, because it is part of
                // the connector name and is checked for uniqueness only before creation.
                if(BservicInstallStatus || BconnectorConfiStatus || BMpInstallStatus) 
                {
                    txtManagerID.ReadOnly = true;
                }
                else
                {
                    txtManagerID.ReadOnly=false;
                }
            }
        }
    }
}
