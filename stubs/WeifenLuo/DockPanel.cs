// Stand-in for the WeifenLuo DockPanel Suite (1.x API, WeifenLuo.WinFormsUI): only the members
// PELMENIX uses. Contents are laid out plainly: documents fill the panel, others dock at the bottom.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI
{
    public enum DocumentStyles
    {
        DockingMdi,
        DockingSdi
    }

    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }

    public interface IDockContent
    {
        void Show(DockPanel dockPanel);
    }

    /// <summary>
    /// Gives the content for a persist string read from a layout file, or null to leave it out.
    /// </summary>
    public delegate IDockContent DeserializeDockContent(string persistString);

    /// <summary>
    /// Panel that hosts DockContent forms, each under a caption bar.
    /// </summary>
    public class DockPanel : Panel
    {
        /// <summary>
        /// Contents in the order they were first shown.
        /// </summary>
        internal List<DockContent> Contents = new List<DockContent>();

        public DocumentStyles DocumentStyle { get; set; }

        public IDockContent ActiveAutoHideContent { get; set; }

        /// <summary>
        /// Shows, in file order, each content listed in the layout file that the delegate returns.
        /// </summary>
        public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Content"))
            {
                IDockContent content = deserializeContent(element.GetAttribute("PersistString"));
                if (content != null)
                {
                    content.Show(this);
                }
            }
        }

        /// <summary>
        /// Writes the persist string of every content now shown.
        /// </summary>
        public void SaveAsXml(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartElement("DockPanel");
                foreach (DockContent content in Contents)
                {
                    if (content.IsShown)
                    {
                        writer.WriteStartElement("Content");
                        writer.WriteAttributeString("PersistString", content.PersistString);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// A form shown inside a DockPanel, under a caption bar that shows TabText.
    /// </summary>
    public class DockContent : Form, IDockContent
    {
        private DockPanel dockPanel;
        private Panel pane;
        private Label caption;
        private Label closeButton;
        private string tabText;
        private bool showCloseButton = true;

        internal bool IsShown;

        public DockContent()
        {
            DockableAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
        }

        /// <summary>
        /// Caption text; Text when not set.
        /// </summary>
        public string TabText
        {
            get { return tabText ?? Text; }
            set
            {
                tabText = value;
                UpdateCaption();
            }
        }

        /// <summary>
        /// When true, Close only hides the content.
        /// </summary>
        public bool HideOnClose { get; set; }

        public bool CloseButton
        {
            get { return showCloseButton; }
            set
            {
                showCloseButton = value;
                UpdateCaption();
            }
        }

        public DockAreas DockableAreas { get; set; }

        /// <summary>
        /// The panel this content was shown in.
        /// </summary>
        public DockPanel DockPanel
        {
            get { return dockPanel; }
        }

        internal string PersistString
        {
            get { return GetPersistString(); }
        }

        protected virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        /// <summary>
        /// Shows the content in the panel: filling it when DockableAreas include Document, else
        /// at its bottom.
        /// </summary>
        public void Show(DockPanel dockPanel)
        {
            if (pane == null)
            {
                this.dockPanel = dockPanel;
                TopLevel = false;
                FormBorderStyle = FormBorderStyle.None;
                Dock = DockStyle.Fill;

                caption = new Label();
                caption.Dock = DockStyle.Top;
                caption.Height = 20;
                caption.TextAlign = ContentAlignment.MiddleLeft;
                caption.BackColor = SystemColors.ActiveCaption;
                caption.ForeColor = SystemColors.ActiveCaptionText;
                closeButton = new Label();
                closeButton.Text = "x";
                closeButton.Dock = DockStyle.Right;
                closeButton.Width = 20;
                closeButton.TextAlign = ContentAlignment.MiddleCenter;
                closeButton.Click += delegate { Close(); };
                caption.Controls.Add(closeButton);
                UpdateCaption();

                pane = new Panel();
                pane.Height = Height + caption.Height;
                pane.Controls.Add(this);
                pane.Controls.Add(caption);
                dockPanel.Controls.Add(pane);
                dockPanel.Contents.Add(this);
                if ((DockableAreas & DockAreas.Document) != 0)
                {
                    // Docking runs from the back of the z-order, so the filling pane goes last.
                    pane.Dock = DockStyle.Fill;
                    pane.BringToFront();
                }
                else
                {
                    pane.Dock = DockStyle.Bottom;
                }
            }
            Show();
        }

        /// <summary>
        /// Hides the content when HideOnClose is set; otherwise closes it and removes it from its
        /// panel.
        /// </summary>
        public new void Close()
        {
            if (HideOnClose)
            {
                Hide();
                return;
            }
            base.Close();
            if (pane != null)
            {
                dockPanel.Contents.Remove(this);
                dockPanel.Controls.Remove(pane);
                pane.Dispose();
                pane = null;
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            IsShown = value;
            if (pane != null)
            {
                pane.Visible = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateCaption();
        }

        private void UpdateCaption()
        {
            if (caption != null)
            {
                caption.Text = TabText;
                closeButton.Visible = showCloseButton;
            }
        }
    }
}
