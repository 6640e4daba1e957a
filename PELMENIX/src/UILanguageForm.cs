/*
 * Shows a fixed-size dialog whose list positions map one to one onto the cultures array, so the
 * two must keep the same order and length. The constructor preselects the entry for the UI
 * thread's current language. OK sets the chosen culture on the resources and on the UI thread,
 * then setting DialogResult ends the dialog when it is shown modally. Cancel ends it through its
 * own DialogResult with nothing changed.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace PELMENIX
{
    /// <summary>
    /// Lets the user pick the language of the program. OK makes it the culture of the resources
    /// and of the UI thread; the caller reloads the texts.
    /// </summary>
    public class UILanguageForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Culture names in the order of the list items.
        /// </summary>
        private readonly string[] cultures = new string[] { "en", "pt" };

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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Items.AddRange(new object[] {
            "English",
            "Portuguese"});
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(176, 43);
            this.listBox1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(32, 66);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.OnOK);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(113, 66);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // UILanguageForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(200, 101);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UILanguageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UI language";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The current UI language is selected at start.
        /// </summary>
        public UILanguageForm()
        {
            InitializeComponent();
            // A language not in the array, such as "de", makes IndexOf return -1, which Math.Max
            // turns into 0, the English entry.
            listBox1.SelectedIndex = Math.Max(0, Array.IndexOf(cultures, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));
        }

        private void OnOK(object sender, EventArgs e)
        {
            Properties.Resources.Culture = new CultureInfo(cultures[listBox1.SelectedIndex]);
            Thread.CurrentThread.CurrentUICulture = Properties.Resources.Culture;
            this.DialogResult = DialogResult.OK;
        }
    }
}
