namespace ConfigUtility
{
    partial class Uninstall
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Uninstall));
            this.lab_unstall_status = new System.Windows.Forms.Label();
            this.bWorker_uninstall = new System.ComponentModel.BackgroundWorker();
            this.lab_deleteMP = new System.Windows.Forms.Label();
            this.lab_removingconnectorconfig = new System.Windows.Forms.Label();
            this.lab_uninstallconnectorservice = new System.Windows.Forms.Label();
            this.pbox_uninstall_mp = new System.Windows.Forms.PictureBox();
            this.pbox_uninstall_connector_config = new System.Windows.Forms.PictureBox();
            this.pbox_uninstall_connectorservice = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.llbUninstallConnector = new System.Windows.Forms.LinkLabel();
            this.llbRemoveConnector = new System.Windows.Forms.LinkLabel();
            this.llbDeleteMP = new System.Windows.Forms.LinkLabel();
            this.lbTasks = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btn_uninstall_proceed = new System.Windows.Forms.Button();
            this.btn_uninstall_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_uninstall_mp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_uninstall_connector_config)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_uninstall_connectorservice)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_unstall_status
            // 
            resources.ApplyResources(this.lab_unstall_status, "lab_unstall_status");
            this.lab_unstall_status.Name = "lab_unstall_status";
            // 
            // bWorker_uninstall
            // 
            this.bWorker_uninstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWorker_uninstall_DoWork);
            // 
            // lab_deleteMP
            // 
            resources.ApplyResources(this.lab_deleteMP, "lab_deleteMP");
            this.lab_deleteMP.Name = "lab_deleteMP";
            // 
            // lab_removingconnectorconfig
            // 
            resources.ApplyResources(this.lab_removingconnectorconfig, "lab_removingconnectorconfig");
            this.lab_removingconnectorconfig.Name = "lab_removingconnectorconfig";
            // 
            // lab_uninstallconnectorservice
            // 
            resources.ApplyResources(this.lab_uninstallconnectorservice, "lab_uninstallconnectorservice");
            this.lab_uninstallconnectorservice.Name = "lab_uninstallconnectorservice";
            // 
            // pbox_uninstall_mp
            // 
            resources.ApplyResources(this.pbox_uninstall_mp, "pbox_uninstall_mp");
            this.pbox_uninstall_mp.Name = "pbox_uninstall_mp";
            this.pbox_uninstall_mp.TabStop = false;
            // 
            // pbox_uninstall_connector_config
            // 
            resources.ApplyResources(this.pbox_uninstall_connector_config, "pbox_uninstall_connector_config");
            this.pbox_uninstall_connector_config.Name = "pbox_uninstall_connector_config";
            this.pbox_uninstall_connector_config.TabStop = false;
            // 
            // pbox_uninstall_connectorservice
            // 
            resources.ApplyResources(this.pbox_uninstall_connectorservice, "pbox_uninstall_connectorservice");
            this.pbox_uninstall_connectorservice.Name = "pbox_uninstall_connectorservice";
            this.pbox_uninstall_connectorservice.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.llbUninstallConnector, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.llbRemoveConnector, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.llbDeleteMP, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbTasks, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbox_uninstall_connectorservice, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pbox_uninstall_connector_config, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pbox_uninstall_mp, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lab_uninstallconnectorservice, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lab_removingconnectorconfig, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lab_deleteMP, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbStatus, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // llbUninstallConnector
            // 
            resources.ApplyResources(this.llbUninstallConnector, "llbUninstallConnector");
            this.llbUninstallConnector.Name = "llbUninstallConnector";
            this.llbUninstallConnector.TabStop = true;
            this.llbUninstallConnector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbUninstallConnector_LinkClicked);
            // 
            // llbRemoveConnector
            // 
            resources.ApplyResources(this.llbRemoveConnector, "llbRemoveConnector");
            this.llbRemoveConnector.Name = "llbRemoveConnector";
            this.llbRemoveConnector.TabStop = true;
            this.llbRemoveConnector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbRemoveConnector_LinkClicked);
            // 
            // llbDeleteMP
            // 
            resources.ApplyResources(this.llbDeleteMP, "llbDeleteMP");
            this.llbDeleteMP.Name = "llbDeleteMP";
            this.llbDeleteMP.TabStop = true;
            this.llbDeleteMP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbDeleteMP_LinkClicked);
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
            // btn_uninstall_proceed
            // 
            resources.ApplyResources(this.btn_uninstall_proceed, "btn_uninstall_proceed");
            this.btn_uninstall_proceed.Name = "btn_uninstall_proceed";
            this.btn_uninstall_proceed.UseVisualStyleBackColor = true;
            this.btn_uninstall_proceed.Click += new System.EventHandler(this.btn_uninstall_proceed_Click);
            // 
            // btn_uninstall_close
            // 
            resources.ApplyResources(this.btn_uninstall_close, "btn_uninstall_close");
            this.btn_uninstall_close.Name = "btn_uninstall_close";
            this.btn_uninstall_close.UseVisualStyleBackColor = true;
            this.btn_uninstall_close.Click += new System.EventHandler(this.btn_uninstall_cancel_Click);
            // 
            // Uninstall
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.lab_unstall_status);
            this.Controls.Add(this.btn_uninstall_close);
            this.Controls.Add(this.btn_uninstall_proceed);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Uninstall";
            this.Load += new System.EventHandler(this.Uninstall_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbox_uninstall_mp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_uninstall_connector_config)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_uninstall_connectorservice)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lab_unstall_status;
        private System.ComponentModel.BackgroundWorker bWorker_uninstall;
        public System.Windows.Forms.Label lab_deleteMP;
        public System.Windows.Forms.Label lab_removingconnectorconfig;
        public System.Windows.Forms.Label lab_uninstallconnectorservice;
        public System.Windows.Forms.PictureBox pbox_uninstall_mp;
        public System.Windows.Forms.PictureBox pbox_uninstall_connector_config;
        public System.Windows.Forms.PictureBox pbox_uninstall_connectorservice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btn_uninstall_proceed;
        private System.Windows.Forms.Button btn_uninstall_close;
        private System.Windows.Forms.Label lbTasks;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.LinkLabel llbUninstallConnector;
        private System.Windows.Forms.LinkLabel llbRemoveConnector;
        private System.Windows.Forms.LinkLabel llbDeleteMP;
    }
}
