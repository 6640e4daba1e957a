/*
 * A dockable panel, floating or docked at the bottom, that shows read-only help text given through
 * SetText. It has no close button and closing only hides it, so the same instance can be shown
 * again.
 */
using System;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI;

namespace PELMENIX
{
    public class HelpForm : DockContent
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.Azure;
            this.textBox1.CausesValidation = false;
            this.textBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBox1.HideSelection = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // HelpForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PELMENIX.Properties.Resources.background;
            this.CloseButton = false;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.DockableAreas = WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.DockBottom;
            this.HideOnClose = true;
            this.Name = "HelpForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public HelpForm()
        {
            InitializeComponent();
        }

        public void SetText(String text)
        {
            this.textBox1.Text = text;
        }
    }
}
