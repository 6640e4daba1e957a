/*
 * Runs one device operation off the UI thread while the dialog shows a moving progress bar. The
 * constructor stores the operation and its screen and picks the status text. The Shown event
 * starts the worker, DoWork dispatches to the protocol or to DeviceScreen and leaves a bool in the
 * result, and the completion handler turns that bool, or an exception, into the dialog result. For
 * Open, workingProtocol must be set before the dialog is shown, since DoWork calls it without a
 * check.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using PELMENIX.Properties;

namespace PELMENIX
{
    /// <summary>
    /// Modal dialog that runs one device operation as soon as it is shown. It ends with OK on
    /// success; on failure it says so and ends with Abort.
    /// </summary>
    public class DeviceTasksForm : System.Windows.Forms.Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The operations the dialog can run.
        /// </summary>
        public enum DeviceOperation
        {
            Open,
            SendScreen,
            SendAll,
            ReceiveScreen,
            ReceiveAll
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// The link that Open opens. Set by the caller before the dialog is shown.
        /// </summary>
        public IProtocol workingProtocol;

        /// <summary>
        /// Fixed at construction. Read on the worker thread in DoWork and again on the UI thread
        /// when the worker completes.
        /// </summary>
        private DeviceOperation operation;
        private DeviceScreen screen;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 12);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(296, 23);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 44);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(296, 20);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // DeviceTasksForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 78);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceTasksForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.DeviceTasksForm_Shown);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The screen is used by SendScreen and ReceiveScreen only; the others pass null.
        /// </summary>
        public DeviceTasksForm(MainForm mainForm, DeviceOperation operation, DeviceScreen screen)
        {
            InitializeComponent();
            this.operation = operation;
            this.screen = screen;
            // The dialog takes the main form's title, which is reused as the message box caption
            // on failure.
            this.Text = mainForm.Text;
            switch (operation)
            {
                case DeviceOperation.Open:
                    statusLabel.Text = Resources.Connecting;
                    break;
                case DeviceOperation.SendScreen:
                case DeviceOperation.SendAll:
                    statusLabel.Text = Resources.SendingConfigurationParameters;
                    break;
                // Covers ReceiveScreen and ReceiveAll.
                default:
                    statusLabel.Text = Resources.ReceivingConfigurationParameters;
                    break;
            }
        }

        /// <summary>
        /// The operation runs off the UI thread, so the progress bar keeps moving.
        /// </summary>
        private void DeviceTasksForm_Shown(object sender, EventArgs e)
        {
            // Shown fires after the dialog is first displayed, so the status text and marquee are
            // visible before the work begins.
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each case stores a bool in e.Result, because the completion handler casts it to
            // bool.
            switch (operation)
            {
                case DeviceOperation.Open:
                    e.Result = workingProtocol.Open();
                    break;
                case DeviceOperation.SendScreen:
                    e.Result = screen.Send();
                    break;
                case DeviceOperation.SendAll:
                    // SendAll gives no result: having run is success.
                    DeviceScreen.SendAll();
                    e.Result = true;
                    break;
                case DeviceOperation.ReceiveScreen:
                    e.Result = screen.Receive();
                    break;
                case DeviceOperation.ReceiveAll:
                    e.Result = DeviceScreen.ReceiveAll();
                    break;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is tested first because reading Result on a worker that threw rethrows the
            // exception.
            if (e.Error == null && (bool)e.Result)
            {
                // Setting DialogResult on a modal dialog closes it. The return skips the failure
                // path.
                this.DialogResult = DialogResult.OK;
                return;
            }
            // A plain false result reaches this point too, but it has no exception and so is not
            // logged.
            if (e.Error != null)
            {
                log.Error(operation + " failed : " + e.Error.Message);
            }
            // Switching from Marquee to Blocks stops the animation, so the bar no longer suggests
            // that work is still running.
            progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            statusLabel.Text = (operation == DeviceOperation.Open) ? Resources.FailToConnect : Resources.OperationFailed;
            MessageBox.Show(this, statusLabel.Text, this.Text);
            // Abort closes the dialog and tells the caller that the operation failed.
            this.DialogResult = DialogResult.Abort;
        }
    }
}
