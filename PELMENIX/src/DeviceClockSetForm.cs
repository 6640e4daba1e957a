/*
 * Lets the user pick a date and time and sends it to the active device as a CLK command. OK is
 * handled in code, so the dialog closes with OK only when the device accepts the time. Cancel
 * closes through its own DialogResult.
 */
using System;
using System.Windows.Forms;

namespace PELMENIX
{
    /// <summary>
    /// Picks a date and time and sets the module's clock to it.
    /// </summary>
    public class DeviceClockSetForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd/MM/yy HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(12, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(176, 20);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(32, 44);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.OnOK);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(113, 44);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // DeviceClockSetForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(200, 79);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dateTimePicker1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceClockSetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set module clock";
            this.ResumeLayout(false);
        }

        public DeviceClockSetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the picked time in the device's clock format, as the Diagnostics screen does.
        /// Ends OK only when the module takes it.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            string resVar;
            // Date, hour and minute go as comma-separated fields, as in "CLK dd/MM/yy,HH,mm".
            // ExecuteVar returns false when no answer comes or the answer is ERROR.
            if (Helper.GetActiveProtocol().ExecuteVar("CLK " + dateTimePicker1.Value.ToString("dd/MM/yy,HH,mm"), out resVar))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(Properties.Resources.OperationFailed, this.Text);
                // Abort, not Cancel, closes the dialog after the failure message, so the caller
                // can tell a refused clock from a user cancel.
                this.DialogResult = DialogResult.Abort;
            }
        }
    }
}
