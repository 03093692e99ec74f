namespace ConfigUtility
{
    partial class Install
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Install));
            this.lab_install_status = new System.Windows.Forms.Label();
            this.bWorker_install = new System.ComponentModel.BackgroundWorker();
            this.lab_importMP = new System.Windows.Forms.Label();
            this.lab_createconnectorconfig = new System.Windows.Forms.Label();
            this.lab_installconnectorservice = new System.Windows.Forms.Label();
            this.lab_optimizeagent = new System.Windows.Forms.Label();
            this.pbox_install_mp = new System.Windows.Forms.PictureBox();
            this.pbox_install_connector_config = new System.Windows.Forms.PictureBox();
            this.pbox_install_connectorservice = new System.Windows.Forms.PictureBox();
            this.pbox_install_agent = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.llbInstallConnector = new System.Windows.Forms.LinkLabel();
            this.llbCreateConnector = new System.Windows.Forms.LinkLabel();
            this.llbImportMP = new System.Windows.Forms.LinkLabel();
            this.llbOptimizeAgent = new System.Windows.Forms.LinkLabel();
            this.lbTasks = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btn_install_proceed = new System.Windows.Forms.Button();
            this.btn_install_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_mp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_connector_config)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_connectorservice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_agent)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_install_status
            // 
            resources.ApplyResources(this.lab_install_status, "lab_install_status");
            this.lab_install_status.Name = "lab_install_status";
            // 
            // bWorker_install
            // 
            this.bWorker_install.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWorker_install_DoWork);
            // 
            // lab_importMP
            // 
            resources.ApplyResources(this.lab_importMP, "lab_importMP");
            this.lab_importMP.Name = "lab_importMP";
            // 
            // lab_optimizeagent
            // 
            resources.ApplyResources(this.lab_optimizeagent, "lab_optimizeagent");
            this.lab_optimizeagent.Name = "lab_optimizeagent";
            // 
            // lab_createconnectorconfig
            // 
            resources.ApplyResources(this.lab_createconnectorconfig, "lab_createconnectorconfig");
            this.lab_createconnectorconfig.Name = "lab_createconnectorconfig";
            // 
            // lab_installconnectorservice
            // 
            resources.ApplyResources(this.lab_installconnectorservice, "lab_installconnectorservice");
            this.lab_installconnectorservice.Name = "lab_installconnectorservice";
            // 
            // pbox_install_mp
            // 
            resources.ApplyResources(this.pbox_install_mp, "pbox_install_mp");
            this.pbox_install_mp.Name = "pbox_install_mp";
            this.pbox_install_mp.TabStop = false;
            // 
            // pbox_install_agent
            // 
            resources.ApplyResources(this.pbox_install_agent, "pbox_install_agent");
            this.pbox_install_agent.Name = "pbox_install_agent";
            this.pbox_install_agent.TabStop = false;
            // 
            // pbox_install_connector_config
            // 
            resources.ApplyResources(this.pbox_install_connector_config, "pbox_install_connector_config");
            this.pbox_install_connector_config.Name = "pbox_install_connector_config";
            this.pbox_install_connector_config.TabStop = false;
            // 
            // pbox_install_connectorservice
            // 
            resources.ApplyResources(this.pbox_install_connectorservice, "pbox_install_connectorservice");
            this.pbox_install_connectorservice.Name = "pbox_install_connectorservice";
            this.pbox_install_connectorservice.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.llbInstallConnector, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.llbCreateConnector, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.llbImportMP, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbTasks, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbox_install_connectorservice, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pbox_install_connector_config, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pbox_install_mp, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lab_installconnectorservice, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lab_createconnectorconfig, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lab_importMP, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbStatus, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.llbOptimizeAgent, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.pbox_install_agent, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lab_optimizeagent, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // llbInstallConnector
            // 
            resources.ApplyResources(this.llbInstallConnector, "llbInstallConnector");
            this.llbInstallConnector.Name = "llbInstallConnector";
            this.llbInstallConnector.TabStop = true;
            this.llbInstallConnector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbInstallConnector_LinkClicked);
            // 
            // llbCreateConnector
            // 
            resources.ApplyResources(this.llbCreateConnector, "llbCreateConnector");
            this.llbCreateConnector.Name = "llbCreateConnector";
            this.llbCreateConnector.TabStop = true;
            this.llbCreateConnector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbCreateConnector_LinkClicked);
            // 
            // llbImportMP
            // 
            resources.ApplyResources(this.llbImportMP, "llbImportMP");
            this.llbImportMP.Name = "llbImportMP";
            this.llbImportMP.TabStop = true;
            this.llbImportMP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbImportMP_LinkClicked);
            // 
            // llbOptimizeAgent
            // 
            resources.ApplyResources(this.llbOptimizeAgent, "llbOptimizeAgent");
            this.llbOptimizeAgent.Name = "llbOptimizeAgent";
            this.llbOptimizeAgent.TabStop = true;
            this.llbOptimizeAgent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbOptimizeAgent_LinkClicked);
            // 
            // lbTasks
            // 
            resources.ApplyResources(this.lbTasks, "lbTasks");
            this.lbTasks.Name = "lbTasks";
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Name = "lbStatus";
            // 
            // btn_install_proceed
            // 
            resources.ApplyResources(this.btn_install_proceed, "btn_install_proceed");
            this.btn_install_proceed.Name = "btn_install_proceed";
            this.btn_install_proceed.UseVisualStyleBackColor = true;
            this.btn_install_proceed.Click += new System.EventHandler(this.btn_install_proceed_Click);
            // 
            // btn_install_close
            // 
            resources.ApplyResources(this.btn_install_close, "btn_install_close");
            this.btn_install_close.Name = "btn_install_close";
            this.btn_install_close.UseVisualStyleBackColor = true;
            this.btn_install_close.Click += new System.EventHandler(this.btn_install_cancel_Click);
            // 
            // Install
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.lab_install_status);
            this.Controls.Add(this.btn_install_close);
            this.Controls.Add(this.btn_install_proceed);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Install";
            this.Load += new System.EventHandler(this.Install_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_mp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_connector_config)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_connectorservice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_install_agent)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lab_install_status;
        private System.ComponentModel.BackgroundWorker bWorker_install;
        public System.Windows.Forms.Label lab_importMP;
        public System.Windows.Forms.Label lab_createconnectorconfig;
        public System.Windows.Forms.Label lab_installconnectorservice;
        public System.Windows.Forms.PictureBox pbox_install_mp;
        public System.Windows.Forms.PictureBox pbox_install_connector_config;
        public System.Windows.Forms.PictureBox pbox_install_connectorservice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btn_install_proceed;
        private System.Windows.Forms.Button btn_install_close;
        private System.Windows.Forms.Label lbTasks;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.LinkLabel llbInstallConnector;
        private System.Windows.Forms.LinkLabel llbCreateConnector;
        private System.Windows.Forms.LinkLabel llbImportMP;
        private System.Windows.Forms.LinkLabel llbOptimizeAgent;
        public System.Windows.Forms.Label lab_optimizeagent;
        public System.Windows.Forms.PictureBox pbox_install_agent;
    }
}
