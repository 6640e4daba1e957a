namespace PELMENIX
{
    partial class ScreensForm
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

        /// <summary>
        /// Copies a block of pixels from one device context to another. CaptureScreen uses it to
        /// take the selected tab for printing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool BitBlt(System.IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, System.IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Builds the tabs. Each device field is a control whose Tag is its device.def command; the
        /// repeated rows of the grids are laid out in loops.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlScreens = new System.Windows.Forms.TabControl();
            this.tabPageClientInfo = new System.Windows.Forms.TabPage();
            this.ClientInfo_Name = new System.Windows.Forms.TextBox();
            this.ClientInfo_Address = new System.Windows.Forms.TextBox();
            this.ClientInfo_GSMPhone = new System.Windows.Forms.TextBox();
            this.ClientInfo_InstallerCode = new System.Windows.Forms.TextBox();
            this.ClientInfo_InstallDate = new System.Windows.Forms.DateTimePicker();
            this.ClientInfo_Notes = new System.Windows.Forms.TextBox();
            this.tabPageOutputs = new System.Windows.Forms.TabPage();
            this.labelCharsLeftOutput1 = new System.Windows.Forms.Label();
            this.labelCharsLeftOutput2 = new System.Windows.Forms.Label();
            this.labelCharsLeftOutput3 = new System.Windows.Forms.Label();
            this.labelCharsLeftOutput4 = new System.Windows.Forms.Label();
            this.tabPageInputs = new System.Windows.Forms.TabPage();
            this.textBoxInput1Event = new System.Windows.Forms.TextBox();
            this.buttonPortugueseInput1Event = new System.Windows.Forms.Button();
            this.labelCharsLeftInput1 = new System.Windows.Forms.Label();
            this.labelCharsLeftInput2 = new System.Windows.Forms.Label();
            this.labelCharsLeftInput3 = new System.Windows.Forms.Label();
            this.labelCharsLeftInput4 = new System.Windows.Forms.Label();
            this.labelCharsLeftInput1Event = new System.Windows.Forms.Label();
            this.labelCharsLeftInput2Event = new System.Windows.Forms.Label();
            this.labelCharsLeftInput3Event = new System.Windows.Forms.Label();
            this.labelCharsLeftInput4Event = new System.Windows.Forms.Label();
            this.labelCharsLeftInput1Restore = new System.Windows.Forms.Label();
            this.labelCharsLeftInput2Restore = new System.Windows.Forms.Label();
            this.labelCharsLeftInput3Restore = new System.Windows.Forms.Label();
            this.labelCharsLeftInput4Restore = new System.Windows.Forms.Label();
            this.labelInput3Type = new System.Windows.Forms.Label();
            this.cbInput3Type = new System.Windows.Forms.ComboBox();
            this.labelInput4Type = new System.Windows.Forms.Label();
            this.cbInput4Type = new System.Windows.Forms.ComboBox();
            this.checkBoxCallDialog = new System.Windows.Forms.CheckBox();
            this.tabPageFollowMe = new System.Windows.Forms.TabPage();
            this.tabPageFollowMeEvents = new System.Windows.Forms.TabPage();
            this.followMeEventsListView = new PELMENIX.FollowMeEventsListView();
            this.buttonResetFollowMeEvents = new System.Windows.Forms.Button();
            this.tabPageMonitoringStation = new System.Windows.Forms.TabPage();
            this.standardParametersButton = new System.Windows.Forms.RadioButton();
            this.advancedParametersButton = new System.Windows.Forms.RadioButton();
            this.standardParametersPanel = new System.Windows.Forms.Panel();
            this.advancedParametersPanel = new System.Windows.Forms.Panel();
            this.tabPageDiagnostics = new System.Windows.Forms.TabPage();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.textBoxFirmware = new System.Windows.Forms.TextBox();
            this.textBoxDiagnostics = new System.Windows.Forms.TextBox();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.ledPSTN = new SelteTix.Led();
            this.ledAC = new SelteTix.Led();
            this.ledBattery = new SelteTix.Led();
            this.ledArmStatus = new SelteTix.Led();
            this.ledDisarmStatus = new SelteTix.Led();
            this.groupBoxInputs = new System.Windows.Forms.GroupBox();
            this.ledTriggerInput1 = new SelteTix.Led();
            this.ledTriggerInput2 = new SelteTix.Led();
            this.ledTriggerInput3 = new SelteTix.Led();
            this.ledTriggerInput4 = new SelteTix.Led();
            this.ledNotTriggerInput1 = new SelteTix.Led();
            this.ledNotTriggerInput2 = new SelteTix.Led();
            this.ledNotTriggerInput3 = new SelteTix.Led();
            this.ledNotTriggerInput4 = new SelteTix.Led();
            this.groupBoxOutputs = new System.Windows.Forms.GroupBox();
            this.ledActivatedOutput1 = new SelteTix.Led();
            this.ledActivatedOutput2 = new SelteTix.Led();
            this.ledActivatedOutput3 = new SelteTix.Led();
            this.ledActivatedOutput4 = new SelteTix.Led();
            this.ledNotActivatedOutput1 = new SelteTix.Led();
            this.ledNotActivatedOutput2 = new SelteTix.Led();
            this.ledNotActivatedOutput3 = new SelteTix.Led();
            this.ledNotActivatedOutput4 = new SelteTix.Led();
            this.labelSignal = new System.Windows.Forms.Label();
            this.progressBarSignal = new System.Windows.Forms.ProgressBar();
            this.labelSignalLevel = new System.Windows.Forms.Label();
            this.labelDeviceClock = new System.Windows.Forms.Label();
            this.dtDeviceClock = new System.Windows.Forms.DateTimePicker();
            this.buttonSetClock = new System.Windows.Forms.Button();
            this.sendItemContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sendToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.tabControlScreens.SuspendLayout();
            this.tabPageClientInfo.SuspendLayout();
            this.tabPageOutputs.SuspendLayout();
            this.tabPageInputs.SuspendLayout();
            this.tabPageFollowMe.SuspendLayout();
            this.tabPageFollowMeEvents.SuspendLayout();
            this.tabPageMonitoringStation.SuspendLayout();
            this.standardParametersPanel.SuspendLayout();
            this.advancedParametersPanel.SuspendLayout();
            this.tabPageDiagnostics.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxInputs.SuspendLayout();
            this.groupBoxOutputs.SuspendLayout();
            this.sendItemContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlScreens
            // 
            this.tabControlScreens.Controls.Add(this.tabPageClientInfo);
            this.tabControlScreens.Controls.Add(this.tabPageOutputs);
            this.tabControlScreens.Controls.Add(this.tabPageInputs);
            this.tabControlScreens.Controls.Add(this.tabPageFollowMe);
            this.tabControlScreens.Controls.Add(this.tabPageFollowMeEvents);
            this.tabControlScreens.Controls.Add(this.tabPageMonitoringStation);
            this.tabControlScreens.Controls.Add(this.tabPageDiagnostics);
            this.tabControlScreens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlScreens.Location = new System.Drawing.Point(0, 0);
            this.tabControlScreens.Name = "tabControlScreens";
            this.tabControlScreens.SelectedIndex = 0;
            this.tabControlScreens.Size = new System.Drawing.Size(900, 600);
            this.tabControlScreens.TabIndex = 0;
            // 
            // tabPageClientInfo
            // 
            this.tabPageClientInfo.AutoScroll = true;
            this.tabPageClientInfo.Controls.Add(this.ClientInfo_Name);
            this.tabPageClientInfo.Controls.Add(this.ClientInfo_Address);
            this.tabPageClientInfo.Controls.Add(this.ClientInfo_GSMPhone);
            this.tabPageClientInfo.Controls.Add(this.ClientInfo_InstallerCode);
            this.tabPageClientInfo.Controls.Add(this.ClientInfo_InstallDate);
            this.tabPageClientInfo.Controls.Add(this.ClientInfo_Notes);
            this.tabPageClientInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageClientInfo.Name = "tabPageClientInfo";
            this.tabPageClientInfo.Size = new System.Drawing.Size(892, 574);
            this.tabPageClientInfo.TabIndex = 0;
            this.tabPageClientInfo.Text = "Client Info";
            string[] clientInfoLabels = new string[] { "Name", "Address", "GSM Phone", "Installer Code", "Install Date", "Notes" };
            for (int i = 0; i < clientInfoLabels.Length; i++)
            {
                AddLabel(this.tabPageClientInfo, clientInfoLabels[i], 20, 23 + i * 30);
            }
            // 
            // ClientInfo_Name
            // 
            this.ClientInfo_Name.Location = new System.Drawing.Point(150, 20);
            this.ClientInfo_Name.Name = "ClientInfo_Name";
            this.ClientInfo_Name.Size = new System.Drawing.Size(400, 20);
            this.ClientInfo_Name.TabIndex = 0;
            this.toolTip1.SetToolTip(this.ClientInfo_Name, "Name of the client where the module is installed.");
            // 
            // ClientInfo_Address
            // 
            this.ClientInfo_Address.Location = new System.Drawing.Point(150, 50);
            this.ClientInfo_Address.Name = "ClientInfo_Address";
            this.ClientInfo_Address.Size = new System.Drawing.Size(400, 20);
            this.ClientInfo_Address.TabIndex = 1;
            this.toolTip1.SetToolTip(this.ClientInfo_Address, "Address of the installation.");
            // 
            // ClientInfo_GSMPhone
            // 
            this.ClientInfo_GSMPhone.Location = new System.Drawing.Point(150, 80);
            this.ClientInfo_GSMPhone.Name = "ClientInfo_GSMPhone";
            this.ClientInfo_GSMPhone.Size = new System.Drawing.Size(200, 20);
            this.ClientInfo_GSMPhone.TabIndex = 2;
            this.toolTip1.SetToolTip(this.ClientInfo_GSMPhone, "Phone number of the module's SIM card, used to connect by dial-up or SMS.");
            // 
            // ClientInfo_InstallerCode
            // 
            this.ClientInfo_InstallerCode.Location = new System.Drawing.Point(150, 110);
            this.ClientInfo_InstallerCode.Name = "ClientInfo_InstallerCode";
            this.ClientInfo_InstallerCode.Size = new System.Drawing.Size(200, 20);
            this.ClientInfo_InstallerCode.TabIndex = 3;
            this.toolTip1.SetToolTip(this.ClientInfo_InstallerCode, "Installer code of the module, used to connect by dial-up or SMS.");
            // 
            // ClientInfo_InstallDate
            // 
            this.ClientInfo_InstallDate.Location = new System.Drawing.Point(150, 140);
            this.ClientInfo_InstallDate.Name = "ClientInfo_InstallDate";
            this.ClientInfo_InstallDate.Size = new System.Drawing.Size(200, 20);
            this.ClientInfo_InstallDate.TabIndex = 4;
            this.toolTip1.SetToolTip(this.ClientInfo_InstallDate, "Date the module was installed.");
            // 
            // ClientInfo_Notes
            // 
            this.ClientInfo_Notes.Location = new System.Drawing.Point(150, 170);
            this.ClientInfo_Notes.Multiline = true;
            this.ClientInfo_Notes.Name = "ClientInfo_Notes";
            this.ClientInfo_Notes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ClientInfo_Notes.Size = new System.Drawing.Size(400, 150);
            this.ClientInfo_Notes.TabIndex = 5;
            this.toolTip1.SetToolTip(this.ClientInfo_Notes, "Notes about the client and the installation.");
            // 
            // tabPageOutputs
            // 
            this.tabPageOutputs.AutoScroll = true;
            this.tabPageOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutputs.Name = "tabPageOutputs";
            this.tabPageOutputs.Size = new System.Drawing.Size(892, 574);
            this.tabPageOutputs.TabIndex = 1;
            this.tabPageOutputs.Text = "Outputs";
            AddLabel(this.tabPageOutputs, "Type", 75, 12);
            AddLabel(this.tabPageOutputs, "Pulse Time", 195, 12);
            AddLabel(this.tabPageOutputs, "SMS Text", 265, 12);
            AddLabel(this.tabPageOutputs, "Events", 505, 12);
            System.Windows.Forms.Label[] charsLeftOutput = new System.Windows.Forms.Label[] { this.labelCharsLeftOutput1, this.labelCharsLeftOutput2, this.labelCharsLeftOutput3, this.labelCharsLeftOutput4 };
            for (int i = 0; i < 4; i++)
            {
                string u = "U" + (i + 1);
                int y = 35 + i * 115;
                AddLabel(this.tabPageOutputs, "Output " + (i + 1), 15, y + 3);
                AddField(this.tabPageOutputs, new System.Windows.Forms.ComboBox(), u + "TY", 75, y, 110);
                AddNumeric(this.tabPageOutputs, u + "PR", 195, y, 60, 999);
                AddText(this.tabPageOutputs, u + "MS", 265, y, 210, charsLeftOutput[i], 35);
                AddEvents(this.tabPageOutputs, u + "RE", 505, y, 108);
            }
            // 
            // tabPageInputs
            // 
            this.tabPageInputs.AutoScroll = true;
            this.tabPageInputs.Controls.Add(this.buttonPortugueseInput1Event);
            this.tabPageInputs.Controls.Add(this.labelInput3Type);
            this.tabPageInputs.Controls.Add(this.cbInput3Type);
            this.tabPageInputs.Controls.Add(this.labelInput4Type);
            this.tabPageInputs.Controls.Add(this.cbInput4Type);
            this.tabPageInputs.Controls.Add(this.checkBoxCallDialog);
            this.tabPageInputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageInputs.Name = "tabPageInputs";
            this.tabPageInputs.Size = new System.Drawing.Size(892, 574);
            this.tabPageInputs.TabIndex = 2;
            this.tabPageInputs.Text = "Inputs";
            AddLabel(this.tabPageInputs, "Name", 65, 12);
            AddLabel(this.tabPageInputs, "Event SMS", 210, 12);
            AddLabel(this.tabPageInputs, "Restore SMS", 470, 12);
            System.Windows.Forms.Label[] charsLeftName = new System.Windows.Forms.Label[] { this.labelCharsLeftInput1, this.labelCharsLeftInput2, this.labelCharsLeftInput3, this.labelCharsLeftInput4 };
            System.Windows.Forms.Label[] charsLeftEvent = new System.Windows.Forms.Label[] { this.labelCharsLeftInput1Event, this.labelCharsLeftInput2Event, this.labelCharsLeftInput3Event, this.labelCharsLeftInput4Event };
            System.Windows.Forms.Label[] charsLeftRestore = new System.Windows.Forms.Label[] { this.labelCharsLeftInput1Restore, this.labelCharsLeftInput2Restore, this.labelCharsLeftInput3Restore, this.labelCharsLeftInput4Restore };
            for (int i = 0; i < 4; i++)
            {
                string n = "I" + (i + 1);
                int y = 35 + i * 30;
                AddLabel(this.tabPageInputs, "Input " + (i + 1), 15, y + 3);
                AddText(this.tabPageInputs, n + "LB", 65, y, 120, charsLeftName[i], 16);
                AddText(this.tabPageInputs, n + "MS", 210, y, 200, charsLeftEvent[i], 35, (i == 0) ? this.textBoxInput1Event : null);
                AddText(this.tabPageInputs, n + "MR", 470, y, 200, charsLeftRestore[i], 35);
            }
            // 
            // buttonPortugueseInput1Event
            // 
            this.buttonPortugueseInput1Event.Location = new System.Drawing.Point(433, 34);
            this.buttonPortugueseInput1Event.Name = "buttonPortugueseInput1Event";
            this.buttonPortugueseInput1Event.Size = new System.Drawing.Size(30, 22);
            this.buttonPortugueseInput1Event.TabIndex = 1;
            this.buttonPortugueseInput1Event.Text = "PT";
            this.toolTip1.SetToolTip(this.buttonPortugueseInput1Event, "Write the Portuguese input 1 event SMS from language.def to the device.");
            this.buttonPortugueseInput1Event.Click += new System.EventHandler(this.buttonPortugueseInput1Event_Click);
            // 
            // labelInput3Type
            // 
            this.labelInput3Type.AutoSize = true;
            this.labelInput3Type.Location = new System.Drawing.Point(15, 173);
            this.labelInput3Type.Name = "labelInput3Type";
            this.labelInput3Type.Text = "Input 3 Type";
            // 
            // cbInput3Type
            // 
            this.cbInput3Type.Location = new System.Drawing.Point(100, 170);
            this.cbInput3Type.Name = "cbInput3Type";
            this.cbInput3Type.Size = new System.Drawing.Size(180, 21);
            this.cbInput3Type.TabIndex = 2;
            this.cbInput3Type.Tag = "I3TY";
            // 
            // labelInput4Type
            // 
            this.labelInput4Type.AutoSize = true;
            this.labelInput4Type.Location = new System.Drawing.Point(15, 203);
            this.labelInput4Type.Name = "labelInput4Type";
            this.labelInput4Type.Text = "Input 4 Type";
            // 
            // cbInput4Type
            // 
            this.cbInput4Type.Location = new System.Drawing.Point(100, 200);
            this.cbInput4Type.Name = "cbInput4Type";
            this.cbInput4Type.Size = new System.Drawing.Size(180, 21);
            this.cbInput4Type.TabIndex = 3;
            this.cbInput4Type.Tag = "I4TY";
            // 
            // checkBoxCallDialog
            // 
            this.checkBoxCallDialog.AutoSize = true;
            this.checkBoxCallDialog.Location = new System.Drawing.Point(15, 235);
            this.checkBoxCallDialog.Name = "checkBoxCallDialog";
            this.checkBoxCallDialog.TabIndex = 4;
            this.checkBoxCallDialog.Tag = "CLDG";
            this.checkBoxCallDialog.Text = "CLDG";
            // 
            // tabPageFollowMe
            // 
            this.tabPageFollowMe.AutoScroll = true;
            this.tabPageFollowMe.Location = new System.Drawing.Point(4, 22);
            this.tabPageFollowMe.Name = "tabPageFollowMe";
            this.tabPageFollowMe.Size = new System.Drawing.Size(892, 574);
            this.tabPageFollowMe.TabIndex = 3;
            this.tabPageFollowMe.Text = "Follow Me";
            AddLabel(this.tabPageFollowMe, "Type", 100, 12);
            AddLabel(this.tabPageFollowMe, "Phone", 210, 12);
            AddLabel(this.tabPageFollowMe, "E-mail", 350, 12);
            AddLabel(this.tabPageFollowMe, "Call Attempts", 580, 12);
            for (int i = 0; i < 8; i++)
            {
                string f = "F" + (i + 1);
                int y = 35 + i * 30;
                AddLabel(this.tabPageFollowMe, "Destination " + (i + 1), 15, y + 3);
                AddField(this.tabPageFollowMe, new System.Windows.Forms.ComboBox(), f + "TY", 100, y, 100);
                AddField(this.tabPageFollowMe, new System.Windows.Forms.TextBox(), f + "TL", 210, y, 130);
                AddField(this.tabPageFollowMe, new System.Windows.Forms.TextBox(), f + "ML", 350, y, 220);
                AddNumeric(this.tabPageFollowMe, f + "CA", 580, y, 60, 99);
            }
            // 
            // tabPageFollowMeEvents
            // 
            this.tabPageFollowMeEvents.Controls.Add(this.followMeEventsListView);
            this.tabPageFollowMeEvents.Controls.Add(this.buttonResetFollowMeEvents);
            this.tabPageFollowMeEvents.Location = new System.Drawing.Point(4, 22);
            this.tabPageFollowMeEvents.Name = "tabPageFollowMeEvents";
            this.tabPageFollowMeEvents.Size = new System.Drawing.Size(892, 574);
            this.tabPageFollowMeEvents.TabIndex = 4;
            this.tabPageFollowMeEvents.Text = "Follow Me Events";
            // 
            // followMeEventsListView
            // 
            this.followMeEventsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.followMeEventsListView.Location = new System.Drawing.Point(10, 10);
            this.followMeEventsListView.Name = "followMeEventsListView";
            this.followMeEventsListView.Size = new System.Drawing.Size(872, 515);
            this.followMeEventsListView.TabIndex = 0;
            this.followMeEventsListView.CellCheckChanged += new GlacialComponents.Controls.GlacialListView.GLVItemCheckEventHandlerDelegate(this.followMeEventsListViewItemCheck_Handler);
            // 
            // buttonResetFollowMeEvents
            // 
            this.buttonResetFollowMeEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetFollowMeEvents.Location = new System.Drawing.Point(10, 535);
            this.buttonResetFollowMeEvents.Name = "buttonResetFollowMeEvents";
            this.buttonResetFollowMeEvents.Size = new System.Drawing.Size(100, 23);
            this.buttonResetFollowMeEvents.TabIndex = 1;
            this.buttonResetFollowMeEvents.Text = "Reset";
            this.buttonResetFollowMeEvents.Click += new System.EventHandler(this.OnResetFollowMeEvents);
            // 
            // tabPageMonitoringStation
            // 
            this.tabPageMonitoringStation.AutoScroll = true;
            this.tabPageMonitoringStation.Controls.Add(this.standardParametersButton);
            this.tabPageMonitoringStation.Controls.Add(this.advancedParametersButton);
            this.tabPageMonitoringStation.Controls.Add(this.standardParametersPanel);
            this.tabPageMonitoringStation.Controls.Add(this.advancedParametersPanel);
            this.tabPageMonitoringStation.Location = new System.Drawing.Point(4, 22);
            this.tabPageMonitoringStation.Name = "tabPageMonitoringStation";
            this.tabPageMonitoringStation.Size = new System.Drawing.Size(892, 574);
            this.tabPageMonitoringStation.TabIndex = 5;
            this.tabPageMonitoringStation.Text = "Monitoring Station";
            // 
            // standardParametersButton
            // 
            this.standardParametersButton.AutoSize = true;
            this.standardParametersButton.Checked = true;
            this.standardParametersButton.Location = new System.Drawing.Point(15, 10);
            this.standardParametersButton.Name = "standardParametersButton";
            this.standardParametersButton.TabIndex = 0;
            this.standardParametersButton.TabStop = true;
            this.standardParametersButton.Text = "Standard parameters";
            this.standardParametersButton.Click += new System.EventHandler(this.OnStandardParameters);
            // 
            // advancedParametersButton
            // 
            this.advancedParametersButton.AutoSize = true;
            this.advancedParametersButton.Location = new System.Drawing.Point(200, 10);
            this.advancedParametersButton.Name = "advancedParametersButton";
            this.advancedParametersButton.TabIndex = 1;
            this.advancedParametersButton.Text = "Advanced parameters";
            this.advancedParametersButton.Click += new System.EventHandler(this.OnAdvancedParameters);
            // 
            // standardParametersPanel
            // 
            this.standardParametersPanel.Location = new System.Drawing.Point(10, 40);
            this.standardParametersPanel.Name = "standardParametersPanel";
            this.standardParametersPanel.Size = new System.Drawing.Size(720, 440);
            this.standardParametersPanel.TabIndex = 2;
            AddLabel(this.standardParametersPanel, "Station 1", 150, 5);
            AddLabel(this.standardParametersPanel, "Station 2", 370, 5);
            string[] stationLabels = new string[] { "Type", "Phone", "IP Address", "IP Port" };
            for (int i = 0; i < 4; i++)
            {
                AddLabel(this.standardParametersPanel, stationLabels[i], 15, 31 + i * 30);
            }
            for (int i = 0; i < 2; i++)
            {
                string m = "M" + (i + 1);
                int x = 150 + i * 220;
                AddField(this.standardParametersPanel, new System.Windows.Forms.ComboBox(), m + "TY", x, 28, 200);
                AddField(this.standardParametersPanel, new System.Windows.Forms.TextBox(), m + "TL", x, 58, 200);
                AddField(this.standardParametersPanel, new IPAddressControlLib.IPAddressControl(), m + "IP", x, 88, 200);
                AddNumeric(this.standardParametersPanel, m + "PT", x, 118, 80, 65535);
            }
            AddLabel(this.standardParametersPanel, "Report Format", 15, 163);
            AddField(this.standardParametersPanel, new System.Windows.Forms.ComboBox(), "MSCF", 150, 160, 200);
            AddLabel(this.standardParametersPanel, "Station Events", 150, 200);
            AddEvents(this.standardParametersPanel, "MSRE", 150, 220, 184);
            AddLabel(this.standardParametersPanel, "Station Restores", 400, 200);
            AddEvents(this.standardParametersPanel, "MSRS", 400, 220, 184);
            // 
            // advancedParametersPanel
            // 
            this.advancedParametersPanel.Location = new System.Drawing.Point(10, 40);
            this.advancedParametersPanel.Name = "advancedParametersPanel";
            this.advancedParametersPanel.Size = new System.Drawing.Size(720, 440);
            this.advancedParametersPanel.TabIndex = 3;
            this.advancedParametersPanel.Visible = false;
            AddLabel(this.advancedParametersPanel, "Event Code", 150, 5);
            AddLabel(this.advancedParametersPanel, "Restore Code", 250, 5);
            string[] reportLabels = new string[] { "Input 1", "Input 2", "Input 3", "Input 4", "PSTN", "AC", "Low Battery", "Tamper", "Periodic Test" };
            string[] reportCodes = new string[] { "RI1", "RI2", "RI3", "RI4", "RPS", "RAC", "RLB", "RTM", "RPT" };
            for (int i = 0; i < reportCodes.Length; i++)
            {
                int y = 28 + i * 30;
                AddLabel(this.advancedParametersPanel, reportLabels[i], 15, y + 3);
                AddField(this.advancedParametersPanel, new System.Windows.Forms.TextBox(), reportCodes[i] + "E", 150, y, 80);
                if (reportCodes[i] != "RPT")
                {
                    AddField(this.advancedParametersPanel, new System.Windows.Forms.TextBox(), reportCodes[i] + "R", 250, y, 80);
                }
            }
            // 
            // tabPageDiagnostics
            // 
            this.tabPageDiagnostics.AutoScroll = true;
            this.tabPageDiagnostics.Controls.Add(this.labelFirmware);
            this.tabPageDiagnostics.Controls.Add(this.textBoxFirmware);
            this.tabPageDiagnostics.Controls.Add(this.textBoxDiagnostics);
            this.tabPageDiagnostics.Controls.Add(this.groupBoxStatus);
            this.tabPageDiagnostics.Controls.Add(this.groupBoxInputs);
            this.tabPageDiagnostics.Controls.Add(this.groupBoxOutputs);
            this.tabPageDiagnostics.Controls.Add(this.labelSignal);
            this.tabPageDiagnostics.Controls.Add(this.progressBarSignal);
            this.tabPageDiagnostics.Controls.Add(this.labelSignalLevel);
            this.tabPageDiagnostics.Controls.Add(this.labelDeviceClock);
            this.tabPageDiagnostics.Controls.Add(this.dtDeviceClock);
            this.tabPageDiagnostics.Controls.Add(this.buttonSetClock);
            this.tabPageDiagnostics.Location = new System.Drawing.Point(4, 22);
            this.tabPageDiagnostics.Name = "tabPageDiagnostics";
            this.tabPageDiagnostics.Size = new System.Drawing.Size(892, 574);
            this.tabPageDiagnostics.TabIndex = 6;
            this.tabPageDiagnostics.Text = "Diagnostics";
            // 
            // labelFirmware
            // 
            this.labelFirmware.AutoSize = true;
            this.labelFirmware.Location = new System.Drawing.Point(15, 18);
            this.labelFirmware.Name = "labelFirmware";
            this.labelFirmware.Text = "Firmware Version";
            // 
            // textBoxFirmware
            // 
            this.textBoxFirmware.Location = new System.Drawing.Point(150, 15);
            this.textBoxFirmware.Name = "textBoxFirmware";
            this.textBoxFirmware.ReadOnly = true;
            this.textBoxFirmware.Size = new System.Drawing.Size(200, 20);
            this.textBoxFirmware.TabIndex = 0;
            this.textBoxFirmware.Tag = "SFTR";
            // 
            // textBoxDiagnostics
            // 
            this.textBoxDiagnostics.Location = new System.Drawing.Point(370, 15);
            this.textBoxDiagnostics.Name = "textBoxDiagnostics";
            this.textBoxDiagnostics.Size = new System.Drawing.Size(250, 20);
            this.textBoxDiagnostics.TabIndex = 1;
            this.textBoxDiagnostics.Tag = "GETDIA";
            this.textBoxDiagnostics.Visible = false;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Location = new System.Drawing.Point(15, 50);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(200, 180);
            this.groupBoxStatus.TabIndex = 2;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            SelteTix.Led[] statusLeds = new SelteTix.Led[] { this.ledPSTN, this.ledAC, this.ledBattery, this.ledArmStatus, this.ledDisarmStatus };
            string[] statusLabels = new string[] { "PSTN Fault", "AC Fault", "Battery Fault", "Armed", "Disarmed" };
            for (int i = 0; i < statusLeds.Length; i++)
            {
                AddLed(this.groupBoxStatus, statusLeds[i], 15, 25 + i * 28);
                AddLabel(this.groupBoxStatus, statusLabels[i], 40, 26 + i * 28);
            }
            // 
            // groupBoxInputs
            // 
            this.groupBoxInputs.Location = new System.Drawing.Point(225, 50);
            this.groupBoxInputs.Name = "groupBoxInputs";
            this.groupBoxInputs.Size = new System.Drawing.Size(240, 180);
            this.groupBoxInputs.TabIndex = 3;
            this.groupBoxInputs.TabStop = false;
            this.groupBoxInputs.Text = "Inputs";
            AddLabel(this.groupBoxInputs, "Triggered", 65, 22);
            AddLabel(this.groupBoxInputs, "Not Triggered", 145, 22);
            SelteTix.Led[] triggerLeds = new SelteTix.Led[] { this.ledTriggerInput1, this.ledTriggerInput2, this.ledTriggerInput3, this.ledTriggerInput4 };
            SelteTix.Led[] notTriggerLeds = new SelteTix.Led[] { this.ledNotTriggerInput1, this.ledNotTriggerInput2, this.ledNotTriggerInput3, this.ledNotTriggerInput4 };
            for (int i = 0; i < 4; i++)
            {
                AddLabel(this.groupBoxInputs, "Input " + (i + 1), 15, 51 + i * 30);
                AddLed(this.groupBoxInputs, triggerLeds[i], 85, 50 + i * 30);
                AddLed(this.groupBoxInputs, notTriggerLeds[i], 175, 50 + i * 30);
            }
            // 
            // groupBoxOutputs
            // 
            this.groupBoxOutputs.Location = new System.Drawing.Point(475, 50);
            this.groupBoxOutputs.Name = "groupBoxOutputs";
            this.groupBoxOutputs.Size = new System.Drawing.Size(240, 180);
            this.groupBoxOutputs.TabIndex = 4;
            this.groupBoxOutputs.TabStop = false;
            this.groupBoxOutputs.Text = "Outputs";
            AddLabel(this.groupBoxOutputs, "Activated", 65, 22);
            AddLabel(this.groupBoxOutputs, "Not Activated", 145, 22);
            SelteTix.Led[] activatedLeds = new SelteTix.Led[] { this.ledActivatedOutput1, this.ledActivatedOutput2, this.ledActivatedOutput3, this.ledActivatedOutput4 };
            SelteTix.Led[] notActivatedLeds = new SelteTix.Led[] { this.ledNotActivatedOutput1, this.ledNotActivatedOutput2, this.ledNotActivatedOutput3, this.ledNotActivatedOutput4 };
            for (int i = 0; i < 4; i++)
            {
                AddLabel(this.groupBoxOutputs, "Output " + (i + 1), 15, 51 + i * 30);
                AddLed(this.groupBoxOutputs, activatedLeds[i], 85, 50 + i * 30);
                AddLed(this.groupBoxOutputs, notActivatedLeds[i], 175, 50 + i * 30);
            }
            // 
            // labelSignal
            // 
            this.labelSignal.AutoSize = true;
            this.labelSignal.Location = new System.Drawing.Point(15, 253);
            this.labelSignal.Name = "labelSignal";
            this.labelSignal.Text = "Signal Level";
            // 
            // progressBarSignal
            // 
            this.progressBarSignal.Location = new System.Drawing.Point(150, 250);
            this.progressBarSignal.Maximum = 31;
            this.progressBarSignal.Name = "progressBarSignal";
            this.progressBarSignal.Size = new System.Drawing.Size(200, 20);
            this.progressBarSignal.TabIndex = 5;
            // 
            // labelSignalLevel
            // 
            this.labelSignalLevel.AutoSize = true;
            this.labelSignalLevel.Location = new System.Drawing.Point(360, 253);
            this.labelSignalLevel.Name = "labelSignalLevel";
            this.labelSignalLevel.Text = "0";
            // 
            // labelDeviceClock
            // 
            this.labelDeviceClock.AutoSize = true;
            this.labelDeviceClock.Location = new System.Drawing.Point(15, 293);
            this.labelDeviceClock.Name = "labelDeviceClock";
            this.labelDeviceClock.Text = "Device Clock";
            // 
            // dtDeviceClock
            // 
            this.dtDeviceClock.CustomFormat = "dd/MM/yy HH:mm";
            this.dtDeviceClock.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDeviceClock.Location = new System.Drawing.Point(150, 290);
            this.dtDeviceClock.Name = "dtDeviceClock";
            this.dtDeviceClock.Size = new System.Drawing.Size(150, 20);
            this.dtDeviceClock.TabIndex = 6;
            // 
            // buttonSetClock
            // 
            this.buttonSetClock.Location = new System.Drawing.Point(310, 289);
            this.buttonSetClock.Name = "buttonSetClock";
            this.buttonSetClock.Size = new System.Drawing.Size(90, 23);
            this.buttonSetClock.TabIndex = 7;
            this.buttonSetClock.Text = "Set clock";
            this.buttonSetClock.Click += new System.EventHandler(this.OnSetDeviceClock);
            // 
            // sendItemContextMenuStrip
            // 
            this.sendItemContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendToDeviceToolStripMenuItem});
            this.sendItemContextMenuStrip.Name = "sendItemContextMenuStrip";
            this.sendItemContextMenuStrip.Size = new System.Drawing.Size(153, 26);
            this.sendItemContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnSendItemOpen);
            // 
            // sendToDeviceToolStripMenuItem
            // 
            this.sendToDeviceToolStripMenuItem.Name = "sendToDeviceToolStripMenuItem";
            this.sendToDeviceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.sendToDeviceToolStripMenuItem.Text = "Send to device";
            this.sendToDeviceToolStripMenuItem.Click += new System.EventHandler(this.OnSendItemToDevice);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // printDocument1
            // 
            this.printDocument1.DefaultPageSettings.Landscape = true;
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printDocument1_QueryPageSettings);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // ScreensForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PELMENIX.Properties.Resources.background;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.CloseButton = false;
            this.Controls.Add(this.tabControlScreens);
            this.DockableAreas = WeifenLuo.WinFormsUI.DockAreas.Document;
            this.HideOnClose = true;
            this.Name = "ScreensForm";
            this.TabText = "Screens";
            this.Text = "Screens";
            this.Load += new System.EventHandler(this.ScreensForm_Load);
            this.tabControlScreens.ResumeLayout(false);
            this.tabPageClientInfo.ResumeLayout(false);
            this.tabPageClientInfo.PerformLayout();
            this.tabPageOutputs.ResumeLayout(false);
            this.tabPageOutputs.PerformLayout();
            this.tabPageInputs.ResumeLayout(false);
            this.tabPageInputs.PerformLayout();
            this.tabPageFollowMe.ResumeLayout(false);
            this.tabPageFollowMe.PerformLayout();
            this.tabPageFollowMeEvents.ResumeLayout(false);
            this.tabPageMonitoringStation.ResumeLayout(false);
            this.tabPageMonitoringStation.PerformLayout();
            this.standardParametersPanel.ResumeLayout(false);
            this.standardParametersPanel.PerformLayout();
            this.advancedParametersPanel.ResumeLayout(false);
            this.advancedParametersPanel.PerformLayout();
            this.tabPageDiagnostics.ResumeLayout(false);
            this.tabPageDiagnostics.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.groupBoxInputs.ResumeLayout(false);
            this.groupBoxInputs.PerformLayout();
            this.groupBoxOutputs.ResumeLayout(false);
            this.groupBoxOutputs.PerformLayout();
            this.sendItemContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Adds a caption label of a grid row or column.
        /// </summary>
        private void AddLabel(System.Windows.Forms.Control parent, string text, int x, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            parent.Controls.Add(label);
        }

        /// <summary>
        /// Adds a device field control; its Tag is the command it edits.
        /// </summary>
        private void AddField(System.Windows.Forms.Control parent, System.Windows.Forms.Control control, string command, int x, int y, int width)
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Width = width;
            control.Tag = command;
            parent.Controls.Add(control);
        }

        private void AddNumeric(System.Windows.Forms.Control parent, string command, int x, int y, int width, int maximum)
        {
            System.Windows.Forms.NumericUpDown numeric = new System.Windows.Forms.NumericUpDown();
            numeric.Maximum = maximum;
            AddField(parent, numeric, command, x, y, width);
        }

        /// <summary>
        /// Adds an SMS or name text box with the label that counts its characters left (35 or 16).
        /// </summary>
        private void AddText(System.Windows.Forms.Control parent, string command, int x, int y, int width, System.Windows.Forms.Label charsLeft, int maxChars, System.Windows.Forms.TextBox textBox = null)
        {
            textBox = textBox ?? new System.Windows.Forms.TextBox();
            if (maxChars == 16)
                textBox.TextChanged += new System.EventHandler(this.OnTextBoxCharsLeft16);
            else
                textBox.TextChanged += new System.EventHandler(this.OnTextBoxCharsLeft);
            AddField(parent, textBox, command, x, y, width);
            charsLeft.AutoSize = true;
            charsLeft.Location = new System.Drawing.Point(x + width + 3, y + 3);
            charsLeft.Text = maxChars.ToString();
            parent.Controls.Add(charsLeft);
        }

        /// <summary>
        /// Adds an event bit list with its reset button beside it; both carry the list's command.
        /// </summary>
        private void AddEvents(System.Windows.Forms.Control parent, string command, int x, int y, int height)
        {
            FlagCheckedListBox events = new FlagCheckedListBox();
            events.CheckOnClick = true;
            events.Height = height;
            AddField(parent, events, command, x, y, 160);
            System.Windows.Forms.Button reset = new System.Windows.Forms.Button();
            reset.Location = new System.Drawing.Point(x + 165, y);
            reset.Size = new System.Drawing.Size(60, 23);
            reset.Tag = command;
            reset.Text = "Reset";
            reset.Click += new System.EventHandler(this.OnResetEvents);
            parent.Controls.Add(reset);
        }

        private void AddLed(System.Windows.Forms.Control parent, SelteTix.Led led, int x, int y)
        {
            led.Location = new System.Drawing.Point(x, y);
            led.Size = new System.Drawing.Size(16, 16);
            parent.Controls.Add(led);
        }

        private System.Windows.Forms.TabControl tabControlScreens;
        private System.Windows.Forms.TabPage tabPageClientInfo;
        private System.Windows.Forms.TextBox ClientInfo_Name;
        private System.Windows.Forms.TextBox ClientInfo_Address;
        private System.Windows.Forms.TextBox ClientInfo_GSMPhone;
        private System.Windows.Forms.TextBox ClientInfo_InstallerCode;
        private System.Windows.Forms.DateTimePicker ClientInfo_InstallDate;
        private System.Windows.Forms.TextBox ClientInfo_Notes;
        private System.Windows.Forms.TabPage tabPageOutputs;
        private System.Windows.Forms.Label labelCharsLeftOutput1;
        private System.Windows.Forms.Label labelCharsLeftOutput2;
        private System.Windows.Forms.Label labelCharsLeftOutput3;
        private System.Windows.Forms.Label labelCharsLeftOutput4;
        private System.Windows.Forms.TabPage tabPageInputs;
        private System.Windows.Forms.TextBox textBoxInput1Event;
        private System.Windows.Forms.Button buttonPortugueseInput1Event;
        private System.Windows.Forms.Label labelCharsLeftInput1;
        private System.Windows.Forms.Label labelCharsLeftInput2;
        private System.Windows.Forms.Label labelCharsLeftInput3;
        private System.Windows.Forms.Label labelCharsLeftInput4;
        private System.Windows.Forms.Label labelCharsLeftInput1Event;
        private System.Windows.Forms.Label labelCharsLeftInput2Event;
        private System.Windows.Forms.Label labelCharsLeftInput3Event;
        private System.Windows.Forms.Label labelCharsLeftInput4Event;
        private System.Windows.Forms.Label labelCharsLeftInput1Restore;
        private System.Windows.Forms.Label labelCharsLeftInput2Restore;
        private System.Windows.Forms.Label labelCharsLeftInput3Restore;
        private System.Windows.Forms.Label labelCharsLeftInput4Restore;
        private System.Windows.Forms.Label labelInput3Type;
        private System.Windows.Forms.ComboBox cbInput3Type;
        private System.Windows.Forms.Label labelInput4Type;
        private System.Windows.Forms.ComboBox cbInput4Type;
        private System.Windows.Forms.CheckBox checkBoxCallDialog;
        private System.Windows.Forms.TabPage tabPageFollowMe;
        private System.Windows.Forms.TabPage tabPageFollowMeEvents;
        private FollowMeEventsListView followMeEventsListView;
        private System.Windows.Forms.Button buttonResetFollowMeEvents;
        private System.Windows.Forms.TabPage tabPageMonitoringStation;
        private System.Windows.Forms.RadioButton standardParametersButton;
        private System.Windows.Forms.RadioButton advancedParametersButton;
        private System.Windows.Forms.Panel standardParametersPanel;
        private System.Windows.Forms.Panel advancedParametersPanel;
        private System.Windows.Forms.TabPage tabPageDiagnostics;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.TextBox textBoxFirmware;
        private System.Windows.Forms.TextBox textBoxDiagnostics;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private SelteTix.Led ledPSTN;
        private SelteTix.Led ledAC;
        private SelteTix.Led ledBattery;
        private SelteTix.Led ledArmStatus;
        private SelteTix.Led ledDisarmStatus;
        private System.Windows.Forms.GroupBox groupBoxInputs;
        private SelteTix.Led ledTriggerInput1;
        private SelteTix.Led ledTriggerInput2;
        private SelteTix.Led ledTriggerInput3;
        private SelteTix.Led ledTriggerInput4;
        private SelteTix.Led ledNotTriggerInput1;
        private SelteTix.Led ledNotTriggerInput2;
        private SelteTix.Led ledNotTriggerInput3;
        private SelteTix.Led ledNotTriggerInput4;
        private System.Windows.Forms.GroupBox groupBoxOutputs;
        private SelteTix.Led ledActivatedOutput1;
        private SelteTix.Led ledActivatedOutput2;
        private SelteTix.Led ledActivatedOutput3;
        private SelteTix.Led ledActivatedOutput4;
        private SelteTix.Led ledNotActivatedOutput1;
        private SelteTix.Led ledNotActivatedOutput2;
        private SelteTix.Led ledNotActivatedOutput3;
        private SelteTix.Led ledNotActivatedOutput4;
        private System.Windows.Forms.Label labelSignal;
        private System.Windows.Forms.ProgressBar progressBarSignal;
        private System.Windows.Forms.Label labelSignalLevel;
        private System.Windows.Forms.Label labelDeviceClock;
        private System.Windows.Forms.DateTimePicker dtDeviceClock;
        private System.Windows.Forms.Button buttonSetClock;
        private System.Windows.Forms.ContextMenuStrip sendItemContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem sendToDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Bitmap memoryImage;
        private int printPage;
        private MainForm mainForm;
    }
}
