namespace ConfigUtility
{
    internal partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnapply = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.tabscom = new System.Windows.Forms.TabControl();
            this.tabscomserver = new System.Windows.Forms.TabPage();
            this.gboxserverconnetion = new System.Windows.Forms.GroupBox();
            this.btnscomtestconnection = new System.Windows.Forms.Button();
            this.labdomainuser = new System.Windows.Forms.Label();
            this.txtrmserverip = new System.Windows.Forms.TextBox();
            this.labRMServer = new System.Windows.Forms.Label();
            this.txtscompassword = new System.Windows.Forms.TextBox();
            this.txtscomusername = new System.Windows.Forms.TextBox();
            this.labsdkpwd = new System.Windows.Forms.Label();
            this.labSDK_Admin_user = new System.Windows.Forms.Label();
            this.tabeGmanager = new System.Windows.Forms.TabPage();
            this.gboxconnection = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbManagerID = new System.Windows.Forms.Label();
            this.btneGTestConnection = new System.Windows.Forms.Button();
            this.txtegpassword = new System.Windows.Forms.TextBox();
            this.txtManagerID = new System.Windows.Forms.TextBox();
            this.txtegusername = new System.Windows.Forms.TextBox();
            this.txtegmanagerurl = new System.Windows.Forms.TextBox();
            this.labeGPwd = new System.Windows.Forms.Label();
            this.labeGUser = new System.Windows.Forms.Label();
            this.labMgrURL = new System.Windows.Forms.Label();
            this.tabconnector = new System.Windows.Forms.TabPage();
            this.gbConnectorManagement = new System.Windows.Forms.GroupBox();
            this.labconectorservicestatus = new System.Windows.Forms.Label();
            this.labConnector_service_Status = new System.Windows.Forms.Label();
            this.btnstop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.gbConnectorConfig = new System.Windows.Forms.GroupBox();
            this.labConetor_service_URL = new System.Windows.Forms.Label();
            this.txtconnectorurl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabsetup = new System.Windows.Forms.TabPage();
            this.cboxcustomsetup = new System.Windows.Forms.CheckBox();
            this.gboxautomaicsetup = new System.Windows.Forms.GroupBox();
            this.labautomaticsetup_status = new System.Windows.Forms.Label();
            this.labsetupstatus = new System.Windows.Forms.Label();
            this.btnautmaticuninstall = new System.Windows.Forms.Button();
            this.btnatumaticinstall = new System.Windows.Forms.Button();
            this.gboxcon_service_setup = new System.Windows.Forms.GroupBox();
            this.labservicestatus = new System.Windows.Forms.Label();
            this.labService_Status = new System.Windows.Forms.Label();
            this.labinstall_connectorservice = new System.Windows.Forms.Label();
            this.btnuninsall = new System.Windows.Forms.Button();
            this.btninstall = new System.Windows.Forms.Button();
            this.gboxscom_agent = new System.Windows.Forms.GroupBox();
            this.labOptimize_Perfom = new System.Windows.Forms.Label();
            this.btnoptimize = new System.Windows.Forms.Button();
            this.gboxMP = new System.Windows.Forms.GroupBox();
            this.labMPstatus = new System.Windows.Forms.Label();
            this.labMP_currentstatus = new System.Windows.Forms.Label();
            this.labimport_into_scom = new System.Windows.Forms.Label();
            this.btndelete = new System.Windows.Forms.Button();
            this.btnimport = new System.Windows.Forms.Button();
            this.gboxcon_config = new System.Windows.Forms.GroupBox();
            this.labconnectorstatus = new System.Windows.Forms.Label();
            this.labCon_status = new System.Windows.Forms.Label();
            this.labconeectorcreate_or_remove = new System.Windows.Forms.Label();
            this.btnremove = new System.Windows.Forms.Button();
            this.btncreate = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            this.labProcesStatus = new System.Windows.Forms.Label();
            this.backgroundFormLoader = new System.ComponentModel.BackgroundWorker();
            this.tabscom.SuspendLayout();
            this.tabscomserver.SuspendLayout();
            this.gboxserverconnetion.SuspendLayout();
            this.tabeGmanager.SuspendLayout();
            this.gboxconnection.SuspendLayout();
            this.tabconnector.SuspendLayout();
            this.gbConnectorManagement.SuspendLayout();
            this.gbConnectorConfig.SuspendLayout();
            this.tabsetup.SuspendLayout();
            this.gboxautomaicsetup.SuspendLayout();
            this.gboxcon_service_setup.SuspendLayout();
            this.gboxscom_agent.SuspendLayout();
            this.gboxMP.SuspendLayout();
            this.gboxcon_config.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnapply
            // 
            resources.ApplyResources(this.btnapply, "btnapply");
            this.btnapply.ForeColor = System.Drawing.Color.Black;
            this.btnapply.Name = "btnapply";
            this.btnapply.UseVisualStyleBackColor = true;
            this.btnapply.Click += new System.EventHandler(this.btnapply_Click);
            // 
            // btncancel
            // 
            resources.ApplyResources(this.btncancel, "btncancel");
            this.btncancel.ForeColor = System.Drawing.Color.Black;
            this.btncancel.Name = "btncancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // tabscom
            // 
            this.tabscom.Controls.Add(this.tabscomserver);
            this.tabscom.Controls.Add(this.tabeGmanager);
            this.tabscom.Controls.Add(this.tabconnector);
            this.tabscom.Controls.Add(this.tabsetup);
            resources.ApplyResources(this.tabscom, "tabscom");
            this.tabscom.Multiline = true;
            this.tabscom.Name = "tabscom";
            this.tabscom.SelectedIndex = 0;
            this.tabscom.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabscom.SelectedIndexChanged += new System.EventHandler(this.tabscom_SelectedIndexChanged);
            // 
            // tabscomserver
            // 
            this.tabscomserver.Controls.Add(this.gboxserverconnetion);
            resources.ApplyResources(this.tabscomserver, "tabscomserver");
            this.tabscomserver.Name = "tabscomserver";
            this.tabscomserver.UseVisualStyleBackColor = true;
            // 
            // gboxserverconnetion
            // 
            resources.ApplyResources(this.gboxserverconnetion, "gboxserverconnetion");
            this.gboxserverconnetion.Controls.Add(this.btnscomtestconnection);
            this.gboxserverconnetion.Controls.Add(this.labdomainuser);
            this.gboxserverconnetion.Controls.Add(this.txtrmserverip);
            this.gboxserverconnetion.Controls.Add(this.labRMServer);
            this.gboxserverconnetion.Controls.Add(this.txtscompassword);
            this.gboxserverconnetion.Controls.Add(this.txtscomusername);
            this.gboxserverconnetion.Controls.Add(this.labsdkpwd);
            this.gboxserverconnetion.Controls.Add(this.labSDK_Admin_user);
            this.gboxserverconnetion.Name = "gboxserverconnetion";
            this.gboxserverconnetion.TabStop = false;
            // 
            // btnscomtestconnection
            // 
            resources.ApplyResources(this.btnscomtestconnection, "btnscomtestconnection");
            this.btnscomtestconnection.Name = "btnscomtestconnection";
            this.btnscomtestconnection.UseVisualStyleBackColor = true;
            this.btnscomtestconnection.Click += new System.EventHandler(this.btnscomtestconnection_Click);
            // 
            // labdomainuser
            // 
            resources.ApplyResources(this.labdomainuser, "labdomainuser");
            this.labdomainuser.Name = "labdomainuser";
            // 
            // txtrmserverip
            // 
            resources.ApplyResources(this.txtrmserverip, "txtrmserverip");
            this.txtrmserverip.Name = "txtrmserverip";
            this.txtrmserverip.TextChanged += new System.EventHandler(this.txtrmserverip_TextChanged);
            // 
            // labRMServer
            // 
            resources.ApplyResources(this.labRMServer, "labRMServer");
            this.labRMServer.Name = "labRMServer";
            // 
            // txtscompassword
            // 
            resources.ApplyResources(this.txtscompassword, "txtscompassword");
            this.txtscompassword.Name = "txtscompassword";
            this.txtscompassword.TextChanged += new System.EventHandler(this.txtscompassword_TextChanged);
            // 
            // txtscomusername
            // 
            resources.ApplyResources(this.txtscomusername, "txtscomusername");
            this.txtscomusername.Name = "txtscomusername";
            this.txtscomusername.TextChanged += new System.EventHandler(this.txtscomusername_TextChanged);
            // 
            // labsdkpwd
            // 
            resources.ApplyResources(this.labsdkpwd, "labsdkpwd");
            this.labsdkpwd.Name = "labsdkpwd";
            // 
            // labSDK_Admin_user
            // 
            resources.ApplyResources(this.labSDK_Admin_user, "labSDK_Admin_user");
            this.labSDK_Admin_user.Name = "labSDK_Admin_user";
            // 
            // tabeGmanager
            // 
            this.tabeGmanager.Controls.Add(this.gboxconnection);
            resources.ApplyResources(this.tabeGmanager, "tabeGmanager");
            this.tabeGmanager.Name = "tabeGmanager";
            this.tabeGmanager.UseVisualStyleBackColor = true;
            // 
            // gboxconnection
            // 
            resources.ApplyResources(this.gboxconnection, "gboxconnection");
            this.gboxconnection.Controls.Add(this.label2);
            this.gboxconnection.Controls.Add(this.lbManagerID);
            this.gboxconnection.Controls.Add(this.btneGTestConnection);
            this.gboxconnection.Controls.Add(this.txtegpassword);
            this.gboxconnection.Controls.Add(this.txtManagerID);
            this.gboxconnection.Controls.Add(this.txtegusername);
            this.gboxconnection.Controls.Add(this.txtegmanagerurl);
            this.gboxconnection.Controls.Add(this.labeGPwd);
            this.gboxconnection.Controls.Add(this.labeGUser);
            this.gboxconnection.Controls.Add(this.labMgrURL);
            this.gboxconnection.Name = "gboxconnection";
            this.gboxconnection.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lbManagerID
            // 
            resources.ApplyResources(this.lbManagerID, "lbManagerID");
            this.lbManagerID.Name = "lbManagerID";
            // 
            // btneGTestConnection
            // 
            resources.ApplyResources(this.btneGTestConnection, "btneGTestConnection");
            this.btneGTestConnection.Name = "btneGTestConnection";
            this.btneGTestConnection.UseVisualStyleBackColor = true;
            this.btneGTestConnection.Click += new System.EventHandler(this.btneGTestConnection_Click);
            // 
            // txtegpassword
            // 
            resources.ApplyResources(this.txtegpassword, "txtegpassword");
            this.txtegpassword.Name = "txtegpassword";
            this.txtegpassword.TextChanged += new System.EventHandler(this.txtegpassword_TextChanged);
            // 
            // txtManagerID
            // 
            resources.ApplyResources(this.txtManagerID, "txtManagerID");
            this.txtManagerID.Name = "txtManagerID";
            this.txtManagerID.TextChanged += new System.EventHandler(this.txtManagerID_TextChanged);
            // 
            // txtegusername
            // 
            resources.ApplyResources(this.txtegusername, "txtegusername");
            this.txtegusername.Name = "txtegusername";
            this.txtegusername.TextChanged += new System.EventHandler(this.txtegusername_TextChanged);
            // 
            // txtegmanagerurl
            // 
            resources.ApplyResources(this.txtegmanagerurl, "txtegmanagerurl");
            this.txtegmanagerurl.Name = "txtegmanagerurl";
            this.txtegmanagerurl.TextChanged += new System.EventHandler(this.txtegmanagerurl_TextChanged);
            // 
            // labeGPwd
            // 
            resources.ApplyResources(this.labeGPwd, "labeGPwd");
            this.labeGPwd.Name = "labeGPwd";
            // 
            // labeGUser
            // 
            resources.ApplyResources(this.labeGUser, "labeGUser");
            this.labeGUser.Name = "labeGUser";
            // 
            // labMgrURL
            // 
            resources.ApplyResources(this.labMgrURL, "labMgrURL");
            this.labMgrURL.Name = "labMgrURL";
            // 
            // tabconnector
            // 
            this.tabconnector.Controls.Add(this.gbConnectorManagement);
            this.tabconnector.Controls.Add(this.gbConnectorConfig);
            this.tabconnector.Controls.Add(this.label1);
            resources.ApplyResources(this.tabconnector, "tabconnector");
            this.tabconnector.Name = "tabconnector";
            this.tabconnector.UseVisualStyleBackColor = true;
            // 
            // gbConnectorManagement
            // 
            this.gbConnectorManagement.Controls.Add(this.labconectorservicestatus);
            this.gbConnectorManagement.Controls.Add(this.labConnector_service_Status);
            this.gbConnectorManagement.Controls.Add(this.btnstop);
            this.gbConnectorManagement.Controls.Add(this.btnStart);
            resources.ApplyResources(this.gbConnectorManagement, "gbConnectorManagement");
            this.gbConnectorManagement.Name = "gbConnectorManagement";
            this.gbConnectorManagement.TabStop = false;
            // 
            // labconectorservicestatus
            // 
            resources.ApplyResources(this.labconectorservicestatus, "labconectorservicestatus");
            this.labconectorservicestatus.Name = "labconectorservicestatus";
            // 
            // labConnector_service_Status
            // 
            resources.ApplyResources(this.labConnector_service_Status, "labConnector_service_Status");
            this.labConnector_service_Status.Name = "labConnector_service_Status";
            // 
            // btnstop
            // 
            resources.ApplyResources(this.btnstop, "btnstop");
            this.btnstop.Name = "btnstop";
            this.btnstop.UseVisualStyleBackColor = true;
            this.btnstop.Click += new System.EventHandler(this.btnstop_Click);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // gbConnectorConfig
            // 
            this.gbConnectorConfig.Controls.Add(this.labConetor_service_URL);
            this.gbConnectorConfig.Controls.Add(this.txtconnectorurl);
            resources.ApplyResources(this.gbConnectorConfig, "gbConnectorConfig");
            this.gbConnectorConfig.Name = "gbConnectorConfig";
            this.gbConnectorConfig.TabStop = false;
            // 
            // labConetor_service_URL
            // 
            resources.ApplyResources(this.labConetor_service_URL, "labConetor_service_URL");
            this.labConetor_service_URL.Name = "labConetor_service_URL";
            // 
            // txtconnectorurl
            // 
            resources.ApplyResources(this.txtconnectorurl, "txtconnectorurl");
            this.txtconnectorurl.Name = "txtconnectorurl";
            this.txtconnectorurl.TextChanged += new System.EventHandler(this.txtconnectorurl_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabsetup
            // 
            this.tabsetup.Controls.Add(this.cboxcustomsetup);
            this.tabsetup.Controls.Add(this.gboxautomaicsetup);
            this.tabsetup.Controls.Add(this.gboxcon_service_setup);
            this.tabsetup.Controls.Add(this.gboxscom_agent);
            this.tabsetup.Controls.Add(this.gboxMP);
            this.tabsetup.Controls.Add(this.gboxcon_config);
            resources.ApplyResources(this.tabsetup, "tabsetup");
            this.tabsetup.Name = "tabsetup";
            this.tabsetup.UseVisualStyleBackColor = true;
            // 
            // cboxcustomsetup
            // 
            resources.ApplyResources(this.cboxcustomsetup, "cboxcustomsetup");
            this.cboxcustomsetup.Name = "cboxcustomsetup";
            this.cboxcustomsetup.UseVisualStyleBackColor = true;
            this.cboxcustomsetup.CheckedChanged += new System.EventHandler(this.cboxcustomsetup_CheckedChanged);
            // 
            // gboxautomaicsetup
            // 
            this.gboxautomaicsetup.Controls.Add(this.labautomaticsetup_status);
            this.gboxautomaicsetup.Controls.Add(this.labsetupstatus);
            this.gboxautomaicsetup.Controls.Add(this.btnautmaticuninstall);
            this.gboxautomaicsetup.Controls.Add(this.btnatumaticinstall);
            resources.ApplyResources(this.gboxautomaicsetup, "gboxautomaicsetup");
            this.gboxautomaicsetup.Name = "gboxautomaicsetup";
            this.gboxautomaicsetup.TabStop = false;
            // 
            // labautomaticsetup_status
            // 
            resources.ApplyResources(this.labautomaticsetup_status, "labautomaticsetup_status");
            this.labautomaticsetup_status.Name = "labautomaticsetup_status";
            // 
            // labsetupstatus
            // 
            resources.ApplyResources(this.labsetupstatus, "labsetupstatus");
            this.labsetupstatus.Name = "labsetupstatus";
            // 
            // btnautmaticuninstall
            // 
            resources.ApplyResources(this.btnautmaticuninstall, "btnautmaticuninstall");
            this.btnautmaticuninstall.Name = "btnautmaticuninstall";
            this.btnautmaticuninstall.UseVisualStyleBackColor = true;
            this.btnautmaticuninstall.Click += new System.EventHandler(this.btnautmaticuninstall_Click);
            // 
            // btnatumaticinstall
            // 
            resources.ApplyResources(this.btnatumaticinstall, "btnatumaticinstall");
            this.btnatumaticinstall.Name = "btnatumaticinstall";
            this.btnatumaticinstall.UseVisualStyleBackColor = true;
            this.btnatumaticinstall.Click += new System.EventHandler(this.btnatumaticinstall_Click);
            // 
            // gboxcon_service_setup
            // 
            this.gboxcon_service_setup.Controls.Add(this.labservicestatus);
            this.gboxcon_service_setup.Controls.Add(this.labService_Status);
            this.gboxcon_service_setup.Controls.Add(this.labinstall_connectorservice);
            this.gboxcon_service_setup.Controls.Add(this.btnuninsall);
            this.gboxcon_service_setup.Controls.Add(this.btninstall);
            resources.ApplyResources(this.gboxcon_service_setup, "gboxcon_service_setup");
            this.gboxcon_service_setup.Name = "gboxcon_service_setup";
            this.gboxcon_service_setup.TabStop = false;
            // 
            // labservicestatus
            // 
            resources.ApplyResources(this.labservicestatus, "labservicestatus");
            this.labservicestatus.Name = "labservicestatus";
            // 
            // labService_Status
            // 
            resources.ApplyResources(this.labService_Status, "labService_Status");
            this.labService_Status.Name = "labService_Status";
            // 
            // labinstall_connectorservice
            // 
            resources.ApplyResources(this.labinstall_connectorservice, "labinstall_connectorservice");
            this.labinstall_connectorservice.Name = "labinstall_connectorservice";
            // 
            // btnuninsall
            // 
            resources.ApplyResources(this.btnuninsall, "btnuninsall");
            this.btnuninsall.Name = "btnuninsall";
            this.btnuninsall.UseVisualStyleBackColor = true;
            this.btnuninsall.Click += new System.EventHandler(this.btnuninsall_Click);
            // 
            // btninstall
            // 
            resources.ApplyResources(this.btninstall, "btninstall");
            this.btninstall.Name = "btninstall";
            this.btninstall.UseVisualStyleBackColor = true;
            this.btninstall.Click += new System.EventHandler(this.btninstall_Click);
            // 
            // gboxscom_agent
            // 
            this.gboxscom_agent.Controls.Add(this.labOptimize_Perfom);
            this.gboxscom_agent.Controls.Add(this.btnoptimize);
            resources.ApplyResources(this.gboxscom_agent, "gboxscom_agent");
            this.gboxscom_agent.Name = "gboxscom_agent";
            this.gboxscom_agent.TabStop = false;
            // 
            // labOptimize_Perfom
            // 
            resources.ApplyResources(this.labOptimize_Perfom, "labOptimize_Perfom");
            this.labOptimize_Perfom.Name = "labOptimize_Perfom";
            // 
            // btnoptimize
            // 
            resources.ApplyResources(this.btnoptimize, "btnoptimize");
            this.btnoptimize.Name = "btnoptimize";
            this.btnoptimize.UseVisualStyleBackColor = true;
            this.btnoptimize.Click += new System.EventHandler(this.btnoptimize_Click);
            // 
            // gboxMP
            // 
            this.gboxMP.Controls.Add(this.labMPstatus);
            this.gboxMP.Controls.Add(this.labMP_currentstatus);
            this.gboxMP.Controls.Add(this.labimport_into_scom);
            this.gboxMP.Controls.Add(this.btndelete);
            this.gboxMP.Controls.Add(this.btnimport);
            resources.ApplyResources(this.gboxMP, "gboxMP");
            this.gboxMP.Name = "gboxMP";
            this.gboxMP.TabStop = false;
            // 
            // labMPstatus
            // 
            resources.ApplyResources(this.labMPstatus, "labMPstatus");
            this.labMPstatus.Name = "labMPstatus";
            // 
            // labMP_currentstatus
            // 
            resources.ApplyResources(this.labMP_currentstatus, "labMP_currentstatus");
            this.labMP_currentstatus.Name = "labMP_currentstatus";
            // 
            // labimport_into_scom
            // 
            resources.ApplyResources(this.labimport_into_scom, "labimport_into_scom");
            this.labimport_into_scom.Name = "labimport_into_scom";
            // 
            // btndelete
            // 
            resources.ApplyResources(this.btndelete, "btndelete");
            this.btndelete.Name = "btndelete";
            this.btndelete.UseVisualStyleBackColor = true;
            this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // btnimport
            // 
            resources.ApplyResources(this.btnimport, "btnimport");
            this.btnimport.Name = "btnimport";
            this.btnimport.UseVisualStyleBackColor = true;
            this.btnimport.Click += new System.EventHandler(this.btnimport_Click);
            // 
            // gboxcon_config
            // 
            this.gboxcon_config.Controls.Add(this.labconnectorstatus);
            this.gboxcon_config.Controls.Add(this.labCon_status);
            this.gboxcon_config.Controls.Add(this.labconeectorcreate_or_remove);
            this.gboxcon_config.Controls.Add(this.btnremove);
            this.gboxcon_config.Controls.Add(this.btncreate);
            resources.ApplyResources(this.gboxcon_config, "gboxcon_config");
            this.gboxcon_config.Name = "gboxcon_config";
            this.gboxcon_config.TabStop = false;
            // 
            // labconnectorstatus
            // 
            resources.ApplyResources(this.labconnectorstatus, "labconnectorstatus");
            this.labconnectorstatus.Name = "labconnectorstatus";
            // 
            // labCon_status
            // 
            resources.ApplyResources(this.labCon_status, "labCon_status");
            this.labCon_status.Name = "labCon_status";
            // 
            // labconeectorcreate_or_remove
            // 
            resources.ApplyResources(this.labconeectorcreate_or_remove, "labconeectorcreate_or_remove");
            this.labconeectorcreate_or_remove.Name = "labconeectorcreate_or_remove";
            // 
            // btnremove
            // 
            resources.ApplyResources(this.btnremove, "btnremove");
            this.btnremove.Name = "btnremove";
            this.btnremove.UseVisualStyleBackColor = true;
            this.btnremove.Click += new System.EventHandler(this.btnremove_Click);
            // 
            // btncreate
            // 
            resources.ApplyResources(this.btncreate, "btncreate");
            this.btncreate.Name = "btncreate";
            this.btncreate.UseVisualStyleBackColor = true;
            this.btncreate.Click += new System.EventHandler(this.btncreate_Click);
            // 
            // btnok
            // 
            resources.ApplyResources(this.btnok, "btnok");
            this.btnok.Name = "btnok";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // labProcesStatus
            // 
            resources.ApplyResources(this.labProcesStatus, "labProcesStatus");
            this.labProcesStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.labProcesStatus.Name = "labProcesStatus";
            // 
            // backgroundFormLoader
            // 
            this.backgroundFormLoader.WorkerReportsProgress = true;
            this.backgroundFormLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundFormLoader_DoWork);
            this.backgroundFormLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundFormLoader_RunWorkerCompleted);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labProcesStatus);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.tabscom);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnapply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MainForm";
            this.tabscom.ResumeLayout(false);
            this.tabscomserver.ResumeLayout(false);
            this.gboxserverconnetion.ResumeLayout(false);
            this.gboxserverconnetion.PerformLayout();
            this.tabeGmanager.ResumeLayout(false);
            this.gboxconnection.ResumeLayout(false);
            this.gboxconnection.PerformLayout();
            this.tabconnector.ResumeLayout(false);
            this.tabconnector.PerformLayout();
            this.gbConnectorManagement.ResumeLayout(false);
            this.gbConnectorManagement.PerformLayout();
            this.gbConnectorConfig.ResumeLayout(false);
            this.gbConnectorConfig.PerformLayout();
            this.tabsetup.ResumeLayout(false);
            this.tabsetup.PerformLayout();
            this.gboxautomaicsetup.ResumeLayout(false);
            this.gboxautomaicsetup.PerformLayout();
            this.gboxcon_service_setup.ResumeLayout(false);
            this.gboxcon_service_setup.PerformLayout();
            this.gboxscom_agent.ResumeLayout(false);
            this.gboxscom_agent.PerformLayout();
            this.gboxMP.ResumeLayout(false);
            this.gboxMP.PerformLayout();
            this.gboxcon_config.ResumeLayout(false);
            this.gboxcon_config.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnapply;
        private System.Windows.Forms.TabControl tabscom;
        private System.Windows.Forms.TabPage tabscomserver;
        private System.Windows.Forms.GroupBox gboxserverconnetion;
        private System.Windows.Forms.TextBox txtrmserverip;
        private System.Windows.Forms.Label labRMServer;
        private System.Windows.Forms.TextBox txtscompassword;
        private System.Windows.Forms.TextBox txtscomusername;
        private System.Windows.Forms.Label labsdkpwd;
        private System.Windows.Forms.Label labSDK_Admin_user;
        private System.Windows.Forms.TabPage tabeGmanager;
        private System.Windows.Forms.GroupBox gboxconnection;
        private System.Windows.Forms.TextBox txtegpassword;
        private System.Windows.Forms.TextBox txtegusername;
        private System.Windows.Forms.TextBox txtegmanagerurl;
        private System.Windows.Forms.Label labeGPwd;
        private System.Windows.Forms.Label labeGUser;
        private System.Windows.Forms.Label labMgrURL;
        private System.Windows.Forms.Button btnscomtestconnection;
        private System.Windows.Forms.Button btneGTestConnection;
        private System.Windows.Forms.GroupBox gboxscom_agent;
        private System.Windows.Forms.Label labOptimize_Perfom;
        private System.Windows.Forms.Button btnoptimize;
        private System.Windows.Forms.GroupBox gboxMP;
        private System.Windows.Forms.Label labMP_currentstatus;
        private System.Windows.Forms.Label labimport_into_scom;
        private System.Windows.Forms.Button btndelete;
        private System.Windows.Forms.Button btnimport;
        private System.Windows.Forms.GroupBox gboxcon_config;
        private System.Windows.Forms.Label labCon_status;
        private System.Windows.Forms.Label labconeectorcreate_or_remove;
        private System.Windows.Forms.Button btnremove;
        private System.Windows.Forms.Button btncreate;
        private System.Windows.Forms.GroupBox gboxcon_service_setup;
        private System.Windows.Forms.Label labinstall_connectorservice;
        private System.Windows.Forms.Button btnuninsall;
        private System.Windows.Forms.Button btninstall;
        private System.Windows.Forms.Label labMPstatus;
        private System.Windows.Forms.Label labconnectorstatus;
        private System.ServiceProcess.ServiceController serviceController1;
        private System.Windows.Forms.CheckBox cboxcustomsetup;
        private System.Windows.Forms.Label labsetupstatus;
        public System.ComponentModel.BackgroundWorker backgroundFormLoader;
        public System.Windows.Forms.GroupBox gboxautomaicsetup;
        public System.Windows.Forms.Button btnautmaticuninstall;
        public System.Windows.Forms.Button btnatumaticinstall;
        public System.Windows.Forms.Label labautomaticsetup_status;
        public System.Windows.Forms.Button btncancel;
        public System.Windows.Forms.Button btnok;
        public System.Windows.Forms.TabPage tabsetup;
        public System.Windows.Forms.Label labProcesStatus;
        private System.Windows.Forms.TabPage tabconnector;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbManagerID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labdomainuser;
        public System.Windows.Forms.TextBox txtManagerID;
        private System.Windows.Forms.GroupBox gbConnectorManagement;
        private System.Windows.Forms.Label labconectorservicestatus;
        private System.Windows.Forms.Label labConnector_service_Status;
        public System.Windows.Forms.Button btnstop;
        public System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.GroupBox gbConnectorConfig;
        private System.Windows.Forms.Label labConetor_service_URL;
        private System.Windows.Forms.TextBox txtconnectorurl;
        private System.Windows.Forms.Label labservicestatus;
        private System.Windows.Forms.Label labService_Status;
    }
}
