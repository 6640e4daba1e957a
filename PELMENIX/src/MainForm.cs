/*
 * Lets a user edit device parameters in template files and move them to and from a unit over a
 * serial-based link. On load, the device model is built from the default definition file, and the
 * connection toolbar is filled with the three protocol objects. The screens, help and optional log
 * panels are then created and docked from a saved layout, a fresh configuration is started, and
 * the splash is closed. Connecting runs a modal DeviceTasksForm, and only an OK result registers
 * the protocol with Helper, which IsOnline and the other commands read. File commands copy values
 * between the screens' controls and DeviceScreen, then to or from an INI template whose "Client
 * Info" section is handled here through Nini.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nini.Config;
using WeifenLuo.WinFormsUI;
using PELMENIX.Properties;
using log4net;

namespace PELMENIX
{
    /// <summary>
    /// Main window: hosts the dockable screens, help and log panels, the connection toolbar, and
    /// the template file commands.
    /// </summary>
    public class MainForm : Form
    {
        #region Members

        #region Privates

        private System.ComponentModel.IContainer components;

        private MenuStrip menuBar;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem newToolStripMenuItem1;
        private ToolStripMenuItem openToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem saveAsToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem printToolStripMenuItem1;
        private ToolStripMenuItem printPreviewToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem exitToolStripMenuItem1;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem sendScreenToolStripMenuItem;
        private ToolStripMenuItem receiveScreenToolStripMenuItem;
        private ToolStripMenuItem resetScreenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem sendAllToolStripMenuItem;
        private ToolStripMenuItem receiveAllToolStripMenuItem;
        private ToolStripMenuItem resetAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem uiLanguageToolStripMenuItem;
        private ToolStripMenuItem deviceLanguageToolStripMenuItem;
        private ToolStripMenuItem setModuleClockToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripMenuItem aboutToolStripMenuItem1;

        private StatusStrip statusBar;
        /// <summary>
        /// Spring is set, so this label takes whatever width the other status labels leave. Only
        /// SetStatusMessage writes it.
        /// </summary>
        private ToolStripStatusLabel StatusLabel;
        /// <summary>
        /// Only UpdateConnectionStatus writes this label, so it changes only when that method is
        /// called.
        /// </summary>
        private ToolStripStatusLabel connectionStatusLabel;

        /// <summary>
        /// Both dialogs default to the "act" extension and start in the relative folder
        /// "configurations". RestoreDirectory puts the working directory back after the dialog
        /// closes.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;

        private ToolStrip toolBar;
        private ToolStripButton newToolStripButton1;
        private ToolStripButton openToolStripButton1;
        private ToolStripButton saveToolStripButton1;
        private ToolStripButton sendAllToolStripButton;
        private ToolStripButton receiveAllToolStripButton;
        private ToolStripButton sendScreenToolStripButton;
        private ToolStripButton receiveScreenToolStripButton;

        private ToolStrip connectionBar;
        private ToolStripLabel ToolBoxConnection_LabelConnections;
        /// <summary>
        /// The items are the protocol objects themselves, not strings. DropDownList stops the user
        /// from typing a value, so SelectedIndex is always -1 or a valid index into protocols.
        /// </summary>
        private ToolStripComboBox ToolBoxConnection_ComboConnections;
        private ToolStripLabel ToolBoxConnection_LabelPorts;
        /// <summary>
        /// This list is sorted and keeps the default editable style. OnConnect reads Text rather
        /// than SelectedItem, so a port name typed by hand is accepted.
        /// </summary>
        private ToolStripComboBox ToolBoxConnection_ComboPorts;
        private ToolStripLabel ToolBoxConnection_LabelDestPhone;
        private ToolStripTextBox ToolBoxConnection_TextBoxDestPhone;
        private ToolStripLabel ToolBoxConnection_LabelInstallerCode;
        private ToolStripTextBox ToolBoxConnection_TextBoxInstallerCode;
        /// <summary>
        /// CheckOnClick toggles Checked on each click, but OnConnect never reads Checked. Its state
        /// comes from Text alone.
        /// </summary>
        private ToolStripButton ToolBoxConnection_ButtonConnect;

        /// <summary>
        /// SDI docking style. Its layout is written to and read from DockPanel.config by
        /// SaveDockableForms and InitDockableForms.
        /// </summary>
        private DockPanel dockPanel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Recreated on each InitDockableForms call. LoadFromXml uses it to resolve saved panel
        /// entries.
        /// </summary>
        private DeserializeDockContent _deserializeDockContent;
        /// <summary>
        /// InitDockableForms replaces this instance, including after a UI language change. A
        /// reference taken earlier then points at a form that has been closed.
        /// </summary>
        public ScreensForm screensForm;
        /// <summary>
        /// Null whenever ShowLog was off at the last InitDockableForms call.
        /// </summary>
        public LoggerForm loggerForm;
        public HelpForm helpForm;
        private ToolStripMenuItem helpPanelToolStripMenuItem;
        private ToolStripMenuItem systemLogPanelToolStripMenuItem;
        /// <summary>
        /// SetTitle writes this label. OnChangeUILanguage reads its trailing " *" back to recover
        /// the dirty flag, since no separate field stores it.
        /// </summary>
        private ToolStripStatusLabel activeConfigurationStatusLabel1;

        /// <summary>
        /// Only resource text is applied to this label, and no method here changes it.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator3;

        #endregion

        #region Protected/public

        /// <summary>
        /// Relative name, read by DeviceScreen at load and by OnNew. Unlike DockPanel.config, it is
        /// not combined with the executable directory here.
        /// </summary>
        public string defaultConfigFile = "device.def";
        /// <summary>
        /// An empty string means no template file is open. OnNew, OnSave, SetTitle and the client
        /// info methods all branch on this.
        /// </summary>
        public string activeConfigFile = "";

        #endregion

        #endregion

        #region Init/Destruct

        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose, so the container's components are
            // released on that path and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the form's own resources are released in every case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, applies localised text and layout from the form's resources by
        /// control name (the form itself under "$this"), and wires the events. The menu items share
        /// Control_MouseEnter/Leave for the help panel. Toolbar buttons reuse the menu handlers, so
        /// New, Open, Save, Send and Receive behave the same from either place. It must finish
        /// before MainForm_Load touches any control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuBar = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.sendAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uiLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setModuleClockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemLogPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.activeConfigurationStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.connectionBar = new System.Windows.Forms.ToolStrip();
            this.ToolBoxConnection_LabelConnections = new System.Windows.Forms.ToolStripLabel();
            this.ToolBoxConnection_ComboConnections = new System.Windows.Forms.ToolStripComboBox();
            this.ToolBoxConnection_LabelPorts = new System.Windows.Forms.ToolStripLabel();
            this.ToolBoxConnection_ComboPorts = new System.Windows.Forms.ToolStripComboBox();
            this.ToolBoxConnection_LabelDestPhone = new System.Windows.Forms.ToolStripLabel();
            this.ToolBoxConnection_TextBoxDestPhone = new System.Windows.Forms.ToolStripTextBox();
            this.ToolBoxConnection_LabelInstallerCode = new System.Windows.Forms.ToolStripLabel();
            this.ToolBoxConnection_TextBoxInstallerCode = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBoxConnection_ButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dockPanel = new WeifenLuo.WinFormsUI.DockPanel();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sendAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.receiveAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sendScreenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.receiveScreenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuBar.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.connectionBar.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuBar
            // 
            this.menuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem1});
            resources.ApplyResources(this.menuBar, "menuBar");
            this.menuBar.Name = "menuBar";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem1,
            this.openToolStripMenuItem1,
            this.toolStripSeparator4,
            this.saveToolStripMenuItem1,
            this.saveAsToolStripMenuItem1,
            this.toolStripSeparator6,
            this.printToolStripMenuItem1,
            this.printPreviewToolStripMenuItem1,
            this.toolStripSeparator9,
            this.exitToolStripMenuItem1});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            resources.ApplyResources(this.fileToolStripMenuItem1, "fileToolStripMenuItem1");
            // 
            // newToolStripMenuItem1
            // 
            resources.ApplyResources(this.newToolStripMenuItem1, "newToolStripMenuItem1");
            this.newToolStripMenuItem1.Name = "newToolStripMenuItem1";
            this.newToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.newToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.newToolStripMenuItem1.Click += new System.EventHandler(this.OnNew);
            // 
            // openToolStripMenuItem1
            // 
            resources.ApplyResources(this.openToolStripMenuItem1, "openToolStripMenuItem1");
            this.openToolStripMenuItem1.Name = "openToolStripMenuItem1";
            this.openToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.openToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.openToolStripMenuItem1.Click += new System.EventHandler(this.OnOpen);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // saveToolStripMenuItem1
            // 
            resources.ApplyResources(this.saveToolStripMenuItem1, "saveToolStripMenuItem1");
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.saveToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.OnSave);
            // 
            // saveAsToolStripMenuItem1
            // 
            this.saveAsToolStripMenuItem1.Name = "saveAsToolStripMenuItem1";
            resources.ApplyResources(this.saveAsToolStripMenuItem1, "saveAsToolStripMenuItem1");
            this.saveAsToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.saveAsToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.saveAsToolStripMenuItem1.Click += new System.EventHandler(this.OnSaveAs);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // printToolStripMenuItem1
            // 
            resources.ApplyResources(this.printToolStripMenuItem1, "printToolStripMenuItem1");
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.printToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.printToolStripMenuItem1.Click += new System.EventHandler(this.OnPrint);
            // 
            // printPreviewToolStripMenuItem1
            // 
            resources.ApplyResources(this.printPreviewToolStripMenuItem1, "printPreviewToolStripMenuItem1");
            this.printPreviewToolStripMenuItem1.Name = "printPreviewToolStripMenuItem1";
            this.printPreviewToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.printPreviewToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.printPreviewToolStripMenuItem1.Click += new System.EventHandler(this.OnPrintPreview);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.exitToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.OnExit);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendScreenToolStripMenuItem,
            this.receiveScreenToolStripMenuItem,
            this.resetScreenToolStripMenuItem,
            this.toolStripSeparator10,
            this.sendAllToolStripMenuItem,
            this.receiveAllToolStripMenuItem,
            this.resetAllToolStripMenuItem,
            this.toolStripSeparator14});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // sendScreenToolStripMenuItem
            // 
            this.sendScreenToolStripMenuItem.Image = global::PELMENIX.Properties.Resources.upload;
            this.sendScreenToolStripMenuItem.Name = "sendScreenToolStripMenuItem";
            resources.ApplyResources(this.sendScreenToolStripMenuItem, "sendScreenToolStripMenuItem");
            this.sendScreenToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.sendScreenToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.sendScreenToolStripMenuItem.Click += new System.EventHandler(this.OnSendScreen);
            // 
            // receiveScreenToolStripMenuItem
            // 
            this.receiveScreenToolStripMenuItem.Image = global::PELMENIX.Properties.Resources.download;
            this.receiveScreenToolStripMenuItem.Name = "receiveScreenToolStripMenuItem";
            resources.ApplyResources(this.receiveScreenToolStripMenuItem, "receiveScreenToolStripMenuItem");
            this.receiveScreenToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.receiveScreenToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.receiveScreenToolStripMenuItem.Click += new System.EventHandler(this.OnReceiveScreen);
            // 
            // resetScreenToolStripMenuItem
            // 
            this.resetScreenToolStripMenuItem.Image = global::PELMENIX.Properties.Resources.reset;
            resources.ApplyResources(this.resetScreenToolStripMenuItem, "resetScreenToolStripMenuItem");
            this.resetScreenToolStripMenuItem.Name = "resetScreenToolStripMenuItem";
            this.resetScreenToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.resetScreenToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.resetScreenToolStripMenuItem.Click += new System.EventHandler(this.OnResetScreen);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // sendAllToolStripMenuItem
            // 
            this.sendAllToolStripMenuItem.Image = global::PELMENIX.Properties.Resources.upload;
            resources.ApplyResources(this.sendAllToolStripMenuItem, "sendAllToolStripMenuItem");
            this.sendAllToolStripMenuItem.Name = "sendAllToolStripMenuItem";
            this.sendAllToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.sendAllToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.sendAllToolStripMenuItem.Click += new System.EventHandler(this.OnSendAll);
            // 
            // receiveAllToolStripMenuItem
            // 
            this.receiveAllToolStripMenuItem.Image = global::PELMENIX.Properties.Resources.download;
            resources.ApplyResources(this.receiveAllToolStripMenuItem, "receiveAllToolStripMenuItem");
            this.receiveAllToolStripMenuItem.Name = "receiveAllToolStripMenuItem";
            this.receiveAllToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.receiveAllToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.receiveAllToolStripMenuItem.Click += new System.EventHandler(this.OnReceiveAll);
            // 
            // resetAllToolStripMenuItem
            // 
            this.resetAllToolStripMenuItem.Image = global::PELMENIX.Properties.Resources.reset;
            this.resetAllToolStripMenuItem.Name = "resetAllToolStripMenuItem";
            resources.ApplyResources(this.resetAllToolStripMenuItem, "resetAllToolStripMenuItem");
            this.resetAllToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.resetAllToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.resetAllToolStripMenuItem.Click += new System.EventHandler(this.OnResetAll);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uiLanguageToolStripMenuItem,
            this.deviceLanguageToolStripMenuItem,
            this.setModuleClockToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // uiLanguageToolStripMenuItem
            // 
            this.uiLanguageToolStripMenuItem.Name = "uiLanguageToolStripMenuItem";
            resources.ApplyResources(this.uiLanguageToolStripMenuItem, "uiLanguageToolStripMenuItem");
            this.uiLanguageToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.uiLanguageToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.uiLanguageToolStripMenuItem.Click += new System.EventHandler(this.OnChangeUILanguage);
            // 
            // deviceLanguageToolStripMenuItem
            // 
            this.deviceLanguageToolStripMenuItem.Name = "deviceLanguageToolStripMenuItem";
            resources.ApplyResources(this.deviceLanguageToolStripMenuItem, "deviceLanguageToolStripMenuItem");
            this.deviceLanguageToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.deviceLanguageToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.deviceLanguageToolStripMenuItem.Click += new System.EventHandler(this.OnSetDeviceLanguageParameters);
            // 
            // setModuleClockToolStripMenuItem
            // 
            this.setModuleClockToolStripMenuItem.Name = "setModuleClockToolStripMenuItem";
            resources.ApplyResources(this.setModuleClockToolStripMenuItem, "setModuleClockToolStripMenuItem");
            this.setModuleClockToolStripMenuItem.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.setModuleClockToolStripMenuItem.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.setModuleClockToolStripMenuItem.Click += new System.EventHandler(this.OnSetDeviceClock);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpPanelToolStripMenuItem,
            this.systemLogPanelToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            // 
            // helpPanelToolStripMenuItem
            // 
            this.helpPanelToolStripMenuItem.Name = "helpPanelToolStripMenuItem";
            resources.ApplyResources(this.helpPanelToolStripMenuItem, "helpPanelToolStripMenuItem");
            this.helpPanelToolStripMenuItem.Click += new System.EventHandler(this.helpPanelToolStripMenuItem_Click);
            // 
            // systemLogPanelToolStripMenuItem
            // 
            this.systemLogPanelToolStripMenuItem.Name = "systemLogPanelToolStripMenuItem";
            resources.ApplyResources(this.systemLogPanelToolStripMenuItem, "systemLogPanelToolStripMenuItem");
            this.systemLogPanelToolStripMenuItem.Click += new System.EventHandler(this.systemLogPanelToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            resources.ApplyResources(this.aboutToolStripMenuItem1, "aboutToolStripMenuItem1");
            this.aboutToolStripMenuItem1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.aboutToolStripMenuItem1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.OnAbout);
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.SystemColors.Control;
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.activeConfigurationStatusLabel1,
            this.toolStripStatusLabel2,
            this.connectionStatusLabel});
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            // 
            // StatusLabel
            // 
            this.StatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.StatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.Spring = true;
            // 
            // activeConfigurationStatusLabel1
            // 
            this.activeConfigurationStatusLabel1.Name = "activeConfigurationStatusLabel1";
            resources.ApplyResources(this.activeConfigurationStatusLabel1, "activeConfigurationStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.connectionStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            resources.ApplyResources(this.connectionStatusLabel, "connectionStatusLabel");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "act";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.InitialDirectory = "configurations";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "act";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            this.saveFileDialog1.InitialDirectory = "configurations";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // connectionBar
            // 
            resources.ApplyResources(this.connectionBar, "connectionBar");
            this.connectionBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.connectionBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolBoxConnection_LabelConnections,
            this.ToolBoxConnection_ComboConnections,
            this.ToolBoxConnection_LabelPorts,
            this.ToolBoxConnection_ComboPorts,
            this.ToolBoxConnection_LabelDestPhone,
            this.ToolBoxConnection_TextBoxDestPhone,
            this.ToolBoxConnection_LabelInstallerCode,
            this.ToolBoxConnection_TextBoxInstallerCode,
            this.toolStripSeparator5,
            this.ToolBoxConnection_ButtonConnect,
            this.toolStripSeparator3});
            this.connectionBar.Name = "connectionBar";
            // 
            // ToolBoxConnection_LabelConnections
            // 
            this.ToolBoxConnection_LabelConnections.Name = "ToolBoxConnection_LabelConnections";
            resources.ApplyResources(this.ToolBoxConnection_LabelConnections, "ToolBoxConnection_LabelConnections");
            // 
            // ToolBoxConnection_ComboConnections
            // 
            this.ToolBoxConnection_ComboConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToolBoxConnection_ComboConnections.Name = "ToolBoxConnection_ComboConnections";
            resources.ApplyResources(this.ToolBoxConnection_ComboConnections, "ToolBoxConnection_ComboConnections");
            this.ToolBoxConnection_ComboConnections.SelectedIndexChanged += new System.EventHandler(this.OnConnectionTypeChange);
            // 
            // ToolBoxConnection_LabelPorts
            // 
            this.ToolBoxConnection_LabelPorts.Name = "ToolBoxConnection_LabelPorts";
            resources.ApplyResources(this.ToolBoxConnection_LabelPorts, "ToolBoxConnection_LabelPorts");
            // 
            // ToolBoxConnection_ComboPorts
            // 
            this.ToolBoxConnection_ComboPorts.Name = "ToolBoxConnection_ComboPorts";
            resources.ApplyResources(this.ToolBoxConnection_ComboPorts, "ToolBoxConnection_ComboPorts");
            this.ToolBoxConnection_ComboPorts.Sorted = true;
            this.ToolBoxConnection_ComboPorts.SelectedIndexChanged += new System.EventHandler(this.ToolBoxConnection_ComboPorts_SelectedIndexChanged);
            // 
            // ToolBoxConnection_LabelDestPhone
            // 
            this.ToolBoxConnection_LabelDestPhone.Name = "ToolBoxConnection_LabelDestPhone";
            resources.ApplyResources(this.ToolBoxConnection_LabelDestPhone, "ToolBoxConnection_LabelDestPhone");
            // 
            // ToolBoxConnection_TextBoxDestPhone
            // 
            this.ToolBoxConnection_TextBoxDestPhone.Name = "ToolBoxConnection_TextBoxDestPhone";
            resources.ApplyResources(this.ToolBoxConnection_TextBoxDestPhone, "ToolBoxConnection_TextBoxDestPhone");
            // 
            // ToolBoxConnection_LabelInstallerCode
            // 
            this.ToolBoxConnection_LabelInstallerCode.Name = "ToolBoxConnection_LabelInstallerCode";
            resources.ApplyResources(this.ToolBoxConnection_LabelInstallerCode, "ToolBoxConnection_LabelInstallerCode");
            // 
            // ToolBoxConnection_TextBoxInstallerCode
            // 
            this.ToolBoxConnection_TextBoxInstallerCode.Name = "ToolBoxConnection_TextBoxInstallerCode";
            resources.ApplyResources(this.ToolBoxConnection_TextBoxInstallerCode, "ToolBoxConnection_TextBoxInstallerCode");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // ToolBoxConnection_ButtonConnect
            // 
            resources.ApplyResources(this.ToolBoxConnection_ButtonConnect, "ToolBoxConnection_ButtonConnect");
            this.ToolBoxConnection_ButtonConnect.CheckOnClick = true;
            this.ToolBoxConnection_ButtonConnect.Image = global::PELMENIX.Properties.Resources.Modem;
            this.ToolBoxConnection_ButtonConnect.Margin = new System.Windows.Forms.Padding(0);
            this.ToolBoxConnection_ButtonConnect.Name = "ToolBoxConnection_ButtonConnect";
            this.ToolBoxConnection_ButtonConnect.Padding = new System.Windows.Forms.Padding(10);
            this.ToolBoxConnection_ButtonConnect.Click += new System.EventHandler(this.OnConnect);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.DocumentStyles.DockingSdi;
            this.dockPanel.Name = "dockPanel";
            // 
            // toolBar
            // 
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton1,
            this.openToolStripButton1,
            this.saveToolStripButton1,
            this.toolStripSeparator1,
            this.sendAllToolStripButton,
            this.receiveAllToolStripButton,
            this.toolStripSeparator2,
            this.sendScreenToolStripButton,
            this.receiveScreenToolStripButton});
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Name = "toolBar";
            // 
            // newToolStripButton1
            // 
            this.newToolStripButton1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.newToolStripButton1, "newToolStripButton1");
            this.newToolStripButton1.Name = "newToolStripButton1";
            this.newToolStripButton1.Click += new System.EventHandler(this.OnNew);
            // 
            // openToolStripButton1
            // 
            this.openToolStripButton1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.openToolStripButton1, "openToolStripButton1");
            this.openToolStripButton1.Name = "openToolStripButton1";
            this.openToolStripButton1.Click += new System.EventHandler(this.OnOpen);
            // 
            // saveToolStripButton1
            // 
            this.saveToolStripButton1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.saveToolStripButton1, "saveToolStripButton1");
            this.saveToolStripButton1.Name = "saveToolStripButton1";
            this.saveToolStripButton1.Click += new System.EventHandler(this.OnSave);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // sendAllToolStripButton
            // 
            this.sendAllToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.sendAllToolStripButton.Image = global::PELMENIX.Properties.Resources.upload;
            resources.ApplyResources(this.sendAllToolStripButton, "sendAllToolStripButton");
            this.sendAllToolStripButton.Name = "sendAllToolStripButton";
            this.sendAllToolStripButton.Click += new System.EventHandler(this.OnSendAll);
            // 
            // receiveAllToolStripButton
            // 
            this.receiveAllToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.receiveAllToolStripButton.Image = global::PELMENIX.Properties.Resources.download;
            resources.ApplyResources(this.receiveAllToolStripButton, "receiveAllToolStripButton");
            this.receiveAllToolStripButton.Name = "receiveAllToolStripButton";
            this.receiveAllToolStripButton.Click += new System.EventHandler(this.OnReceiveAll);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // sendScreenToolStripButton
            // 
            this.sendScreenToolStripButton.Image = global::PELMENIX.Properties.Resources.upload;
            resources.ApplyResources(this.sendScreenToolStripButton, "sendScreenToolStripButton");
            this.sendScreenToolStripButton.Name = "sendScreenToolStripButton";
            this.sendScreenToolStripButton.Click += new System.EventHandler(this.OnSendScreen);
            // 
            // receiveScreenToolStripButton
            // 
            this.receiveScreenToolStripButton.Image = global::PELMENIX.Properties.Resources.download;
            resources.ApplyResources(this.receiveScreenToolStripButton, "receiveScreenToolStripButton");
            this.receiveScreenToolStripButton.Name = "receiveScreenToolStripButton";
            this.receiveScreenToolStripButton.Click += new System.EventHandler(this.OnReceiveScreen);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.connectionBar);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuBar);
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuBar.ResumeLayout(false);
            this.menuBar.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.connectionBar.ResumeLayout(false);
            this.connectionBar.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties

        /// <summary>
        /// Online only when an active protocol has been set and its link is open. Having a protocol
        /// set is not enough.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                // The && stops evaluation at null, so IsOpen is never called on a missing
                // protocol.
                return ((Helper.GetActiveProtocol() != null) && Helper.GetActiveProtocol().IsOpen());
            }
        }

        /// <summary>
        /// Reports the type of the active protocol, whether or not its link is open.
        /// </summary>
        public bool IsSMS
        {
            get
            {
                // The is test also matches any subclass of SMSProtocol.
                return ((Helper.GetActiveProtocol() != null) && (Helper.GetActiveProtocol() is SMSProtocol));
            }
        }

        /// <summary>
        /// Reads and writes the toolbar text box directly, with no validation. LoadClientInfo uses
        /// it to copy the template's phone into the box.
        /// </summary>
        public string ConnectionPhone
        {
            get
            {
                return ToolBoxConnection_TextBoxDestPhone.Text;
            }

            set
            {
                ToolBoxConnection_TextBoxDestPhone.Text = value;
            }
        }

        /// <summary>
        /// Same pattern for the installer code box. LoadClientInfo sets it from the template.
        /// </summary>
        public string ConnectionInstallerCode
        {
            get
            {
                return ToolBoxConnection_TextBoxInstallerCode.Text;
            }

            set
            {
                ToolBoxConnection_TextBoxInstallerCode.Text = value;
            }
        }

        #endregion

        #region Privates

        /// <summary>
        /// The order here must match the case numbers in OnConnectionTypeChange. That switch casts
        /// by index: 0 Direct, 1 Dialup, 2 SMS. GetPorts and ComboPorts_SelectedIndexChanged cast
        /// every entry to COMProtocolBase.
        /// </summary>
        private readonly IProtocol[] protocols = new IProtocol[]{
            new DirectProtocol(),
            new DialupProtocol(),
            new SMSProtocol()
        };

        /// <summary>
        /// Started once by StartSplash and never reset, so StopSplash measures from the form's
        /// construction.
        /// </summary>
        private readonly Stopwatch splashStopWatch = new Stopwatch();
        /// <summary>
        /// Field initialisers run before the constructor body, so this form already exists when
        /// StartSplash shows it.
        /// </summary>
        private Splash sp = new Splash();

        #endregion

        #region Publics

        /// <summary>
        /// The splash is shown before InitializeComponent so it is visible while the form is built.
        /// The splash timer starts here too.
        /// </summary>
        public MainForm()
        {
            // Splash first
            StartSplash();
            InitializeComponent();
        }

        /// <summary>
        /// Order matters. Screens must be initialised before the dockable forms use them.
        /// InitConnectionToolStrip runs while screensForm is still null, which only works because
        /// the protocol at index 0 never touches screensForm. OnNew needs screensForm, so it runs
        /// after InitDockableForms.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The device model is loaded from the relative name as it stands. OnNew later reads
            // the same defaults into it again.
            DeviceScreen.Init(defaultConfigFile);
            InitConnectionToolStrip();
            InitDockableForms();
            // Run once the panels exist so the status label shows the starting link state before
            // the first configuration loads.
            UpdateConnectionStatus();

            // Start a new config at begining
            OnNew(null, null);
            // Blocks until the splash has been up about 3 seconds in total.
            StopSplash();
        }

        /// <summary>
        /// The dock layout is saved and the logger shut down only when the user confirms. A
        /// cancelled close changes nothing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only Yes proceeds. No, or dismissing the box, leaves the window open.
            if (MessageBox.Show(Resources.AreYouSureYouWantToQuit, this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                // Cancelling skips both the layout save and the logger shutdown, so a later quit
                // still performs them.
                e.Cancel = true;
            }
            else
            {
                // Saved while the panels are still open, so their current dock positions are
                // written.
                SaveDockableForms();
                // Null when the log panel was never created because ShowLog was off.
                if (loggerForm != null)
                {
                    loggerForm.Shutdown();
                }
            }
        }

        #endregion

        #region GUI functions
        /// <summary>
        /// Closes any existing panels and creates new instances. This also runs after a UI language
        /// change. The saved layout must then bind to the new instances, which
        /// GetContentFromPersistString returns.
        /// </summary>
        private void InitDockableForms()
        {
            if (screensForm != null)
            {
                screensForm.Close();
                screensForm = null;
            }
            // The new screens form starts unfilled. Callers such as OnNew or OnChangeUILanguage
            // sync values into it afterwards.
            screensForm = new ScreensForm();

            if (helpForm != null)
            {
                helpForm.Close();
                helpForm = null;
            }
            helpForm = new HelpForm();

            if (loggerForm != null)
            {
                loggerForm.Close();
                loggerForm = null;
            }
            // With ShowLog off, loggerForm stays null. Every later use of it is guarded by the
            // same setting or by a null check.
            if (Settings.Default.ShowLog == true)
            {
                loggerForm = new LoggerForm();
            }
            _deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // The layout file sits next to the executable, not in the working directory.
            // SaveDockableForms must use the same path.
            String dockConfigDiskFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
            if (File.Exists(dockConfigDiskFile))
            {
                log.Debug("GUI settings found; Attempting to load...");
                // Each panel entry in the file is resolved through GetContentFromPersistString
                // before it is placed.
                dockPanel.LoadFromXml(dockConfigDiskFile, _deserializeDockContent);
                log.Debug("Successfully loaded previously used GUI layout.");
            }
            else
            {
                // With no layout file, each panel is shown in the order SetDefaultGui lists it.
                SetDefaultGui();
            }
        }

        private void SaveDockableForms()
        {
            // Same path as InitDockableForms. Any existing file is overwritten.
            String dockConfigDiskFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
            // The entries written here are later compared with typeof(...).ToString() in
            // GetContentFromPersistString. Renaming or moving a panel class stops older layout
            // files from matching it.
            dockPanel.SaveAsXml(dockConfigDiskFile);
        }

        /// <summary>
        /// Maps each persisted panel type name to the current instance. Returning null drops that
        /// panel from the loaded layout. This is how the log panel is kept hidden when ShowLog is
        /// off, and how unknown entries are skipped.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            // Exact string comparison on the full type name.
            if (persistString == typeof(ScreensForm).ToString())
            {
                return screensForm;
            }

            if (persistString == typeof(LoggerForm).ToString())
            {
                if (Settings.Default.ShowLog == true)
                {
                    return loggerForm;
                }

                else
                {
                    return null;
                }
            }

            if (persistString == typeof(HelpForm).ToString())
            {
                return helpForm;
            }
            // Unknown entries are only logged at debug level, and the rest of the layout still
            // loads.
            log.Debug(string.Format("Could not load default layout for a window: {0}", persistString));
            return null;
        }

        /// <summary>
        /// Used only when no layout file exists. The log panel is created only when ShowLog is on,
        /// so its Show must stay under the same check.
        /// </summary>
        private void SetDefaultGui()
        {
            log.Debug("No GUI layout settings found; Using defaults.");
            // screensForm is created on every InitDockableForms call, so it needs no guard, unlike
            // the log panel.
            screensForm.Show(dockPanel);
            if (Settings.Default.ShowLog == true)
            {
                loggerForm.Show(dockPanel);
            }
            // The help panel is always created, so it is always shown in the default layout.
            helpForm.Show(dockPanel);

        }

        #endregion

        #region Toolstrip management

        /// <summary>
        /// Clearing the list and then setting index 0 raises OnConnectionTypeChange. That refreshes
        /// the port list and the field states for the first protocol.
        /// </summary>
        private void InitConnectionToolStrip()
        {
            // Init connection combobox list.
            ToolBoxConnection_ComboConnections.Items.Clear();
            // Insert at i keeps the list order the same as the array, which the index-based switch
            // in OnConnectionTypeChange depends on.
            for (int i = 0; i < protocols.Length; i++)
            {
                ToolBoxConnection_ComboConnections.Items.Insert(i, protocols[i]);
            }
            // Even when the previous selection was 0, the list was just cleared, so this is a new
            // selection and the change handler runs.
            ToolBoxConnection_ComboConnections.SelectedIndex = 0;
            ToolBoxConnection_ComboConnections.Focus();
            // Re-enabled on every call, including the rebuild after a UI language change.
            ToolBoxConnection_ButtonConnect.Enabled = true;
        }

        /// <summary>
        /// Lists the ports Windows reports. The last used port from settings is added even if
        /// absent, so it stays selectable. For example, COM3 is missing from the list but is still
        /// offered.
        /// </summary>
        private void GetPorts()
        {
            ToolBoxConnection_ComboPorts.Items.Clear();
            // getting all available com ports:
            foreach (string s in SerialPort.GetPortNames())
            {
                ToolBoxConnection_ComboPorts.Items.Add(s);
            }
            // Contains uses string equality, so the saved name is added only when no entry matches
            // it exactly.
            if (!ToolBoxConnection_ComboPorts.Items.Contains(Settings.Default.ComPort))
            {
                ToolBoxConnection_ComboPorts.Items.Add(Settings.Default.ComPort);
            }

            // Preselects whatever port the chosen protocol already holds. If that name is not in
            // the list, nothing ends up selected.
            COMProtocolBase current = ((COMProtocolBase)ToolBoxConnection_ComboConnections.SelectedItem);
            // Setting SelectedItem raises ComboPorts_SelectedIndexChanged, which writes the same
            // name back to the protocol.
            ToolBoxConnection_ComboPorts.SelectedItem = current.ComPort.PortName;
        }

        /// <summary>
        /// Enables the phone and installer code fields only for dialup and SMS. For those two, it
        /// prefills from the loaded client template, falling back to the last used values in
        /// settings when the template field is empty.
        /// </summary>
        private void OnConnectionTypeChange(object sender, EventArgs e)
        {
            // An index of -1, when nothing is selected, falls to the default case and changes
            // nothing.
            switch (ToolBoxConnection_ComboConnections.SelectedIndex)
            {
                case 0:
                    ToolBoxConnection_LabelInstallerCode.Enabled = false;
                    ToolBoxConnection_TextBoxInstallerCode.Enabled = false;
                    ToolBoxConnection_LabelDestPhone.Enabled = false;
                    ToolBoxConnection_TextBoxDestPhone.Enabled = false;
                    ToolBoxConnection_ButtonConnect.Enabled = true;
                    GetPorts();
                    break;
                case 1:
                    ToolBoxConnection_LabelInstallerCode.Enabled = true;
                    ToolBoxConnection_TextBoxInstallerCode.Enabled = true;
                    ToolBoxConnection_LabelDestPhone.Enabled = true;
                    ToolBoxConnection_TextBoxDestPhone.Enabled = true;

                    // The template value wins when it is non-empty. For example, with ClientPhone
                    // "" the box shows Settings.Default.DestPhone; with any other ClientPhone it
                    // shows that value. Either way, whatever the user typed is replaced each time
                    // the type changes.
                    ToolBoxConnection_TextBoxDestPhone.Text = (screensForm.ClientPhone == "") ? Settings.Default.DestPhone : screensForm.ClientPhone;
                    ToolBoxConnection_TextBoxInstallerCode.Text = (screensForm.ClientInstallerCode == "") ? Settings.Default.InstallerCode : screensForm.ClientInstallerCode;
                    ToolBoxConnection_ButtonConnect.Enabled = true;
                    GetPorts();
                    break;
                // Identical to case 1. SMS uses the same phone and code fields as dialup.
                case 2:
                    ToolBoxConnection_LabelInstallerCode.Enabled = true;
                    ToolBoxConnection_TextBoxInstallerCode.Enabled = true;
                    ToolBoxConnection_LabelDestPhone.Enabled = true;
                    ToolBoxConnection_TextBoxDestPhone.Enabled = true;
                    ToolBoxConnection_TextBoxDestPhone.Text = (screensForm.ClientPhone == "") ? Settings.Default.DestPhone : screensForm.ClientPhone;
                    ToolBoxConnection_TextBoxInstallerCode.Text = (screensForm.ClientInstallerCode == "") ? Settings.Default.InstallerCode : screensForm.ClientInstallerCode;
                    ToolBoxConnection_ButtonConnect.Enabled = true;
                    GetPorts();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// One button toggles connect and disconnect. The state is read from the button text, so
        /// that text must always be Resources.Connect or Resources.Disconnect.
        /// </summary>
        private void OnConnect(object sender, EventArgs e)
        {
            // The selected item is the same object held in the protocols array, so port, phone and
            // code set below stay on it across later connects.
            IProtocol workingProtocol = (IProtocol)ToolBoxConnection_ComboConnections.SelectedItem;

            #region DISCONNECT
            if (ToolBoxConnection_ButtonConnect.Text == Resources.Disconnect)
            {
                // The connection combo is disabled while connected, so the selected protocol is
                // still the one that was opened.
                workingProtocol.Close();
                // Clearing the active protocol makes IsOnline false for every command that checks
                // it.
                Helper.SetActiveProtocol(null);

                UpdateConnectionStatus();
                SetStatusMessage(Resources.DeviceDisconnected);
                ToolBoxConnection_ButtonConnect.Text = Resources.Connect;
                ToolBoxConnection_ComboConnections.Enabled = true;
                ToolBoxConnection_LabelPorts.Enabled = true;
                ToolBoxConnection_ComboPorts.Enabled = true;
                // Connecting disabled the phone and code boxes. Re-running the type change
                // re-enables them to match the selected protocol.
                OnConnectionTypeChange(sender, e);
                // Called after the fields are restored, so diagnostics are cleared for the offline
                // state.
                screensForm.ResetDiagnostics();
                EnableButtons();
                return;
            }
            #endregion

            #region CONNECT
            // An empty port name stops the attempt before any setting is stored.
            if (ToolBoxConnection_ComboPorts.Text == "")
            {
                MessageBox.Show(Resources.NoComPortSelected, this.Text);
                return;
            }
            else
            {
                // This and the values below are written to disk only by the Save call further
                // down, which the early returns skip.
                Settings.Default.ComPort = ToolBoxConnection_ComboPorts.Text;
            }
            // Direct needs only the port name. Dialup and SMS also require a non-empty phone and
            // installer code, checked in that order.
            if (workingProtocol.GetType() == typeof(DirectProtocol))
            {
                ((DirectProtocol)workingProtocol).ComPort.PortName = ToolBoxConnection_ComboPorts.Text;
            }
            else if (workingProtocol.GetType() == typeof(DialupProtocol))
            {
                // The phone is checked first. With both boxes empty, only the NoDestPhone message
                // is shown.
                if (ToolBoxConnection_TextBoxDestPhone.Text == "")
                {
                    MessageBox.Show(Resources.NoDestPhone, this.Text);
                    return;
                }
                else if (ToolBoxConnection_TextBoxInstallerCode.Text == "")
                {
                    MessageBox.Show(Resources.NoInstallerCode, this.Text);
                    return;
                }
                else
                {
                    ((DialupProtocol)workingProtocol).InstallerCodeNumber = ToolBoxConnection_TextBoxInstallerCode.Text;
                    ((DialupProtocol)workingProtocol).DestPhoneNumber = ToolBoxConnection_TextBoxDestPhone.Text;
                    ((DialupProtocol)workingProtocol).ComPort.PortName = ToolBoxConnection_ComboPorts.Text;

                    // The settings take the values just stored on the protocol, so they match what
                    // the connect attempt uses.
                    Settings.Default.DestPhone = ((DialupProtocol)workingProtocol).DestPhoneNumber;
                    Settings.Default.InstallerCode = ((DialupProtocol)workingProtocol).InstallerCodeNumber;
                }
            }
            else if (workingProtocol.GetType() == typeof(SMSProtocol))
            {
                // Same checks and ordering as the dialup branch.
                if (ToolBoxConnection_TextBoxDestPhone.Text == "")
                {
                    MessageBox.Show(Resources.NoDestPhone, this.Text);
                    return;
                }
                else if (ToolBoxConnection_TextBoxInstallerCode.Text == "")
                {
                    MessageBox.Show(Resources.NoInstallerCode, this.Text);
                    return;
                }
                else
                {
                    ((SMSProtocol)workingProtocol).InstallerCodeNumber = ToolBoxConnection_TextBoxInstallerCode.Text;
                    ((SMSProtocol)workingProtocol).DestPhoneNumber = ToolBoxConnection_TextBoxDestPhone.Text;
                    ((SMSProtocol)workingProtocol).ComPort.PortName = ToolBoxConnection_ComboPorts.Text;

                    Settings.Default.DestPhone = ((SMSProtocol)workingProtocol).DestPhoneNumber;
                    Settings.Default.InstallerCode = ((SMSProtocol)workingProtocol).InstallerCodeNumber;
                }
            }
            // Port, phone and code are persisted before the attempt, so they are kept even when
            // connecting fails.
            Settings.Default.Save();

            // Set before the modal dialog, so the status bar shows it while the open is in
            // progress.
            SetStatusMessage(Resources.Connecting);
            // The dialog performs the open. Only an OK result makes this protocol the active one
            // and locks the connection fields.
            DeviceTasksForm dialog = new DeviceTasksForm(this, DeviceTasksForm.DeviceOperation.Open, null);
            dialog.workingProtocol = workingProtocol;
            // ShowDialog blocks until the dialog closes. Any result other than OK counts as a
            // failure.
            bool result = (dialog.ShowDialog() == DialogResult.OK);
            if (result == true)
            {
                // From here on, IsOnline depends only on whether this protocol's link stays open.
                Helper.SetActiveProtocol(workingProtocol);
                SetStatusMessage(Resources.DeviceConnected);
                // The button text now selects the disconnect branch on the next click.
                ToolBoxConnection_ButtonConnect.Text = Resources.Disconnect;
                // Locking the protocol and port lists keeps the selection equal to the active
                // protocol, which the disconnect branch relies on.
                ToolBoxConnection_ComboConnections.Enabled = false;
                ToolBoxConnection_LabelPorts.Enabled = false;
                ToolBoxConnection_ComboPorts.Enabled = false;
                ToolBoxConnection_TextBoxInstallerCode.Enabled = false;
                ToolBoxConnection_TextBoxDestPhone.Enabled = false;
            }
            else
            {
                // On failure the button still reads Connect and the fields stay editable, so the
                // user can change them and retry.
                SetStatusMessage(Resources.FailToConnect);
            }
            // Refreshed on both outcomes so the label matches the actual link state.
            UpdateConnectionStatus();
            EnableButtons();
            #endregion
        }


        private void EnableButtons()
        {
        }

        /// <summary>
        /// Keeps the selected protocol's port name in step with the list. SelectedItem is null
        /// while the list is being cleared or nothing matches.
        /// </summary>
        private void ToolBoxConnection_ComboPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            COMProtocolBase current = ((COMProtocolBase)ToolBoxConnection_ComboConnections.SelectedItem);
            // The null check covers list clears and names that were not found, so PortName is left
            // unchanged in those cases.
            if (ToolBoxConnection_ComboPorts.SelectedItem != null)
            {
                // The items are port name strings, so ToString returns the name itself.
                current.ComPort.PortName = ToolBoxConnection_ComboPorts.SelectedItem.ToString();
            }
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Builds the tab and status text. For example, with activeConfigFile "C:\cfg\client.act"
        /// and isDirty true, the text is ActiveTemplate + " client.act *".
        /// </summary>
        public void SetTitle(bool isDirty)
        {
            String activeConfigurationTitle = "";
            if (this.activeConfigFile == "")
            {
                // The two resources are joined directly, without the space the other branch
                // inserts.
                activeConfigurationTitle = Resources.ActiveTemplate + Resources.NoTemplateLoaded;
            }
            else
            {
                // GetFileName drops the folder, so only the file name and the optional " *"
                // appear.
                activeConfigurationTitle = Resources.ActiveTemplate + " " + Path.GetFileName(activeConfigFile) + ((isDirty) ? " *" : "");
            }
            // The same string goes to the screens tab and the status label. OnChangeUILanguage
            // reads the " *" suffix back from the label.
            screensForm.TabText = activeConfigurationTitle;
            activeConfigurationStatusLabel1.Text = activeConfigurationTitle;
        }

        public void SetStatusMessage(string message)
        {
            StatusLabel.Text = message;
            // Every status message is also logged at info level, so the log shows the same
            // sequence of messages.
            log.Info(message);
        }

        /// <summary>
        /// When online, the text reads StatusOnline + " ( " + protocol text + " ) "; otherwise it
        /// is StatusOffline.
        /// </summary>
        public void UpdateConnectionStatus()
        {
            // IsOnline is evaluated first, so ToString is called only on a non-null protocol.
            connectionStatusLabel.Text = (IsOnline == true) ? Resources.StatusOnline + " ( " + Helper.GetActiveProtocol().ToString() + " ) " : Resources.StatusOffline;
        }

        /// <summary>
        /// The reset prompt appears only when a template file is open. With no file, defaults are
        /// reloaded without asking.
        /// </summary>
        public void OnNew(object sender, EventArgs e)
        {
            // Load, Reset All and the language change call this with null arguments, and the
            // prompt still applies to them whenever a file is open.
            if ((activeConfigFile == "") || (MessageBox.Show(Resources.AreYouSureYouWantToResetAll, this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                // Cleared before loading, so SetTitle below shows the no-template text and later
                // saves go through Save As.
                this.activeConfigFile = "";
                // Loads the default configuration into the device model before the controls are
                // synced from it.
                DeviceScreen.ReceiveAll(this.defaultConfigFile);
                // With the client fields blank, a later OnConnectionTypeChange falls back to the
                // phone and code in settings.
                ResetClientInfo();
                // Only this path resets the follow-me events. OnOpen does not.
                screensForm.ResetFollowMeEvents();
                // Runs after ReceiveAll, so the controls show the freshly loaded defaults.
                screensForm.SyncAllInputControls(SyncDirection.FromDeviceToControl);
                SetStatusMessage(Resources.ReadingDefaultsConfigurationParameters);
                screensForm.ResetDiagnostics();
                SetTitle(false);
            }
        }

        /// <summary>
        /// Opening a template is refused while online.
        /// </summary>
        public void OnOpen(object sender, EventArgs e)
        {
            // The check comes before the dialog, so no file prompt appears while connected.
            if (IsOnline)
            {
                MessageBox.Show(Resources.PleaseDisconnectFirst, this.Text);
                return;
            }

            // Cancel leaves the active file, the model and the controls unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The path is stored before loading so that SetTitle and LoadClientInfo work on
                // the new file.
                this.activeConfigFile = openFileDialog1.FileName;
                // The same loader OnNew uses for the defaults, given the chosen file instead.
                DeviceScreen.ReceiveAll(this.activeConfigFile);
                screensForm.SyncAllInputControls(SyncDirection.FromDeviceToControl);
                SetTitle(false);
                // Runs after the screens are synced. It also overwrites the phone and code in the
                // connection boxes with the template's values.
                LoadClientInfo();
                SetStatusMessage(Resources.ConfigurationTemplateLoaded);
                screensForm.ResetDiagnostics();
            }
        }

        /// <summary>
        /// With no file open this falls through to Save As.
        /// </summary>
        public void OnSave(object sender, EventArgs e)
        {
            if (this.activeConfigFile != "")
            {
                // The active link is suspended while the controls are copied into the device model
                // and written to the file, then resumed.
                if (IsOnline)
                {
                    // Suspend and Resume are each guarded by a separate IsOnline check, so Resume
                    // is skipped if the link closed during the write.
                    Helper.GetActiveProtocol().Suspend();
                }
                // Controls are copied into the model first, so the file gets what is on screen,
                // not older model values.
                screensForm.SyncAllInputControls(SyncDirection.FromControlToDevice);
                // The file written by SendAll is reopened by SaveClientInfo, which adds the Client
                // Info section to it. SendAll must therefore come first.
                DeviceScreen.SendAll(this.activeConfigFile);
                SaveClientInfo();
                if (IsOnline)
                {
                    Helper.GetActiveProtocol().Resume();
                }
                // Passing false drops the " *" from the tab and the status label.
                SetTitle(false);
                SetStatusMessage(Resources.ConfigurationTemplateSaved);
            }
            else
            {
                // The same sender and arguments are passed through. A cancelled Save As leaves
                // nothing saved.
                OnSaveAs(sender, e);
            }
        }

        public void OnSaveAs(object sender, EventArgs e)
        {
            // Cancel leaves activeConfigFile pointing at the previous file.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The new path is set before writing, so the save and the following LoadClientInfo
                // both use it.
                this.activeConfigFile = saveFileDialog1.FileName;
                if (IsOnline)
                {
                    Helper.GetActiveProtocol().Suspend();
                }
                screensForm.SyncAllInputControls(SyncDirection.FromControlToDevice);
                DeviceScreen.SendAll(this.activeConfigFile);
                // Follows SendAll for the same reason as in OnSave: it reopens the file just
                // written.
                SaveClientInfo();
                if (IsOnline)
                {
                    Helper.GetActiveProtocol().Resume();
                }
                SetTitle(false);
                // Reloading copies the client phone and code from the new file into the connection
                // boxes.
                LoadClientInfo();
                // Shown only after the new file is written and reloaded.
                SetStatusMessage(Resources.ConfigurationTemplateRenamed);
            }
        }

        /// <summary>
        /// Does nothing when no template file is open. A missing Client Info section is created
        /// before the keys are set.
        /// </summary>
        private void SaveClientInfo()
        {
            if (activeConfigFile != "")
            {
                // Nini loads the INI file from this path, and Save writes it back to the same
                // path.
                IniConfigSource source = new IniConfigSource(activeConfigFile);
                // The code relies on the indexer returning null for a missing section.
                IConfig config = source.Configs["Client Info"];
                if (config == null)
                {
                    config = source.AddConfig("Client Info");
                }

                // The key names must match those read in LoadClientInfo. ClientPhone is stored
                // under "GSMPhone".
                config.Set("Name", screensForm.ClientName);
                config.Set("Address", screensForm.ClientAddress);
                config.Set("GSMPhone", screensForm.ClientPhone);
                config.Set("Notes", screensForm.ClientNotes);
                config.Set("InstallerCode", screensForm.ClientInstallerCode);
                config.Set("InstallDate", screensForm.ClientInstallDate);
                // Writes the whole file again, including the sections SendAll produced.
                source.Save();
            }
        }

        /// <summary>
        /// A missing Client Info section is added and the file saved, so opening an older template
        /// rewrites it.
        /// </summary>
        private void LoadClientInfo()
        {
            if (activeConfigFile != "")
            {
                IniConfigSource source = new IniConfigSource(activeConfigFile);
                IConfig config = source.Configs["Client Info"];
                if (config == null)
                {
                    config = source.AddConfig("Client Info");
                    // The file is written at once, so merely opening a template without this
                    // section changes it on disk.
                    source.Save();
                }
                // The empty default means a missing key shows as a blank field instead of failing.
                screensForm.ClientName = config.Get("Name", "");
                screensForm.ClientAddress = config.Get("Address", "");
                screensForm.ClientPhone = config.Get("GSMPhone", "");
                screensForm.ClientNotes = config.Get("Notes", "");
                screensForm.ClientInstallerCode = config.Get("InstallerCode", "");
                // Unlike the other keys, no default is given here.
                screensForm.ClientInstallDate = config.Get("InstallDate");
                // Unlike OnConnectionTypeChange, there is no fallback to settings. An empty
                // template phone empties the box.
                ConnectionPhone = screensForm.ClientPhone;
                ConnectionInstallerCode = screensForm.ClientInstallerCode;

            }
        }

        /// <summary>
        /// Blanks all six client fields on the screens form. The connection boxes are left as they
        /// are.
        /// </summary>
        public void ResetClientInfo()
        {
            screensForm.ClientName = "";
            screensForm.ClientAddress = "";
            screensForm.ClientPhone = "";
            screensForm.ClientNotes = "";
            screensForm.ClientInstallerCode = "";
            screensForm.ClientInstallDate = "";
        }

        /// <summary>
        /// Blocked while online. On OK the text is reloaded and the connection list rebuilt. The
        /// layout is saved and restored onto the new panel instances, which are given what the
        /// old ones showed, and a new configuration is started.
        /// </summary>
        public void OnChangeUILanguage(object sender, EventArgs e)
        {
            if (IsOnline)
            {
                MessageBox.Show(Resources.PleaseDisconnectFirst, this.Text);
                return;
            }

            UILanguageForm dialog = new UILanguageForm();
            // The dirty state is read back from the " *" that SetTitle appended to the label text.
            bool isDirty = activeConfigurationStatusLabel1.Text.EndsWith(" *");
            // The screens go into the device model while the restore rows still carry the old
            // language's text, so that a No to the reset below leaves them as they were.
            screensForm.SyncAllInputControls(SyncDirection.FromControlToDevice);
            // Rewrites the labels with the same flag before the dialog opens.
            SetTitle(isDirty);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Uses Resources.Culture as it stands after the dialog closes.
                NTTUtils.LoadTextFromResource(this, Resources.Culture);
                // Refresh the combobox lists for connections
                InitConnectionToolStrip();
                // Saved from the old panels so that InitDockableForms restores the same layout
                // onto the new ones.
                SaveDockableForms();
                // Captured before InitDockableForms replaces screensForm, since the new instance
                // starts empty.
                string[] clientInfo = { screensForm.ClientName, screensForm.ClientAddress, screensForm.ClientPhone, screensForm.ClientNotes, screensForm.ClientInstallerCode, screensForm.ClientInstallDate };
                InitDockableForms();
                UpdateConnectionStatus();
                // Fills the new screens from the model that received the old controls' values
                // before the dialog opened.
                screensForm.SyncAllInputControls(SyncDirection.FromDeviceToControl);
                screensForm.ClientName = clientInfo[0];
                screensForm.ClientAddress = clientInfo[1];
                screensForm.ClientPhone = clientInfo[2];
                screensForm.ClientNotes = clientInfo[3];
                screensForm.ClientInstallerCode = clientInfo[4];
                screensForm.ClientInstallDate = clientInfo[5];
                SetTitle(isDirty);
                // With no file open, OnNew does not ask and reloads defaults, so the values
                // restored just above are replaced.
                this.OnNew(null, null);
            }
        }

        public void OnAbout(object sender, EventArgs e)
        {
                // Modal, so the main window is blocked until the box closes.
                AboutForm aboutForm = new AboutForm();
                aboutForm.ShowDialog();
        }

        /// <summary>
        /// Requires an open link. Only an OK result writes the picked time into the screens form.
        /// </summary>
        public void OnSetDeviceClock(object sender, EventArgs e)
        {
            if (!IsOnline)
            {
                MessageBox.Show(Resources.DeviceNotConnected, this.Text);
                return;
            }

            DeviceClockSetForm dialog = new DeviceClockSetForm();
            // Passing this makes the main form the dialog's owner while it is open.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog object is still readable after ShowDialog returns, so the picker's
                // value can be taken here.
                screensForm.DeviceClock = dialog.dateTimePicker1.Value;
            }
        }

        /// <summary>
        /// Requires an open link.
        /// </summary>
        public void OnSetDeviceLanguageParameters(object sender, EventArgs e)
        {
            if (!IsOnline)
            {
                MessageBox.Show(Resources.DeviceNotConnected, this.Text);
                return;
            }

            DeviceLanguageForm dialog = new DeviceLanguageForm();
            // The dialog's result is not read. Whatever it does happens inside the dialog.
            dialog.ShowDialog();
        }

        /// <summary>
        /// Only menu items feed the help panel. Toolbar buttons share no handler here.
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            string description = "";

            if (sender is ToolStripMenuItem)
            {
                // A menu item with no tooltip can give null here, which SetControlHelpText turns
                // into an empty panel.
                description = ((ToolStripMenuItem)sender).ToolTipText;
                SetControlHelpText(description);
            }
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            // Leaving any wired item clears the panel, whatever it showed.
            SetControlHelpText("");
        }

        private void OnExit(object sender, EventArgs e)
        {
            // Close raises FormClosing, so Exit goes through the same quit prompt and layout save.
            Close();
        }

        /// <summary>
        /// Same as New, including its confirmation prompt.
        /// </summary>
        public void OnResetAll(object sender, EventArgs e)
        {
           // Null arguments. OnNew ignores them.
           OnNew(null, null);
        }

        /// <summary>
        /// Tooltip texts hold a literal backslash-n pair, which becomes a line break here. For
        /// example, "Send\nAll" is shown on two lines. A null description clears the panel.
        /// </summary>
        public void SetControlHelpText(string description)
        {
            if (description != null)
            {
                // The "\\n" literal matches the two characters backslash and n, not a real line
                // break.
                helpForm.SetText(description.Replace("\\n", Environment.NewLine));
            }
            else
            {
                helpForm.SetText("");
            }
        }

        /// <summary>
        /// These five handlers and the print pair below are shared by menu items and toolbar
        /// buttons. Each forwards to screensForm with no online check here.
        /// </summary>
        private void OnSendScreen(object sender, EventArgs e)
        {
            screensForm.SendScreen();
        }

        private void OnReceiveScreen(object sender, EventArgs e)
        {
            screensForm.ReceiveScreen();
        }

        private void OnResetScreen(object sender, EventArgs e)
        {
            screensForm.ResetScreen();
        }

        private void OnSendAll(object sender, EventArgs e)
        {
            screensForm.SendAll();
        }

        private void OnReceiveAll(object sender, EventArgs e)
        {
            screensForm.ReceiveAll();
        }

        private void systemLogPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the existing log panel instance on the dock panel again. No new one is made.
            loggerForm.Show(dockPanel);
        }

        private void helpPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same for the help panel, which is always created.
            helpForm.Show(dockPanel);
        }

        private void OnPrint(object sender, EventArgs e)
        {
            // Printing is left entirely to the screens form.
            screensForm.Print();
        }

        private void OnPrintPreview(object sender, EventArgs e)
        {
            screensForm.PrintPreview();
        }

        #endregion

        #region Splash
        /// <summary>
        /// Shows the splash without blocking and starts the timer that StopSplash waits on.
        /// </summary>
        private void StartSplash()
        {
            // Show does not block, so construction continues while the splash stays open.
            sp.Show();
            splashStopWatch.Start();
        }

        private void DoSplash()
        {
            // A local Splash separate from the field sp, shown modally, so StopSplash cannot close
            // this one.
            Splash sp = new Splash();
            sp.ShowDialog();
        }

        /// <summary>
        /// Pumps messages every 300 ms until 3000 ms have passed since StartSplash, so the splash
        /// can stay up to about 3.3 seconds. If loading already took longer, it closes at once.
        /// </summary>
        private void StopSplash()
        {
            // For example, if loading took 1200 ms, the loop wakes at about 1500, 1800, up to 3000
            // ms, then exits. If loading took 3500 ms, it exits at once.
            while (splashStopWatch.ElapsedMilliseconds < 3000)
            {
                System.Threading.Thread.Sleep(300);
                // Pumping messages keeps the splash and the main window responsive during the
                // wait.
                Application.DoEvents();
            }
            // Closes the instance StartSplash showed.
            sp.Close();
        }
        #endregion

        #region Logging
        /// <summary>
        /// One logger for the whole class, named after MainForm.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
