/*
 * Binds the tagged input controls on the configuration tab pages to device properties held by
 * DeviceScreen, using each control's string Tag as the property command. On load,
 * InitInputControls walks the whole control tree, finds each tag's PropertySpec, attaches change,
 * mouse and context-menu handlers, and fills combo boxes from the property's enum type. Operator
 * edits go through OnItemChanged, which calls mainForm.SetTitle(true) and then OnUpdateUI to
 * enable or disable related controls or refresh the diagnostics LEDs. SyncInputControl moves one
 * value in a given direction and then reads the device value back into the control; SendScreen and
 * the per-field context menu use it to write to the device. mainForm is set in ScreensForm_Load
 * and must be set before any handler runs.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using WeifenLuo.WinFormsUI;
using SelteTix;
using Flobbster.Windows.Forms;
using System.IO;

namespace PELMENIX
{
    /// <summary>
    /// This form displays the 12 view screens that the operator uses to configure 
    /// the device. In addition the client Info is a view, The Diagnostics is a view that display the 
    /// device status and the events log is a GlacialListView that is display to see the
    /// list of events with time and parameters saved in the device.
    /// </summary>
    public partial class ScreensForm : DockContent
    {
        /// <summary>
        /// Writes one line per section of device.def to device.tsv: the section name, a tab, then
        /// its Description value. The writer is closed when every section is written.
        /// </summary>
        static public void SaveResx()
        {
            // device.def is a relative path, so it is read from the process's current working
            // directory as a Windows-style INI document.
            Nini.Ini.IniDocument iniDoc = new Nini.Ini.IniDocument("device.def", Nini.Ini.IniFileType.WindowsStyle);
            Nini.Config.IniConfigSource deviceConfig = new Nini.Config.IniConfigSource(iniDoc);

            // device.tsv is created or overwritten in the working directory; AutoFlush makes each
            // WriteLine reach the file at once.
            StreamWriter sw = new StreamWriter("device.tsv");
            sw.AutoFlush = true;    

            foreach (Nini.Config.IConfig cp in deviceConfig.Configs)
            {

                string key = cp.Name;
                string des = cp.Get("Description");

                // The char '\t' joins the two strings, so a section "ABCD" with Description "xyz"
                // gives the line "ABCD<tab>xyz"; a null description concatenates as an empty
                // string.
                sw.WriteLine(key + '\t' + des);
            }
            sw.Close();
        }

        #region commands array

        /// <summary>
        /// Tags of the 22 FlagCheckedListBox event-bit controls that InputTypeChanged refilters and
        /// clears when input 3 or input 4 changes type.
        /// </summary>
        private string[] cmdBitFlags = new string[] 
        {
            "U1RE",
            "U2RE",
            "U3RE",
            "U4RE",
            "MSRE",
            "MSRS",
            "F1RE",
            "F2RE",
            "F3RE",
            "F4RE",
            "F5RE",
            "F6RE",
            "F7RE",
            "F8RE",
            "F1RS",
            "F2RS",
            "F3RS",
            "F4RS",
            "F5RS",
            "F6RS",
            "F7RS",
            "F8RS"
        };

        /// <summary>
        /// Tags of the controls that InputTypeChanged disables while input 3 is Switch_PSTN_to_GSM.
        /// </summary>
        private string[] cmd3Enable = new string[] 
        {
            "I3MS",
            "I3MR",
            "RI3E",
            "RI3R"
        };

        /// <summary>
        /// Tags of the controls that InputTypeChanged disables while input 4 is Stop_Follow_Me.
        /// </summary>
        private string[] cmd4Enable = new string[] 
        {
            "I4MS",
            "I4MR",
            "RI4E",
            "RI4R"
        };

        #endregion

        public ScreensForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the tab control so the main form can read or change which screen is selected.
        /// </summary>
        public TabControl GetTab()
        {
            return tabControlScreens;
        }

        private void ScreensForm_Load(object sender, EventArgs e)
        {
            // The cast throws unless the dock panel's parent is a MainForm; OnItemChanged,
            // OnUpdateUI and the send handlers dereference mainForm, so it is set before
            // InitInputControls attaches those handlers.
            mainForm = ((MainForm)(DockPanel.Parent));

            InitInputControls(this.tabControlScreens);
        }

        #region Fill and Access Screen Controls

        /// <summary>
        /// Clinet Name
        /// </summary>
		public string ClientName
		{
            get { return ClientInfo_Name.Text; }
            set { ClientInfo_Name.Text = value; }
		}

        /// <summary>
        /// Client Address
        /// </summary>
		public string ClientAddress
		{
            get { return ClientInfo_Address.Text; }
            set { ClientInfo_Address.Text = value; }
		}

        /// <summary>
        /// Client Phone
        /// </summary>
		public string ClientPhone
		{
            get { return ClientInfo_GSMPhone.Text; }
            set { ClientInfo_GSMPhone.Text = value; }
		}

        /// <summary>
        /// Client Notes
        /// </summary>
		public string ClientNotes
		{
            get { return ClientInfo_Notes.Text; }
            set { ClientInfo_Notes.Text = value; }
		}

        /// <summary>
        /// Client Installers code
        /// </summary>
		public string ClientInstallerCode
		{
            get { return ClientInfo_InstallerCode.Text; }
            set { ClientInfo_InstallerCode.Text = value; }
		}

        /// <summary>
        /// Client install Date
        /// </summary>
		public string ClientInstallDate
		{
            // The install date is exchanged as a decimal count of DateTime ticks; one day is
            // 864000000000 ticks, so "864000000000" means the second day of year 1.
            get { return ClientInfo_InstallDate.Value.Ticks.ToString(); }
            // Text that does not parse as a 64-bit integer, including an empty string, falls back
            // to the current time.
            set { long valueInt64 = DateTime.Now.Ticks; if (Int64.TryParse(value, out valueInt64))
                    ClientInfo_InstallDate.Value = new DateTime(valueInt64); else ClientInfo_InstallDate.Value = DateTime.Now; }
		}
        /// <summary>
        /// put Device clock
        /// </summary>
        public DateTime DeviceClock
        {
            get { return dtDeviceClock.Value; }
            set { dtDeviceClock.Value = value; }
        }
        #endregion

        #region Automatic event handlers generation

        /// <summary>
        /// Get the control by command recursively
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        private Control GetInputControlByCommand(Control ctl, string command)
        {
            // Depth-first search: a container's children are searched before the container itself
            // is tested, and the first match in Controls order wins.
            foreach (Control c in ctl.Controls)
            {
                if (c.Controls.Count > 0)
                {

                    Control ctlrec = GetInputControlByCommand(c, command);
                    if (ctlrec != null)
                    {
                        return ctlrec;
                    }
                }

                // Buttons, labels and the three custom button types are skipped even when tagged,
                // so a command button sharing a field's tag never hides the field.
                if (c.Tag != null && c.Tag.ToString() == command &&
                    (!(c is Button) && !(c is Label) &&
                    !(c is ButtonBlack) && !(c is ButtonOrange) && !(c is ButtonPeach)))
                {
                    return c;
                }
            }

            // Null means no input control has the tag; callers in OnItemChanged and OnUpdateUI use
            // the result directly, so every tag they look up must exist on some input control.
            return null;
        }

        /// <summary>
        /// Initialize the input controls recursively
        /// Adds set of event handler procedures that will trace changes in the input controls.
        /// using the device description file device.def each control can determine the device property
        /// and its type to push the right value in the ui control.
        /// </summary>
        /// <param name="ctl"></param>
        public void InitInputControls(Control ctl)
        {
            // Layout is suspended while handlers and data sources are attached, so filling combo
            // boxes does not relayout each container repeatedly.
            ctl.SuspendLayout();
            foreach (Control c in ctl.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    InitInputControls(c);
                }
                // Children are initialised before their container, and the container itself is
                // also passed through InitInputControl in case it carries a tag.
                InitInputControl(c);
            }
            ctl.ResumeLayout();
        }
        
        /// <summary>
        /// initialice the events and fill comboboxes.
        /// </summary>
        /// <param name="control"></param>
        public void InitInputControl(Control control)
        {
            // The follow-me list is set up through followMeEventsListView itself and has no
            // tag-driven handlers.
            if (control is FollowMeEventsListView)
            {
                followMeEventsListView.Init();
                return;
            }
            if (control.Tag != null)
            {
                string cmd = control.Tag.ToString();

                // An empty tag marks a control that is not bound to any device property.
                if ((cmd == null) || (cmd == ""))
                {
                    return;
                }
                // A tag without a PropertySpec is logged and the control gets no handlers, no
                // context menu and no combo data.
                PropertySpec ps = DeviceScreen.GetPropertySpec(cmd);

                if (ps == null)
                {
                    log.Error("PropertySpec not found for command " + cmd);
                    return;
                }

                // Type.GetType returns null when the name cannot be resolved; only the combo-box
                // branch uses the type.
                Type dataType = Type.GetType(ps.TypeName);

				control.MouseLeave += new EventHandler(Control_MouseLeave);
				control.MouseEnter += new EventHandler(Control_MouseEnter);
				// Every bound control shares this menu; OnSendItemOpen decides per control whether
				// it may open.
				control.ContextMenuStrip = sendItemContextMenuStrip;
                

                if (control is System.Windows.Forms.TextBox)
                {
                    System.Windows.Forms.TextBox textBoxControl = (System.Windows.Forms.TextBox)control;

                    // TextChanged fires for text set in code as well as typed, so syncing from the
                    // device or filling report defaults also reaches OnItemChanged.
                    textBoxControl.TextChanged += new EventHandler(TextBox_Changed);
                }

                if (control is System.Windows.Forms.ComboBox)
                {
                    System.Windows.Forms.ComboBox comboBoxControl = (System.Windows.Forms.ComboBox)control;
                    // SelectionChangeCommitted fires only on a selection made by the operator, not
                    // when SelectedValue is set in code; SyncInputControl therefore calls
                    // OnUpdateUI itself after setting a combo.
                    comboBoxControl.SelectionChangeCommitted += new EventHandler(ComboBox_Changed);

                    // DropDownList rules out typed text, so SelectedValue is always one of the
                    // table rows or null.
                    comboBoxControl.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The Enum column becomes SelectedValue, which OnUpdateUI and
                    // FillEventBitItems cast to enum types, and the Description column is what the
                    // operator sees.
                    comboBoxControl.DataSource = CALTEVEXUtils.GetEnumAsDataTable(dataType);
                    comboBoxControl.ValueMember = "Enum";
                    comboBoxControl.DisplayMember = "Description";
                }

                if (control is System.Windows.Forms.NumericUpDown)
                {
                    System.Windows.Forms.NumericUpDown numericUpDownControl = (System.Windows.Forms.NumericUpDown)control;
                    // Numeric edits are reported when focus leaves the control, not on each value
                    // change.
                    numericUpDownControl.Leave += new EventHandler(numericUpDown_Leave);
                }

                if (control is FlagCheckedListBox)
                {
                    FlagCheckedListBox clbControl = (FlagCheckedListBox)control;
                    // ItemCheck is raised before the item's check state changes; the handler only
                    // marks the change and updates the UI.
                    clbControl.ItemCheck += new ItemCheckEventHandler(FlagCheckedListBox_ItemCheck);
                }

                if (control is System.Windows.Forms.CheckBox)
                {
                    System.Windows.Forms.CheckBox checkBoxControl = (System.Windows.Forms.CheckBox)control;
                    // CheckedChanged also fires when SyncInputControl sets Checked from the device
                    // value.
                    checkBoxControl.CheckedChanged += new EventHandler(CheckBox_Changed);
                }

                if (control is IPAddressControlLib.IPAddressControl)
                {
                    IPAddressControlLib.IPAddressControl ipAddressControl = (IPAddressControlLib.IPAddressControl)control;
                    ipAddressControl.FieldChangedEvent += new EventHandler<IPAddressControlLib.FieldChangedEventArgs>(IpAddressControl_Changed);

                    // Right-clicks land on the inner field boxes, so they get the same mouse
                    // handlers and menu; OnSendItemOpen and SendItemToDevice map them back to the
                    // parent, which holds the tag.
                    foreach (Control c in ipAddressControl.Controls)
                    {
						c.MouseLeave += new EventHandler(Control_MouseLeave);
						c.MouseEnter += new EventHandler(Control_MouseEnter);
						c.ContextMenuStrip = sendItemContextMenuStrip;
                    }
                }
            }
        }

        /// <summary>
        /// Synchronize input controls from ui to device or from device to ui
        /// using direction param.
        /// </summary>
        /// <param name="direction"></param>
        public void SyncAllInputControls(SyncDirection direction)
        {
            // Covers every tab page, including client info and diagnostics.
            SyncInputControls(this.tabControlScreens, direction);
        }

        public void SyncInputControls(Control ctl, SyncDirection direction)
        {
            // Same post-order walk as InitInputControls, without suspending layout.
            foreach (Control c in ctl.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    SyncInputControls(c, direction);
                }
                SyncInputControl(c, direction);
            }
        }

        /// <summary>
        /// synchronize each input control with the device information or PELMENIX ui, depending
        /// of the value of the param direction. 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="direction"></param>
        public bool SyncInputControl(Control control, SyncDirection direction)
        {
            // Set before the try so the catch can log the tag even when the failure happens early.
            string cmd = "";
            try
            {
                if (control is FollowMeEventsListView)
                {
                    // The follow-me list syncs itself, and its result is returned without the tag
                    // checks below.
                    return followMeEventsListView.SyncData(direction);
                }
                if (control.Tag != null)
                {
                    // A non-string tag reports failure here, while InitInputControl would still
                    // call ToString on it.
                    if (!(control.Tag is string))
                    {
                        return false;
                    }
                    cmd = control.Tag.ToString();

                    if ((cmd == null) || (cmd == ""))
                    {
                        return false;
                    }                    
                    
                    if (control is System.Windows.Forms.NumericUpDown)
                    {
                        System.Windows.Forms.NumericUpDown numericUpDownControl = (System.Windows.Forms.NumericUpDown)control;

                        // Each branch follows the same pattern: when writing, the control value is
                        // pushed first; in both directions the value is then read back from
                        // DeviceScreen, so the control shows what DeviceScreen holds after the
                        // set.
                        if (direction == SyncDirection.FromControlToDevice)
                        {
                            DeviceScreen.SetValueEx(cmd, numericUpDownControl.Value.ToString());
                        }
                        object prop = DeviceScreen.GetValueEx(cmd);
                        try
                        {
                            // The device value must be integer text within the control's
                            // Minimum–Maximum range; "12" becomes 12, while "1.5" or an
                            // out-of-range number is logged and leaves the control unchanged, and
                            // the method still returns true.
                            numericUpDownControl.Value = int.Parse(prop.ToString());
                        }
                        catch (Exception ex)
                        {
                            log.Error("NumericUpDown parse error", ex);
                        }
                    }

                    if (control is System.Windows.Forms.TextBox)
                    {
                        System.Windows.Forms.TextBox textBoxControl = (System.Windows.Forms.TextBox)control;
                        if (direction == SyncDirection.FromControlToDevice)
                        {
                            DeviceScreen.SetValueEx(cmd, textBoxControl.Text);
                        }
                        object prop = DeviceScreen.GetValueEx(cmd);

                        // A null device value makes ToString throw, which the outer catch turns
                        // into a false result.
                        textBoxControl.Text = prop.ToString();
                    }

                    if (control is System.Windows.Forms.ComboBox)
                    {
                        System.Windows.Forms.ComboBox comboBoxControl = (System.Windows.Forms.ComboBox)control;
                        if (direction == SyncDirection.FromControlToDevice)
                        {
                            // With no selection, SelectedValue is null and ToString throws, so the
                            // write fails through the outer catch.
                            DeviceScreen.SetValueEx(cmd, comboBoxControl.SelectedValue.ToString());
                        }
                        object prop = DeviceScreen.GetValueEx(cmd);

                        comboBoxControl.SelectedValue = prop;
                    }

                    if (control is FlagCheckedListBox)
                    {
                        FlagCheckedListBox clbControl = (FlagCheckedListBox)control;
                        if (direction == SyncDirection.FromControlToDevice)
                        {
                            DeviceScreen.SetValueEx(cmd, clbControl.EnumValue.ToString());
                        }
                        object prop = DeviceScreen.GetValueEx(cmd);

                        // The event-bit filter is set from the current input 3 and 4 types before
                        // EnumValue, so the value is applied to the filtered list; the device
                        // value must be a boxed Enum or the cast throws.
                        FillEventBitItems(clbControl);
                        clbControl.EnumValue = (Enum)prop;
                    }

                    if (control is System.Windows.Forms.CheckBox)
                    {
                        System.Windows.Forms.CheckBox checkBoxControl = (System.Windows.Forms.CheckBox)control;
                        if (direction == SyncDirection.FromControlToDevice)
                        {
                            // For CLDG a checked box is written as "6", not "1"; all other check
                            // boxes use "1" and "0".
                            if (cmd == "CLDG")
                            {
                                DeviceScreen.SetValueEx(cmd, checkBoxControl.Checked ? "6" : "0");
                            }
                            else
                            {
                                DeviceScreen.SetValueEx(cmd, checkBoxControl.Checked ? "1" : "0");
                            }
                        }
                        object prop = DeviceScreen.GetValueEx(cmd);
                        if (cmd == "CLDG")
                        {
                            // The device value must be a boxed int; for CLDG only 6 counts as
                            // checked, so a value of 1 leaves the box unchecked.
                            checkBoxControl.Checked = (((int)(prop)) == 6);
                        }
                        else
                        {
                            checkBoxControl.Checked = (((int)(prop)) == 1);
                        }
                    }

                    if (control is IPAddressControlLib.IPAddressControl)
                    {
                        IPAddressControlLib.IPAddressControl ipAddressControl = (IPAddressControlLib.IPAddressControl)control;
                        if (direction == SyncDirection.FromControlToDevice)
                        {
                            // The IP control's Text is its dotted address form, written and read
                            // back as a string.
                            DeviceScreen.SetValueEx(cmd, ipAddressControl.Text);
                        }
                        object prop = DeviceScreen.GetValueEx(cmd);

                        ipAddressControl.Text = prop.ToString();
                    }
                    // Runs after every tagged control is synced, so enable states and diagnostics
                    // follow values set in code, which do not raise SelectionChangeCommitted.
                    OnUpdateUI(control);

                }
            }
            catch (Exception e)
            {
                // Any failure, such as a null value, a failed cast or a rejected set, is logged
                // with direction and tag and reported as false.
                log.Error("SyncInputControl " + direction.ToString() + " cmd=" + cmd, e);
                return false;
            }
            // True is also returned for untagged controls and for tagged control types that no
            // branch handles.
            return true;
        }

        /// <summary>
        /// Handle changes in each input control, set the field with label changes flag, and update the main ui
        /// based on the change in the control. 
        /// </summary>
        /// <param name="control"></param>
        private void OnItemChanged(Control control)
        {

            // Every edit, including text set in code, calls SetTitle(true) before the dependent UI
            // is updated.
            mainForm.SetTitle(true);
            OnUpdateUI(control);

            // Changing MSCF overwrites 17 report-code fields with defaults that Helper picks for
            // the selected MSCF value; each rewrite raises TextChanged and comes back here, but
            // only for that field's tag.
            if (control.Tag!=null && control.Tag is string && control.Tag.ToString() == "MSCF")
            {
                // The MSCF control must be a ComboBox, and its SelectedValue must be an MSCF_ENUM.
                ComboBox cbMscf = (ComboBox)control;
                Control ctlRep =null;

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI1E");
                ctlRep.Text = Helper.GetReportCodeDefault("RI1E", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI2E");
                ctlRep.Text = Helper.GetReportCodeDefault("RI2E", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI3E");
                ctlRep.Text = Helper.GetReportCodeDefault("RI3E", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI4E");
                ctlRep.Text = Helper.GetReportCodeDefault("RI4E", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RPSE");
                ctlRep.Text = Helper.GetReportCodeDefault("RPSE", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RACE");
                ctlRep.Text = Helper.GetReportCodeDefault("RACE", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RLBE");
                ctlRep.Text = Helper.GetReportCodeDefault("RLBE", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RTME");
                ctlRep.Text = Helper.GetReportCodeDefault("RTME", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RPTE");
                ctlRep.Text = Helper.GetReportCodeDefault("RPTE", (MSCF_ENUM)cbMscf.SelectedValue);



                // The restore-side report fields follow; RPTE has an event field but no restore
                // field in this list.
                ctlRep = GetInputControlByCommand(tabControlScreens, "RI1R");
                ctlRep.Text = Helper.GetReportCodeDefault("RI1R", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI2R");
                ctlRep.Text = Helper.GetReportCodeDefault("RI2R", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI3R");
                ctlRep.Text = Helper.GetReportCodeDefault("RI3R", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RI4R");
                ctlRep.Text = Helper.GetReportCodeDefault("RI4R", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RPSR");
                ctlRep.Text = Helper.GetReportCodeDefault("RPSR", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RACR");
                ctlRep.Text = Helper.GetReportCodeDefault("RACR", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RLBR");
                ctlRep.Text = Helper.GetReportCodeDefault("RLBR", (MSCF_ENUM)cbMscf.SelectedValue);

                ctlRep = GetInputControlByCommand(tabControlScreens, "RTMR");
                ctlRep.Text = Helper.GetReportCodeDefault("RTMR", (MSCF_ENUM)cbMscf.SelectedValue);

            }
        }

        /// <summary>
        /// Every change handler below forwards the sender to OnItemChanged, so all edits share one
        /// path.
        /// </summary>
        private void TextBox_Changed(object sender, EventArgs e)
        {
            OnItemChanged((Control)sender);
        }

        private void FlagCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            OnItemChanged((Control)sender);
        }

        private void ComboBox_Changed(object sender, EventArgs e)
        {
            OnItemChanged((Control)sender);
        }

        private void CheckBox_Changed(object sender, EventArgs e)
        {
            OnItemChanged((Control)sender);
        }

        private void IpAddressControl_Changed(object sender, IPAddressControlLib.FieldChangedEventArgs e)
        {
            OnItemChanged((Control)sender);
        }

        /// <summary>
        /// The follow-me list's item check is treated like any other edit, with the source cast to
        /// Control.
        /// </summary>
        private void followMeEventsListViewItemCheck_Handler(object source, GlacialComponents.Controls.GlacialListView.GLVItemCheckEventArgs args)
        {
            OnItemChanged((Control)source);
        }
        #endregion

        #region SMS Chars left indicator

        /// <summary>
        /// Caps SMS text at 35 characters: 30 characters show 5 left, while 40 pasted characters
        /// are cut to 35, the caret is moved to the end and 0 is shown; the sender must be a
        /// TextBox for the caret cast.
        /// </summary>
        private void OnTextBoxCharsLeft(object sender, EventArgs e)
        {
            int charLeft = (35 - ((Control)sender).Text.Length);
            if (charLeft < 0)
            {
                ((Control)sender).Text = ((Control)sender).Text.Substring(0, 35);

                (((TextBox)sender)).SelectionStart = ((Control)sender).Text.Length;
                (((TextBox)sender)).ScrollToCaret();
                charLeft = 0;
            }
            // An untagged box is still truncated but has no counter label to update.
            if (((Control)sender).Tag == null)
            {
                return;
            }

            // The tag picks which counter label shows the count; other tags are truncated without
            // a label update.
            switch (((Control)sender).Tag.ToString())
            {
                case "U1MS":
                    labelCharsLeftOutput1.Text = charLeft.ToString();
                    break;
                case "U2MS":
                    labelCharsLeftOutput2.Text = charLeft.ToString();
                    break;
                case "U3MS":
                    labelCharsLeftOutput3.Text = charLeft.ToString();
                    break;
                case "U4MS":
                    labelCharsLeftOutput4.Text = charLeft.ToString();
                    break;
                case "I1LB":
                    labelCharsLeftInput1.Text = charLeft.ToString();
                    break;
                case "I2LB":
                    labelCharsLeftInput2.Text = charLeft.ToString();
                    break;
                case "I3LB":
                    labelCharsLeftInput3.Text = charLeft.ToString();
                    break;
                case "I4LB":
                    labelCharsLeftInput4.Text = charLeft.ToString();
                    break;
                case "I1MS":
                    labelCharsLeftInput1Event.Text = charLeft.ToString();
                    break;
                case "I1MR":
                    labelCharsLeftInput1Restore.Text = charLeft.ToString();
                    break;
                case "I2MS":
                    labelCharsLeftInput2Event.Text = charLeft.ToString();
                    break;
                case "I2MR":
                    labelCharsLeftInput2Restore.Text = charLeft.ToString();
                    break;
                case "I3MS":
                    labelCharsLeftInput3Event.Text = charLeft.ToString();
                    break;
                case "I3MR":
                    labelCharsLeftInput3Restore.Text = charLeft.ToString();
                    break;
                case "I4MS":
                    labelCharsLeftInput4Event.Text = charLeft.ToString();
                    break;
                case "I4MR":
                    labelCharsLeftInput4Restore.Text = charLeft.ToString();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Same logic as OnTextBoxCharsLeft with a 16-character cap: 20 characters are cut to 16
        /// and show 0, and 10 characters show 6.
        /// </summary>
        private void OnTextBoxCharsLeft16(object sender, EventArgs e)
        {
            int charLeft = (16 - ((Control)sender).Text.Length);
            if (charLeft < 0)
            {
                ((Control)sender).Text = ((Control)sender).Text.Substring(0, 16);

                (((TextBox)sender)).SelectionStart = ((Control)sender).Text.Length;
                (((TextBox)sender)).ScrollToCaret();
                charLeft = 0;
            }
            if (((Control)sender).Tag == null)
            {
                return;
            }

            switch (((Control)sender).Tag.ToString())
            {
                case "U1MS":
                    labelCharsLeftOutput1.Text = charLeft.ToString();
                    break;
                case "U2MS":
                    labelCharsLeftOutput2.Text = charLeft.ToString();
                    break;
                case "U3MS":
                    labelCharsLeftOutput3.Text = charLeft.ToString();
                    break;
                case "U4MS":
                    labelCharsLeftOutput4.Text = charLeft.ToString();
                    break;
                case "I1LB":
                    labelCharsLeftInput1.Text = charLeft.ToString();
                    break;
                case "I2LB":
                    labelCharsLeftInput2.Text = charLeft.ToString();
                    break;
                case "I3LB":
                    labelCharsLeftInput3.Text = charLeft.ToString();
                    break;
                case "I4LB":
                    labelCharsLeftInput4.Text = charLeft.ToString();
                    break;
                case "I1MS":
                    labelCharsLeftInput1Event.Text = charLeft.ToString();
                    break;
                case "I1MR":
                    labelCharsLeftInput1Restore.Text = charLeft.ToString();
                    break;
                case "I2MS":
                    labelCharsLeftInput2Event.Text = charLeft.ToString();
                    break;
                case "I2MR":
                    labelCharsLeftInput2Restore.Text = charLeft.ToString();
                    break;
                case "I3MS":
                    labelCharsLeftInput3Event.Text = charLeft.ToString();
                    break;
                case "I3MR":
                    labelCharsLeftInput3Restore.Text = charLeft.ToString();
                    break;
                case "I4MS":
                    labelCharsLeftInput4Event.Text = charLeft.ToString();
                    break;
                case "I4MR":
                    labelCharsLeftInput4Restore.Text = charLeft.ToString();
                    break;
                default:
                    break;
            }

        }

        #endregion

        #region Related equipment enable/disable

        /// <summary>
        /// Update user interface based on operation in a specific control, enable or disable other
        /// input controls in the same tab.
        /// 
        /// </summary>
        /// <param name="control"></param>
        private void OnUpdateUI(Control control)
        {
            // Tagged labels and group boxes are ignored, so only input controls drive dependent
            // state.
            if ((control.Tag != null) && (!(control is Label)) && (!(control is GroupBox)))
            {
                string cmd = control.Tag.ToString();
                try
                {
                    Control pr = null;
                    ComboBox cb = null;

                    switch (cmd)
                    {
                        case "U1TY":
                        case "U2TY":
                        case "U3TY":
                        case "U4TY":
                            cb = (ComboBox)control;
                            // "U2TY" maps to "U2PR"; that control is disabled for Latch_NC and
                            // Latch_NO and enabled for every other type.
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "PR"));
                            // All four output type combos are read as U1TY_ENUM, so their values
                            // must be of that enum.
                            U1TY_ENUM modeVal = (U1TY_ENUM)cb.SelectedValue;
                            {
                                pr.Enabled = (modeVal == U1TY_ENUM.Latch_NC) ? false : (modeVal == U1TY_ENUM.Latch_NO) ? false : true;

                            }
                            break;

                        case "F1TY":
                        case "F2TY":
                        case "F3TY":
                        case "F4TY":
                        case "F5TY":
                        case "F6TY":
                        case "F7TY":
                        case "F8TY":
                            cb = (ComboBox)control;
                            // "F3TY" maps to F3TL, F3ML and F3CA: Email enables only ML, and any
                            // other type enables TL and CA and disables ML.
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "TL"));
                            pr.Enabled = (((F1TY_ENUM)cb.SelectedValue) == F1TY_ENUM.Email) ? false : true;
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "ML"));
                            pr.Enabled = (((F1TY_ENUM)cb.SelectedValue) == F1TY_ENUM.Email) ? true : false;
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "CA"));
                            pr.Enabled = (((F1TY_ENUM)cb.SelectedValue) == F1TY_ENUM.Email) ? false : true;
                            break;

                        case "M1TY":
                        case "M2TY":
                            cb = (ComboBox)control;
                            // "M1TY" maps to M1TL, M1IP and M1PT: SMS enables only TL, GPRS
                            // enables IP and PT, and any other value disables all three.
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "TL"));
                            pr.Enabled = (((MS_ENUM)cb.SelectedValue) == MS_ENUM.SMS) ? true : false;
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "IP"));
                            pr.Enabled = (((MS_ENUM)cb.SelectedValue) == MS_ENUM.GPRS) ? true : false;
                            pr = GetInputControlByCommand(tabControlScreens, cmd.Replace("TY", "PT"));
                            pr.Enabled = (((MS_ENUM)cb.SelectedValue) == MS_ENUM.GPRS) ? true : false;
                            break;

                        case "GETDIA":
                            Dictionary<string, object> diasData;
                            // The diagnostics text is parsed into a dictionary whose keys below
                            // must all be present with the boxed types used; a missing key or
                            // wrong type throws and is reported by the catch.
                            Helper.ParseDiagnostics(control.Text, out diasData);
                            // For PSTN, AC and BATTERY, true shows red and false shows green.
                            ledPSTN.StatusColor = (((bool)diasData["PSTN"])) ? Color.Red : Color.Green;
                            ledAC.StatusColor = (((bool)diasData["AC"])) ? Color.Red : Color.Green;
                            ledBattery.StatusColor = (((bool)diasData["BATTERY"])) ? Color.Red : Color.Green;
                            // ProgressBar.Value throws when the signal lies outside the bar's
                            // Minimum–Maximum range, and the catch then skips the remaining LEDs.
                            progressBarSignal.Value = ((int)diasData["SIGNAL"]);
                            labelSignalLevel.Text = diasData["SIGNAL"].ToString();

                            // Each state has a pair of LEDs: one is Goldenrod and the other Gray,
                            // swapped when the value is false.
                            ledArmStatus.StatusColor = (((bool)diasData["INPUT_STATUS"])) ? Color.Goldenrod : Color.Gray;
                            ledDisarmStatus.StatusColor = (((bool)diasData["INPUT_STATUS"])) ? Color.Gray : Color.Goldenrod;
                                                        
                            ledTriggerInput1.StatusColor = (((bool)diasData["INPUT1"])) ? Color.Goldenrod : Color.Gray;
                            ledNotTriggerInput1.StatusColor = (((bool)diasData["INPUT1"])) ? Color.Gray : Color.Goldenrod;

                            ledTriggerInput2.StatusColor = (((bool)diasData["INPUT2"])) ? Color.Goldenrod : Color.Gray;
                            ledNotTriggerInput2.StatusColor = (((bool)diasData["INPUT2"])) ? Color.Gray : Color.Goldenrod;

                            ledTriggerInput3.StatusColor = (((bool)diasData["INPUT3"])) ? Color.Goldenrod : Color.Gray;
                            ledNotTriggerInput3.StatusColor = (((bool)diasData["INPUT3"])) ? Color.Gray : Color.Goldenrod;

                            ledTriggerInput4.StatusColor = (((bool)diasData["INPUT4"])) ? Color.Goldenrod : Color.Gray;
                            ledNotTriggerInput4.StatusColor = (((bool)diasData["INPUT4"])) ? Color.Gray : Color.Goldenrod;

                            ledActivatedOutput1.StatusColor = (((bool)diasData["OUTPUT1"])) ? Color.Goldenrod : Color.Gray;
                            ledNotActivatedOutput1.StatusColor = (((bool)diasData["OUTPUT1"])) ? Color.Gray : Color.Goldenrod;

                            ledActivatedOutput2.StatusColor = (((bool)diasData["OUTPUT2"])) ? Color.Goldenrod : Color.Gray;
                            ledNotActivatedOutput2.StatusColor = (((bool)diasData["OUTPUT2"])) ? Color.Gray : Color.Goldenrod;

                            ledActivatedOutput3.StatusColor = (((bool)diasData["OUTPUT3"])) ? Color.Goldenrod : Color.Gray;
                            ledNotActivatedOutput3.StatusColor = (((bool)diasData["OUTPUT3"])) ? Color.Gray : Color.Goldenrod;

                            ledActivatedOutput4.StatusColor = (((bool)diasData["OUTPUT4"])) ? Color.Goldenrod : Color.Gray;
                            ledNotActivatedOutput4.StatusColor = (((bool)diasData["OUTPUT4"])) ? Color.Gray : Color.Goldenrod;

                            // Goes through the DeviceClock property into dtDeviceClock.
                            DeviceClock = (DateTime)diasData["CLOCK"];

                            break;

                        case "I3TY":
                        case "I4TY":
                            // A change of input 3 or input 4 type refilters the event bits and
                            // enables or disables the related controls.
                            this.InputTypeChanged();
                            break;


                    }
                }
                catch (Exception e)
                {
                    // Errors are logged and shown to the operator; because they are caught here, a
                    // SyncInputControl call that reaches OnUpdateUI still returns true.
                    log.Error("Command Parse Error : " + cmd, e);
                    MessageBox.Show("Command Parse Error : " + cmd + " Reason: " + e.Message, mainForm.Text);
                }
            }
        }
        #endregion

        #region reset event parameters on input connection type change
        /// <summary>
        /// Limits a list's selectable event bits to Helper's filter for its tag, minus Input_3
        /// while input 3 is Switch_PSTN_to_GSM and minus Input_4 while input 4 is Stop_Follow_Me;
        /// both type combos need a selected value of the right enum.
        /// </summary>
        private void FillEventBitItems(FlagCheckedListBox clb)
        {

            bool tlfSwitch = ((I3TY_ENUM)(this.cbInput3Type.SelectedValue) == I3TY_ENUM.Switch_PSTN_to_GSM);
            bool smsStopfm = ((I4TY_ENUM)(this.cbInput4Type.SelectedValue) == I4TY_ENUM.Stop_Follow_Me);

            PELMENIX_EVENT_BITS filter= Helper.GetFilterEventsBits(clb.Tag.ToString());

            if (tlfSwitch)
            {
                // If the tag's filter is Input_1|Input_3 and input 3 is switching lines, the
                // filter becomes Input_1.
                filter = filter & ~(PELMENIX_EVENT_BITS.Input_3);
            }

            if (smsStopfm)
            {
                filter = filter & ~(PELMENIX_EVENT_BITS.Input_4);
            }

            clb.EnumValueFilter = filter;

        }

        /// <summary>
        /// Applies the current input 3 and 4 types across the screens: refilters and clears bits in
        /// the event lists, enables or disables the message controls, and updates the follow-me
        /// list.
        /// </summary>
        private void InputTypeChanged()
        {

            bool tlfSwitch = ((I3TY_ENUM)(this.cbInput3Type.SelectedValue) == I3TY_ENUM.Switch_PSTN_to_GSM);
            bool smsStopfm = ((I4TY_ENUM)(this.cbInput4Type.SelectedValue) == I4TY_ENUM.Stop_Follow_Me);


            foreach (string cmd1 in cmdBitFlags)
            {
                Control c = GetInputControlByCommand(tabControlScreens, cmd1);
                if ((c != null) && (c is FlagCheckedListBox))
                {
                    FlagCheckedListBox clb = (FlagCheckedListBox)c;
                    // Lists with no items are skipped, so a list not yet filled by a sync keeps
                    // its state.
                    if (clb.Items.Count == 0)
                        continue;

                    // The value is read before FillEventBitItems so it comes from the list as it
                    // stood under the old filter.
                    PELMENIX_EVENT_BITS prop = (PELMENIX_EVENT_BITS)clb.EnumValue;
                    FillEventBitItems(clb);

                    if (tlfSwitch)
                    {
                        // A value of Input_1|Input_3 becomes Input_1 while input 3 is
                        // Switch_PSTN_to_GSM.
                        prop = prop & ~(PELMENIX_EVENT_BITS.Input_3);
                    }

                    if (smsStopfm)
                    {
                        prop = prop & ~(PELMENIX_EVENT_BITS.Input_4);
                    }

                    clb.EnumValue = prop;
                }
            }

            foreach (string cmd1 in cmd3Enable)
            {
                Control c = GetInputControlByCommand(tabControlScreens, cmd1);
                if (c != null)
                {
                    // Controls are re-enabled when input 3 returns to another type.
                    c.Enabled = !(tlfSwitch);
                }
            }

            foreach (string cmd1 in cmd4Enable)
            {
                Control c = GetInputControlByCommand(tabControlScreens, cmd1);

                if (c != null)
                {
                    c.Enabled = !(smsStopfm);
                }
            }

            // The follow-me list gets the same enable states as the message controls.
            followMeEventsListView.EnableInput3(!(tlfSwitch));	
			followMeEventsListView.EnableInput4(!(smsStopfm));	
        }


        #endregion
        #region send event to device
        /// <summary>
        /// The menu item's Owner is the shared context menu, and SourceControl is the control that
        /// was right-clicked, possibly an inner field of an IP control.
        /// </summary>
        private void OnSendItemToDevice(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            ContextMenuStrip menu = (ContextMenuStrip)menuItem.Owner;
            Control control = menu.SourceControl;
            SendItemToDevice(control);
        }

		private void OnSendItemOpen(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			Control control = menu.SourceControl;
			// An inner field of an IP control is offered as its parent, which carries the tag.
			if (control.Parent is IPAddressControlLib.IPAddressControl)
				control = control.Parent;
			// The menu opens only when the device is online and the SMS option is set, and never
			// for untagged controls or MSCF.
			if (!mainForm.IsOnline || !mainForm.IsSMS || (control.Tag == null) || (control.Tag.ToString() == "MSCF"))
			{
				e.Cancel = true;
			}
		}
        /// <summary>
        /// Send a single field to the device via GSM.
        /// This only works when SMS option is enabled, when connected. And when there is a 
        /// module mounted into the device.
        /// </summary>
        /// <param name="control"></param>
        private void SendItemToDevice(Control control)
        {
            // The status line shows the write in progress, then success or failure from the sync
            // result.
            mainForm.SetStatusMessage(Properties.Resources.WritingConfigurationParameterViaSMS);

            bool bSuccess;
            // An inner IP field has no tag of its own, so its parent control is synced instead.
            if (control.Parent is  IPAddressControlLib.IPAddressControl)
            {
                bSuccess = SyncInputControl(control.Parent, SyncDirection.FromControlToDevice);
            }
            else
            {
                bSuccess = SyncInputControl(control, SyncDirection.FromControlToDevice);
            }

            mainForm.SetStatusMessage(bSuccess ? Properties.Resources.WritingConfigurationParameterViaSMSDone : Properties.Resources.OperationFailed);

        }
        /// <summary>
        /// Send the screen selected to the device without showing a progress bar and a detail of
        /// operation per parameters. Pop up a message box if the device is not connected.
        /// To send a screen are suspended all devices concurrent from the active protocol to speedup
        /// the updates on the async serial port, in this way the update of all controls on the screen
        /// will work faster.
        /// </summary>
        public void SendScreen()
        {
            if ((this.tabControlScreens.SelectedTab == tabPageClientInfo)||
                (this.tabControlScreens.SelectedTab == tabPageDiagnostics))
                // skip client and diagnostics screen  
                return;
            if (!mainForm.IsOnline)
            {
                MessageBox.Show(Properties.Resources.DeviceNotConnected, mainForm.Text);
                return;
            }

            // The active protocol is suspended during the bulk sync of the selected page and
            // resumed after it.
            Helper.GetActiveProtocol().Suspend();
            SyncInputControls(this.tabControlScreens.SelectedTab, SyncDirection.FromControlToDevice);
            Helper.GetActiveProtocol().Resume();

            // The selected tab's caption names the DeviceScreen screen to send, so captions must
            // match screen names; the dialog is modal and disposed once closed.
            DeviceTasksForm dtf = new DeviceTasksForm(mainForm, DeviceTasksForm.DeviceOperation.SendScreen, DeviceScreen.GetScreen(this.tabControlScreens.SelectedTab.Text));
            dtf.ShowDialog();
            dtf.Dispose();
        }
        #endregion

    }
}
