/*
 * Shows the program's log4net output in a dockable panel that can float or dock at the bottom, and
 * closing it only hides it. The constructor builds a read-only text box and hands it to a nested
 * appender that log4net then calls for each event. Shutdown stops log4net for the whole process.
 */
using System;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using WeifenLuo.WinFormsUI;

namespace PELMENIX
{
    /// <summary>
    /// Dockable panel that shows the log4net output of the whole program.
    /// </summary>
    public class LoggerForm : DockContent
    {
        private System.ComponentModel.IContainer components = null;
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.TabIndex = 0;
            // 
            // LoggerForm
            // 
            this.ClientSize = new System.Drawing.Size(600, 120);
            this.Controls.Add(this.textBox1);
            this.DockableAreas = WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.DockBottom;
            this.HideOnClose = true;
            this.Name = "LoggerForm";
            this.TabText = "System log";
            this.Text = "System log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// From here on every logged event is also appended to the panel.
        /// </summary>
        public LoggerForm()
        {
            InitializeComponent();
            // Adds the appender at the root logger, so every logger reaches the box, but only
            // events logged after this point.
            log4net.Config.BasicConfigurator.Configure(new TextBoxAppender(textBox1));
        }

        /// <summary>
        /// Flushes and closes every appender. Nothing is logged after this.
        /// </summary>
        public void Shutdown()
        {
            LogManager.Shutdown();
        }

        /// <summary>
        /// Appends each rendered event to a text box, on the box's own thread.
        /// </summary>
        private class TextBoxAppender : AppenderSkeleton
        {
            private TextBox textBox;

            public TextBoxAppender(TextBox textBox)
            {
                this.textBox = textBox;
                // The level is padded to five characters, for example "14:07:05 INFO  ScreensForm
                // - text".
                this.Layout = new PatternLayout("%date{HH:mm:ss} %-5level %logger - %message%newline");
            }

            protected override void Append(LoggingEvent loggingEvent)
            {
                string text = RenderLoggingEvent(loggingEvent);
                if (textBox.InvokeRequired)
                {
                    // Queues the append without waiting, so a logging thread never blocks on the
                    // UI.
                    textBox.BeginInvoke(new MethodInvoker(delegate { textBox.AppendText(text); }));
                }
                else
                {
                    textBox.AppendText(text);
                }
            }
        }
    }
}
