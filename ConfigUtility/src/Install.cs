/*
 * Runs four setup steps on a background worker and shows each step's progress in a table of label,
 * image and link per step. Proceed starts bWorker_install, whose AutoInstall calls ServiceInstall,
 * CreateConnector, MpInstall and Optimization in that order on a new MainForm and marks each step
 * through helpers that pass the change to the dialog's thread. Each step's outcome is kept in
 * static MainForm flags. Cancel and the next dialog's Load use them to show past failures as
 * Pending and finished steps as Completed, so a rerun repeats only the unfinished steps. Cancel
 * also restores the main window's controls before closing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#region Install Form constructor
namespace ConfigUtility
{
    public partial class Install : Form
    {
        /// <summary>
        /// Replaced on every AutoInstall call; the step methods run on this instance, and the link
        /// handlers read their error texts from it.
        /// </summary>
        MainForm mainform;
        /// <summary>
        /// Set only by AutoInstall's closing check, so it stays false until a run finishes and
        /// Cancel before any run changes none of the install flags.
        /// </summary>
        bool install_status;
        public Install()
        {
            InitializeComponent();
           
                       
            StartPosition = FormStartPosition.CenterScreen;

            MaximizeBox = false;
            MinimizeBox = false;

            // AutoInstall runs a step whose link is enabled or reads Pending, so these blank texts
            // carry no status until a run or Load's restore sets one.
            llbImportMP.Text = "";
            llbInstallConnector.Text = "";
            llbCreateConnector.Text = "";
            llbOptimizeAgent.Text = "";
        }
        #endregion


        #region Install event for lable "lab_install_status"
        private void Install_Load(object sender, EventArgs e)
        {
            this.Icon = ConfigurationTool.Properties.Resources.FormImage;
            
            lab_install_status.Text = "";

            // The error flags outlive the dialog; when the last run ended with errors, each step
            // is shown as Pending if its flag is set, else Completed. Example: steps two and four
            // failed before, so links one and three read Completed and are skipped on the next
            // run, while two and four read Pending and run again.
            if (MainForm.isInstallError)
            {
                if (MainForm.isIntstallstepOneError)
                {
                    ExecutePendingAction(llbInstallConnector, pbox_install_connectorservice, lab_installconnectorservice);
                }
                else
                {
                    ExecuteSuccessAction(llbInstallConnector, pbox_install_connectorservice, lab_installconnectorservice);
                }
                if (MainForm.isIntstallstepTwoError)
                {
                    ExecutePendingAction(llbCreateConnector, pbox_install_connector_config, lab_createconnectorconfig);
                }
                else
                {
                    ExecuteSuccessAction(llbCreateConnector, pbox_install_connector_config, lab_createconnectorconfig);
                }
                if (MainForm.isIntstallstepThreeError)
                {
                    ExecutePendingAction(llbImportMP, pbox_install_mp, lab_importMP);
                }
                else
                {
                    ExecuteSuccessAction(llbImportMP, pbox_install_mp, lab_importMP);
                }
                if (MainForm.isIntstallstepFourError)
                {
                    ExecutePendingAction(llbOptimizeAgent, pbox_install_agent, lab_optimizeagent);
                }
                else
                {
                    ExecuteSuccessAction(llbOptimizeAgent, pbox_install_agent, lab_optimizeagent);
                }
            }

        }

        /// <summary>
        /// A run disables Proceed for the rest of this dialog's life, and Cancel takes that
        /// disabled state as proof that a run took place.
        /// </summary>
        private void btn_install_proceed_Click(object sender, EventArgs e)
        {
            if (bWorker_install.IsBusy)
            {
                btn_install_proceed.Enabled = true;
                return;
            }
            btn_install_proceed.Enabled = false;
            // The steps run on a pool thread so the dialog keeps painting; every control change
            // they make goes through Invoke.
            bWorker_install.RunWorkerAsync();
           
        }

        #endregion



        #region Cancel button
        private void btn_install_cancel_Click(object sender, EventArgs e)
        {
            // While the steps still run, Cancel waits for them: closing now would dispose the
            // dialog under the worker and record the run as ended.
            if (bWorker_install.IsBusy)
                return;
            // install_status is true only when every step succeeded; clearing the step flags
            // stops the next dialog from restoring stale states.
            if (install_status)
            {
                MainForm.Instance.UpdateConnectorServiceStatus();
                MainForm.Instance.btnautmaticuninstall.Enabled = true;
                MainForm.Instance.btnatumaticinstall.Enabled = false;
                MainForm.Instance.labautomaticsetup_status.Text = "Already installed";
                
                MainForm.isInstallError = false;
                MainForm.isIntstallstepOneError = false;
                MainForm.isIntstallstepTwoError = false;
                MainForm.isIntstallstepThreeError = false;
                MainForm.isIntstallstepFourError = false;
            }
            else if((!btn_install_proceed.Enabled) && (!install_status))
            {
                // Proceed disabled without full success means the run ended with errors; install
                // stays available and the flags let the next dialog restore step states.
                MainForm.Instance.UpdateConnectorServiceStatus();
                MainForm.Instance.btnautmaticuninstall.Enabled = true;
                MainForm.Instance.btnatumaticinstall.Enabled = true;
                MainForm.Instance.labautomaticsetup_status.Text = "Setup has been completed with errors.";
                
                MainForm.isInstallError = true; 
            }
            // These lines run on every close that gets past the busy check, including when Proceed
            // was never pressed, in which case neither branch above touched the flags.
            MainForm.Instance.tabsetup.Parent.Enabled = true;
            MainForm.Instance.btnok.Enabled = true;
            MainForm.Instance.btncancel.Enabled = true;
            MainForm.Instance.labProcesStatus.Text = "";
            MainForm.Instance.labProcesStatus.Visible = true;
            MainForm.Instance.Activate();
            this.Close();
            this.Dispose();
        }
        #endregion


        #region Install Background Thread ui components initialiazation, Start and Complete events
        private void bWorker_install_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so everything AutoInstall does to controls must go
            // through Invoke.
            AutoInstall();
        }

        private void bWorker_install_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bWorker_install.Dispose();
        }

        #endregion

        #region Auto installation
        private void AutoInstall()
        {
            // A new instance per run means the error texts shown by the link handlers belong to
            // this run only.
            mainform = new MainForm();
            #region ServiceInstall
            // The gate admits a link still enabled (fresh dialog or a step that failed here) or
            // one reading Pending (failure restored by Load); a Completed link is disabled and
            // skipped.
            if (llbInstallConnector.Enabled | llbInstallConnector.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_install_connectorservice, lab_installconnectorservice);
                // The step counts as successful only if the call leaves this true; clearing it
                // first keeps the previous step's result from carrying over.
                mainform.autoInstalltionStatus = false;
                mainform.ServiceInstall();

                if (mainform.autoInstalltionStatus)
                {
                    ExecuteSuccessAction(llbInstallConnector, pbox_install_connectorservice, lab_installconnectorservice);
                    MainForm.isIntstallstepOneError = false;
                }
                else
                {
                    ExecuteFailedAction(llbInstallConnector, pbox_install_connectorservice, lab_installconnectorservice);
                    // The flag is static on MainForm, so it outlives this dialog and drives the
                    // Pending states in Install_Load.
                    MainForm.isIntstallstepOneError = true;
                }
            }
            #endregion

            #region CreateConnector

            // Same gate as the first step; nothing in AutoInstall stops on an error, so this step
            // runs even when the service install failed.
            if (llbCreateConnector.Enabled | llbCreateConnector.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_install_connector_config, lab_createconnectorconfig);
                mainform.autoInstalltionStatus = false;
                mainform.CreateConnector();

                if (mainform.autoInstalltionStatus)
                {
                    ExecuteSuccessAction(llbCreateConnector, pbox_install_connector_config, lab_createconnectorconfig);
                    MainForm.isIntstallstepTwoError = false;
                }
                else
                {
                    ExecuteFailedAction(llbCreateConnector, pbox_install_connector_config, lab_createconnectorconfig);
                    MainForm.isIntstallstepTwoError = true;
                }
            }
            #endregion

            #region ImportMP
            // Same gate and result handling as the earlier steps, for MpInstall.
            if (llbImportMP.Enabled  | llbImportMP.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_install_mp, lab_importMP);
                mainform.autoInstalltionStatus = false;
                mainform.MpInstall();

                if (mainform.autoInstalltionStatus)
                {
                    ExecuteSuccessAction(llbImportMP, pbox_install_mp, lab_importMP);
                    MainForm.isIntstallstepThreeError = false;
                }
                else
                {
                    ExecuteFailedAction(llbImportMP, pbox_install_mp, lab_importMP);
                    MainForm.isIntstallstepThreeError = true;
                }
            }
            #endregion

            #region Optimization
            // Same gate and result handling again, for Optimization, the last step.
            if (llbOptimizeAgent.Enabled | llbOptimizeAgent.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_install_agent, lab_optimizeagent);
                mainform.autoInstalltionStatus = false;
                mainform.Optimization();

                if (mainform.autoInstalltionStatus)
                {
                    ExecuteSuccessAction(llbOptimizeAgent, pbox_install_agent, lab_optimizeagent);
                    MainForm.isIntstallstepFourError = false;
                }
                else
                {
                    ExecuteFailedAction(llbOptimizeAgent, pbox_install_agent, lab_optimizeagent);
                    MainForm.isIntstallstepFourError = true;
                }
            }
            #endregion

            #region Status(Success & Error)
            // The closing status and the main window's inputs are set on their own thread.
            Invoke(new Action(() =>
            {
                // Red text is set only by ExecuteFailedAction, so a step fails here only if it
                // failed in this run. Steps skipped as Completed are not counted, and neither are
                // Pending ones, which Load set to black.
                if (lab_installconnectorservice.ForeColor.Equals(Color.Red) | lab_createconnectorconfig.ForeColor.Equals(Color.Red) | lab_importMP.ForeColor.Equals(Color.Red) | lab_optimizeagent.ForeColor.Equals(Color.Red))
                {
                    install_status = false;
                    lab_install_status.ForeColor = Color.Red;
                    lab_install_status.Text = "Setup has been completed with errors.";
                    MainForm.Instance.UpdateReadOnlyStatus();
                }
                else
                {

                    install_status = true;
                    lab_install_status.Text = "Setup has been completed successfully.";
                    MainForm.Instance.UpdateReadOnlyStatus();
                }
            }));
            #endregion
        }
        #endregion

        #region Success/Failed action scribe

        /// <summary>
        /// Marks the step as running: bold label and the Process image. The bold font lays the task
        /// table out again, which rebuilds the links, so this too runs on the dialog's own thread.
        /// </summary>
        private void ExecuteProcessAction(PictureBox picturebox, Label label)
        {
            // Invoke blocks until the dialog's thread has applied the change, so the Process image
            // shows before the worker starts the long step call.
            if (InvokeRequired)
            {
                Invoke(new Action<PictureBox, Label>(ExecuteProcessAction), picturebox, label);
                return;
            }
            label.Font = new Font(label.Font, FontStyle.Bold);
            picturebox.Image = ConfigurationTool.Properties.Resources.Process;
        }

        /// <summary>
        /// Disabling the link with the text "Completed" is what makes AutoInstall skip this step
        /// on a rerun.
        /// </summary>
        private void ExecuteSuccessAction(LinkLabel llabel, PictureBox picturebox, Label label)
        {
            // The worker thread hands the change to the dialog's own thread, which paints the link.
            if (InvokeRequired)
            {
                Invoke(new Action<LinkLabel, PictureBox, Label>(ExecuteSuccessAction), llabel, picturebox, label);
                return;
            }
            label.Font = new Font(label.Font, FontStyle.Regular);
            picturebox.Image = ConfigurationTool.Properties.Resources.Ok;
            llabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            llabel.Text = "Completed";
            llabel.Enabled = false;
        }

        /// <summary>
        /// Leaves the link enabled with the text Error, so the user can click it for the step's
        /// message and AutoInstall's gate admits the step again. The red label color is what the
        /// closing check in AutoInstall counts as a failure.
        /// </summary>
        private void ExecuteFailedAction(LinkLabel llabel, PictureBox picturebox, Label label)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<LinkLabel, PictureBox, Label>(ExecuteFailedAction), llabel, picturebox, label);
                return;
            }
            picturebox.Image = ConfigurationTool.Properties.Resources.Error;
            llabel.Enabled = true;
            llabel.Text = "Error";
            llabel.LinkColor = System.Drawing.Color.Red;
            label.Font = new Font(label.Font, FontStyle.Regular);
            label.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// The link is disabled, but the text "Pending" still makes AutoInstall run the step
        /// again.
        /// </summary>
        private void ExecutePendingAction(LinkLabel llabel, PictureBox picturebox, Label label)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<LinkLabel, PictureBox, Label>(ExecutePendingAction), llabel, picturebox, label);
                return;
            }
            llabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            llabel.Text = "Pending";
            llabel.Enabled = false;
            // No image marks a step that has neither run nor failed in this dialog; the image
            // appears only when ExecuteProcessAction runs the step.
            picturebox.Image = null;
            label.Font = new Font(label.Font, FontStyle.Regular);
            // Resetting to black means the closing check in AutoInstall counts this step as failed
            // only if it fails again in the new run.
            label.ForeColor = System.Drawing.Color.Black;
        }

        #endregion

        #region Install method link label text control events
        private void llbInstallConnector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the error recorded by the MainForm instance created in the last AutoInstall
            // call.
            MessageBox.Show(mainform.installConnectorError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the error text CreateConnector left on the instance from the last run; only
        /// ExecuteFailedAction leaves an enabled link with text.
        /// </summary>
        private void llbCreateConnector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(mainform.CreateConnectorConfigError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void llbImportMP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the text MpInstall left on the last run's instance, as for the other step
            // links.
            MessageBox.Show(mainform.importMPError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void llbOptimizeAgent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the text Optimization left on the last run's instance, as for the other step
            // links.
            MessageBox.Show(mainform.agentOptimizeError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
    }
}
