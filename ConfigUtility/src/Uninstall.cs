/*
 * Runs three uninstall steps in a dialog: Proceed starts a background worker that calls
 * ServiceUninstall, RemoveConnector and MpUninstall, in that order, on a fresh MainForm. Each step
 * has a row made of a label, an image and a link. The link's Text and Enabled state show the
 * step's outcome and also decide whether the next run repeats that step. Static error flags on
 * MainForm carry each step's result from one dialog instance to the next, so Load can restore
 * which steps remain. Cancel copies the final result back to MainForm.Instance and closes the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#region Uninstall Form constructor
namespace ConfigUtility
{
    public partial class Uninstall : Form
    {
        /// <summary>
        /// Holds the MainForm created by the latest AutoUnInstall run; the link handlers read their
        /// error text from it.
        /// </summary>
        MainForm mainform;
        /// <summary>
        /// Set to true only when the last run finished with no red step label. Cancel reads it to
        /// decide what to report to the main window; it stays false until a run finishes.
        /// </summary>
        bool uninstall_status;
        public Uninstall()
        {
            InitializeComponent();
           
                       
            StartPosition = FormStartPosition.CenterScreen;

            MaximizeBox = false;
            MinimizeBox = false;

            // Empty link text plus the default Enabled state makes AutoUnInstall run every step on
            // a first run, because its test is Enabled or Text "Pending".
            llbDeleteMP.Text = "";
            llbUninstallConnector.Text = "";
            llbRemoveConnector.Text = "";
        }
        #endregion


        #region Uninstall event for lable "lab_uninstaller_status"
        private void Uninstall_Load(object sender, EventArgs e)
        {
            this.Icon = ConfigurationTool.Properties.Resources.FormImage;
            
            lab_unstall_status.Text = "";

            // These flags come from an earlier dialog whose run ended with errors. A failed step
            // is shown as Pending and a good one as Completed, and that decides what the next
            // Proceed repeats. For example, if only step two failed, steps one and three become
            // disabled "Completed" links and only step two runs again.
            if (MainForm.isUnInstallError)
            {
                if (MainForm.isUnIntstallstepOneError)
                {
                    ExecutePendingAction(llbUninstallConnector, pbox_uninstall_connectorservice, lab_uninstallconnectorservice);
                }
                else
                {
                    ExecuteSuccessAction(llbUninstallConnector, pbox_uninstall_connectorservice, lab_uninstallconnectorservice);
                }
                if (MainForm.isUnIntstallstepTwoError)
                {
                    ExecutePendingAction(llbRemoveConnector, pbox_uninstall_connector_config, lab_removingconnectorconfig);
                }
                else
                {
                    ExecuteSuccessAction(llbRemoveConnector, pbox_uninstall_connector_config, lab_removingconnectorconfig);
                }
                if (MainForm.isUnIntstallstepThreeError)
                {
                    ExecutePendingAction(llbDeleteMP, pbox_uninstall_mp, lab_deleteMP);
                }
                else
                {
                    ExecuteSuccessAction(llbDeleteMP, pbox_uninstall_mp, lab_deleteMP);
                }
            }

        }

        private void btn_uninstall_proceed_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a click
            // during a run returns without starting another.
            if (bWorker_uninstall.IsBusy)
            {
                btn_uninstall_proceed.Enabled = true;
                return;
            }
            // Proceed stays disabled after the run, and Cancel takes that as the sign that a run
            // took place.
            btn_uninstall_proceed.Enabled = false;
            bWorker_uninstall.RunWorkerAsync();
           
        }

        #endregion



        #region Cancel button
        private void btn_uninstall_cancel_Click(object sender, EventArgs e)
        {
            // While the steps still run, Cancel waits for them: closing now would dispose the
            // dialog under the worker and record the run as ended.
            if (bWorker_uninstall.IsBusy)
                return;
            // A clean run puts the main window in the not-installed state and clears every step
            // flag, so the next dialog's Load restores nothing.
            if (uninstall_status)
            {
                MainForm.Instance.UpdateConnectorServiceStatus();
                MainForm.Instance.btnautmaticuninstall.Enabled = false;
                MainForm.Instance.btnatumaticinstall.Enabled = true;
                MainForm.Instance.labautomaticsetup_status.Text = "Not installed yet";
                
                MainForm.isUnInstallError = false;
                MainForm.isUnIntstallstepOneError = false;
                MainForm.isUnIntstallstepTwoError = false;
                MainForm.isUnIntstallstepThreeError = false;
            }
            else if((!btn_uninstall_proceed.Enabled) && (!uninstall_status))
            {
                // Reached when a run ended with errors: Proceed is disabled and the run did not
                // succeed. Setting isUnInstallError makes the next dialog restore the step states
                // from the per-step flags. If the dialog closes without a run, neither branch
                // touches the main window's setup state.
                MainForm.Instance.UpdateConnectorServiceStatus();
                MainForm.Instance.btnautmaticuninstall.Enabled = true;
                MainForm.Instance.btnatumaticinstall.Enabled = true;
                MainForm.Instance.labautomaticsetup_status.Text = "Setup has been completed with errors.";
                
                MainForm.isUnInstallError = true; 
            }
            // Whether or not a run happened, control goes back to the main window before the
            // dialog closes.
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


        #region Uninstall Background Thread ui components initialiazation, Start and Complete events
        private void bWorker_uninstall_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the step helpers hand their UI changes to the dialog's
            // thread through Invoke.
            AutoUnInstall();
        }

        private void bWorker_uninstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bWorker_uninstall.Dispose();
        }

        #endregion

        #region Auto Un installation
        private void AutoUnInstall()
        {
            // A new MainForm for each run does the work and reports each step's result through
            // autoUninstalltionStatus.
            mainform = new MainForm();
            #region ServiceUninstall
            // The step runs if its link is enabled or reads "Pending". The link is enabled on a
            // first run or after a failed run ("Error"), and "Pending" is set by Load. A
            // "Completed" link is disabled, so that step is skipped. The single | evaluates both
            // sides.
            if (llbUninstallConnector.Enabled | llbUninstallConnector.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_uninstall_connectorservice, lab_uninstallconnectorservice);
                // Cleared first, so the step counts as successful only if ServiceUninstall sets
                // the flag to true.
                mainform.autoUninstalltionStatus = false;
                mainform.ServiceUninstall();

                if (mainform.autoUninstalltionStatus)
                {
                    ExecuteSuccessAction(llbUninstallConnector, pbox_uninstall_connectorservice, lab_uninstallconnectorservice);
                    MainForm.isUnIntstallstepOneError = false;
                }
                else
                {
                    ExecuteFailedAction(llbUninstallConnector, pbox_uninstall_connectorservice, lab_uninstallconnectorservice);
                    MainForm.isUnIntstallstepOneError = true;
                }
            }
            #endregion

            #region RemoveConnector

            // Same test and sequence as the first step; a failure in an earlier step does not stop
            // this one.
            if (llbRemoveConnector.Enabled | llbRemoveConnector.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_uninstall_connector_config, lab_removingconnectorconfig);
                mainform.autoUninstalltionStatus = false;
                mainform.RemoveConnector();

                if (mainform.autoUninstalltionStatus)
                {
                    ExecuteSuccessAction(llbRemoveConnector, pbox_uninstall_connector_config, lab_removingconnectorconfig);
                    MainForm.isUnIntstallstepTwoError = false;
                }
                else
                {
                    ExecuteFailedAction(llbRemoveConnector, pbox_uninstall_connector_config, lab_removingconnectorconfig);
                    MainForm.isUnIntstallstepTwoError = true;
                }
            }
            #endregion

            #region DeleteMP
            // Third step; it runs whatever the first two steps returned.
            if (llbDeleteMP.Enabled  | llbDeleteMP.Text.Equals("Pending"))
            {

                ExecuteProcessAction(pbox_uninstall_mp, lab_deleteMP);
                mainform.autoUninstalltionStatus = false;
                mainform.MpUninstall();

                if (mainform.autoUninstalltionStatus)
                {
                    ExecuteSuccessAction(llbDeleteMP, pbox_uninstall_mp, lab_deleteMP);
                    MainForm.isUnIntstallstepThreeError = false;
                }
                else
                {
                    ExecuteFailedAction(llbDeleteMP, pbox_uninstall_mp, lab_deleteMP);
                    MainForm.isUnIntstallstepThreeError = true;
                }
            }
            #endregion

            #region Status(Success & Error)
            // The closing status and the main window's inputs are set on their own thread.
            Invoke(new Action(() =>
            {
                // ExecuteFailedAction is what leaves a step label red. Any one red label of the
                // three makes the whole run an error.
                if (lab_uninstallconnectorservice.ForeColor.Equals(Color.Red) | lab_removingconnectorconfig.ForeColor.Equals(Color.Red) | lab_deleteMP.ForeColor.Equals(Color.Red))
                {
                    // Cancel reads this false value, together with the disabled Proceed button, to
                    // mark the setup as completed with errors.
                    uninstall_status = false;
                    lab_unstall_status.ForeColor = Color.Red;
                    lab_unstall_status.Text = "Setup has been completed with errors.";
                    MainForm.Instance.UpdateReadOnlyStatus();
                }
                else
                {

                    // Only this branch lets Cancel reset the main window to "Not installed yet"
                    // and clear the step flags.
                    uninstall_status = true;
                    lab_unstall_status.Text = "Setup has been completed successfully.";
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
            if (InvokeRequired)
            {
                Invoke(new Action<PictureBox, Label>(ExecuteProcessAction), picturebox, label);
                return;
            }
            // A new Font is built from the current one, because a Font's style cannot be changed
            // in place.
            label.Font = new Font(label.Font, FontStyle.Bold);
            picturebox.Image = ConfigurationTool.Properties.Resources.Process;
        }

        /// <summary>
        /// Disables the link and sets its text to "Completed", so AutoUnInstall skips this step on
        /// any later run in this dialog.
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
        /// Leaves the link enabled and red, so clicking it opens the step's error text and the next
        /// run repeats the step. The red label is what the final status check looks for.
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
        /// Called only from Load. The link is disabled, but its "Pending" text still makes
        /// AutoUnInstall rerun the step. The black label means the status check counts the step as
        /// failed only if the rerun fails.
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
            // Clearing the image leaves the row blank until the rerun shows the Process image.
            picturebox.Image = null;
            label.Font = new Font(label.Font, FontStyle.Regular);
            label.ForeColor = System.Drawing.Color.Black;
        }

        #endregion

        #region Uninstall method link label text control events
        /// <summary>
        /// Shows the service-step error text that the last run's MainForm recorded, with the active
        /// form's caption as the title.
        /// </summary>
        private void llbUninstallConnector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(mainform.uninstallError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void llbRemoveConnector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same as the service link, but shows the text recorded for the configuration step.
            MessageBox.Show(mainform.removeConnectorConfigError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void llbDeleteMP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same again, showing the text recorded for the MP step.
            MessageBox.Show(mainform.deletMPError, Form.ActiveForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
    }
}
