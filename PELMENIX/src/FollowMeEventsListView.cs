/*
 * Shows follow-me event settings as a grid and moves them between the grid and device values read
 * and written through DeviceScreen. Init builds the columns: event name, a voice-message combo,
 * and eight checkbox columns headed 1 to 8. It adds one row per event or restore that the F1RE and
 * F1RS filters list, and tags each row with its event bit. SyncData either packs the grid into bit
 * masks and writes them as F1–F8 with the RE or RS suffix and V1–V4 with RE, or reads those values
 * back into the cells. Between syncs, the check and combo handlers rewrite only the masks that one
 * edit touches.
 */
using System;
using System.Windows.Forms;

using GlacialComponents.Controls;
using GlacialComponents.Controls.GlacialListView;
using GlacialComponents.Controls.GLVCommon;

namespace PELMENIX
{
    class FollowMeEventsListView : GlacialComponents.Controls.GlacialListView.GlacialListView
    {
        /// <summary>
        /// Set while Init or SyncData fills cells, so that ItemCheck_Handler returns early and does
        /// not write a column mask for each programmatic change.
        /// </summary>
        private bool isSyncOrInit = false;

        /// <summary>
        /// Voice slot masks: slot k holds the event bits whose row plays voice message k+1, and is
        /// stored as V(k+1) with the RE suffix.
        /// </summary>
        public PELMENIX_EVENT_BITS[] followMeVoiceBits = new PELMENIX_EVENT_BITS[4];
        /// <summary>
        /// Per-column masks for event rows and restore rows; index i matches checkbox column 2+i
        /// and device value F(i+1).
        /// </summary>
        public PELMENIX_EVENT_BITS[] followMeEventBits = new PELMENIX_EVENT_BITS[8];
        public PELMENIX_EVENT_BITS[] followMeRestoreBits = new PELMENIX_EVENT_BITS[8];
        public String[] events = Enum.GetNames(typeof(PELMENIX_EVENT));

        /// <summary>
        /// Hooks the grid's combo-shown, check-changed and after-edit events; Init must still be
        /// called to build the columns and rows.
        /// </summary>
        public FollowMeEventsListView()
        {
            this.EmbeddedControlShow += new GLVBeforeEditEventHandlerDelegate(EmbeddedControlShow_Handler);
            this.CellCheckChanged += new GLVItemCheckEventHandlerDelegate(ItemCheck_Handler);
            this.AfterEmbeddedEdit += new GLVEmbeddedControlEventHandlerDelegate(AfterCellEdit_Handler);
        }

        /// <summary>
        /// Turns the checkboxes and voice combo of the Input_3 rows on or off; the voice cell of a
        /// restore row stays disabled whatever enable is.
        /// </summary>
        public void EnableInput3(bool enable)
        {
            foreach (GLVItem item in this.Items)
            {
                if (item.Tag != null)
                {
                    // Restore rows are told apart from event rows only by the _Restore resource
                    // text in their label, as everywhere else in this class.
                    bool isRestore = item.Text.Contains(Properties.Resources._Restore);
                    PELMENIX_EVENT_BITS evBit = (PELMENIX_EVENT_BITS)item.Tag;

                    if (evBit == PELMENIX_EVENT_BITS.Input_3)
                    {
                        foreach (GLVSubItem subItem in item.SubItems)
                        {
                            // On a restore row, the voice cell only gets its combo disabled; its
                            // checkbox flag is left unchanged.
                            if ((item.SubItems[1] == subItem) && (isRestore != false))
                            {
                                subItem.DisableEmbeddedControl = true;
                            }
                            else
                            {
                                subItem.DisableCheckbox = !enable;
                                subItem.DisableEmbeddedControl = !enable;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as EnableInput3, applied to rows tagged Input_4.
        /// </summary>
        public void EnableInput4(bool enable)
        {
            foreach (GLVItem item in this.Items)
            {
                if (item.Tag != null)
                {
                    bool isRestore = item.Text.Contains(Properties.Resources._Restore);
                    PELMENIX_EVENT_BITS evBit = (PELMENIX_EVENT_BITS)item.Tag;

                    if (evBit == PELMENIX_EVENT_BITS.Input_4)
                    {
                        foreach (GLVSubItem subItem in item.SubItems)
                        {
                            if ((item.SubItems[1] == subItem) && (isRestore != false))
                            {
                                subItem.DisableEmbeddedControl = true;
                            }
                            else
                            {
                                subItem.DisableCheckbox = !enable;
                                subItem.DisableEmbeddedControl = !enable;
                            }
                        }
                    }
                }
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FollowMeEventsListView
            // 
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Rebuilds the whole grid from empty; any checks or voice choices shown before are lost
        /// until SyncData reads the device again.
        /// </summary>
        public void Init()
        {
            isSyncOrInit = true;

            Items.Clear();
            Columns.Clear();

            GLVColumn column = null;

            column = Columns.Add(Properties.Resources.Events);
            column.SortType = SortTypes.None;
            column.Width = 170;

            column = Columns.Add(Properties.Resources.VoiceMessages);
            column.SortType = SortTypes.None;
            column.EmbeddedControlType = GEmbeddedControlTypes.ComboBox;
            column.EmbeddedDisplayConditions = GEmbeddedDisplayConditions.LeftClick;
            column.EmbeddedControlTemplateType = typeof(ComboBox);

            // Columns 2 to 9 carry the headers 1 to 8, so the column at index c is follow-me slot
            // c-1 (index 2 is F1).
            for (int i = 0; i < 8; i++)
            {
                column = Columns.Add("" + (i+1), 40);
                column.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                column.SortType = SortTypes.None;
                column.CheckBoxes = true;
                column.CheckBoxAlign = HorizontalAlignment.Center;
            }

            GLVItem item = null;
            GLVSubItem subItem = null;

            foreach (PELMENIX_EVENT_BITS evBit in Enum.GetValues(typeof(PELMENIX_EVENT_BITS)))
            {
                // A row is added when the event's name text appears in the string form of the
                // filter bits for F1RE; restore rows use F1RS in the same way below.
                if (Helper.GetFilterEventsBits(Constants.F1RE).ToString().Contains(evBit.ToString()))
                {
                    item = Items.Add(CALTEVEXUtils.GetEnumKeyDescription(evBit) + " " + Properties.Resources._Event);
                    item.Tag = evBit;

                    //voice message
                    if ((evBit == PELMENIX_EVENT_BITS.SIM_Card_Expired) || (evBit == PELMENIX_EVENT_BITS.Provider_Message))
                    {
                        // These two events get an empty voice cell with no combo; other code
                        // treats empty text as having no voice slot.
                        subItem = item.SubItems.Add("");
                        subItem.DisableEmbeddedControl = true;
                    }
                    else
                    {
                        // Event rows start on the No_Message text, which maps to voice index 0 and
                        // so to no V slot.
                        subItem = item.SubItems.Add(CALTEVEXUtils.GetEnumKeyDescription(VOICE_MESSAGES_ENUM.No_Message));
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        subItem = item.SubItems.Add(" ");
                        subItem.TextAlignment = GContentAlignment.MiddleCenter;
                        subItem.Checked = false;
                    }
                }


                // An event can get both an event row and a restore row; both carry the same Tag
                // and differ only in their label.
                if (Helper.GetFilterEventsBits(Constants.F1RS).ToString().Contains(evBit.ToString()))
                {
                    item = Items.Add(CALTEVEXUtils.GetEnumKeyDescription(evBit) + " " + Properties.Resources._Restore);
                    item.Tag = evBit;

                    //voice message
                    subItem = item.SubItems.Add("");
                    subItem.DisableEmbeddedControl = true;

                    for (int i = 0; i < 8; i++)
                    {
                        // Restore rows get the same eight checkbox cells, but their voice cell is
                        // always empty with its combo disabled.
                        subItem = item.SubItems.Add("");
                        subItem.TextAlignment = GContentAlignment.MiddleCenter;
                        subItem.Checked = false;
                    }
                }
            }

            isSyncOrInit = false;
        }

        /// <summary>
        /// Starts every mask from Reset_All before SyncData ORs bits into it or overwrites it.
        /// </summary>
        private void InitEventsBits()
        {
            for (int i = 0; i < followMeEventBits.Length; i++)
            {
                followMeEventBits[i] = PELMENIX_EVENT_BITS.Reset_All;
            }

            for (int i = 0; i < followMeRestoreBits.Length; i++)
            {
                followMeRestoreBits[i] = PELMENIX_EVENT_BITS.Reset_All;
            }

            for (int i = 0; i < followMeVoiceBits.Length; i++)
            {
                followMeVoiceBits[i] = PELMENIX_EVENT_BITS.Reset_All;
            }
        }

        /// <summary>
        /// Always returns true. Each direction goes through all rows, so Init must have run first,
        /// because every row's Tag is cast to an event bit.
        /// </summary>
        public bool SyncData(SyncDirection direction)
        {
            isSyncOrInit = true;
            InitEventsBits();

            switch (direction)
            {
                case SyncDirection.FromControlToDevice:
                    // Each row adds its event bit to the voice slot it names and to the column
                    // masks of its checked cells. Restore rows fill followMeRestoreBits and never
                    // touch a voice slot.
                    foreach (GLVItem item in this.Items)
                    {
                        bool isRestore = item.Text.Contains(Properties.Resources._Restore);
                        PELMENIX_EVENT_BITS evBit = (PELMENIX_EVENT_BITS)item.Tag;

                        if (!isRestore)
                        {
                            // The voice column's text holds the row's message, whether or not its
                            // combo is shown; rows with no voice column have an empty text.
                            string voice = item.SubItems[1].Text;
                            int voiceIndex = voice == "" ? 0 : (int)CALTEVEXUtils.GetEnumByDescription(typeof(VOICE_MESSAGES_ENUM), voice);
                            if (voiceIndex > 0)
                            {
                                // Index 0 means no message. Index k goes into slot k-1, which is
                                // written as Vk. For example, index 2 goes into
                                // followMeVoiceBits[1] and is sent as V2 with the RE suffix.
                                followMeVoiceBits[voiceIndex - 1] |= evBit;
                            }
                        }

                        for (int i = 0; i < followMeEventBits.Length; i++)
                        {
                            // Cell 2+i is checkbox column i+1. For example, a check in the column
                            // headed 3 sets the row's bit in mask index 2, which is written as F3.
                            if (item.SubItems[2 + i].Checked)
                            {
                                if (isRestore)
                                {
                                    followMeRestoreBits[i] |= evBit;
                                }
                                else
                                {
                                    followMeEventBits[i] |= evBit;
                                }
                            }
                        }
                    }

                    // All masks are written, including empty ones, so slots that no row uses are
                    // cleared on the device as well.
                    for (int i = 0; i < followMeVoiceBits.Length; i++)
                    {
                        DeviceScreen.SetValueEx("V" + (i + 1) + Constants.RE, followMeVoiceBits[i].ToString());
                    }

                    for (int i = 0; i < followMeEventBits.Length; i++)
                    {
                        DeviceScreen.SetValueEx("F" + (i + 1) + Constants.RE, followMeEventBits[i].ToString());    
                    }

                    for (int i = 0; i < followMeRestoreBits.Length; i++)
                    {
                        DeviceScreen.SetValueEx("F" + (i + 1) + Constants.RS, followMeRestoreBits[i].ToString());   
                    }

                    break;
                case SyncDirection.FromDeviceToControl:
                        // Device values are cast straight to event bits; the rows are then set
                        // from these masks.
                        for (int i = 0; i < followMeVoiceBits.Length; i++)
                        {
                            followMeVoiceBits[i] = (PELMENIX_EVENT_BITS)DeviceScreen.GetValueEx("V" + (i + 1) + Constants.RE);
                        }

                        for (int i = 0; i < followMeEventBits.Length; i++)
                        {
                            followMeEventBits[i] = (PELMENIX_EVENT_BITS)DeviceScreen.GetValueEx("F" + (i + 1) + Constants.RE);    
                        }

                        for (int i = 0; i < followMeRestoreBits.Length; i++)
                        {
                            followMeRestoreBits[i] = (PELMENIX_EVENT_BITS)DeviceScreen.GetValueEx("F" + (i + 1) + Constants.RS);    
                        }

                        foreach (GLVItem item in this.Items)
                        {
                            bool isRestore = item.Text.Contains(Properties.Resources._Restore);
                            PELMENIX_EVENT_BITS evBit = (PELMENIX_EVENT_BITS)item.Tag;

                            if (!isRestore)
                            {
                                // The combo exists only while it is shown, so it may be null; the
                                // cell text below is what holds the choice in every case.
                                ComboBox combo = (ComboBox)item.SubItems[1].Control;
                                if (combo != null)
                                {
                                    combo.SelectedIndex = 0;
                                }
                                VOICE_MESSAGES_ENUM voice = VOICE_MESSAGES_ENUM.No_Message;

                                for (int i = 0; i < 4; i++)
                                {
                                    // A row matches a slot when all of its bits are present. Later
                                    // slots win: a bit found in V1 and V3 selects message 3.
                                    if ((evBit & followMeVoiceBits[i]) == evBit)
                                    {
                                        voice = (VOICE_MESSAGES_ENUM)(i + 1);
                                        if (combo != null)
                                        {
                                            combo.SelectedIndex = i + 1;
                                        }
                                    }
                                }
                                // The row's text shows the message even when no combo is shown.
                                // Rows with no voice column keep their empty text.
                                if (!item.SubItems[1].DisableEmbeddedControl)
                                {
                                    // Rows whose combo was turned off by EnableInput3 or
                                    // EnableInput4 also keep their previous text here.
                                    item.SubItems[1].Text = CALTEVEXUtils.GetEnumKeyDescription(voice);
                                }
                            }

                            for (int i = 0; i < 8; i++)
                            {
                                if (isRestore)
                                {
                                    // Restore rows read followMeRestoreBits and event rows read
                                    // followMeEventBits, using the same rule: every bit of the row
                                    // must be set in that column's mask.
                                    item.SubItems[2 + i].Checked = (evBit & followMeRestoreBits[i]) == evBit;
                                }
                                else
                                {
                                    item.SubItems[2 + i].Checked = (evBit & followMeEventBits[i]) == evBit;    
                                }
                            }
                        }
                        // Repaints once after all cells have changed, rather than once per cell.
                        this.Refresh();
                        break;
            }

            isSyncOrInit = false;

            return true;
        }

        /// <summary>
        /// Runs each time the combo for column 1 appears. It fills the combo with the voice-message
        /// descriptions in enum order, so the item index equals the enum value that SyncData uses.
        /// </summary>
        void EmbeddedControlShow_Handler(Object source, GLVBeforeEditEventArgs args)
        {
            if (args.Column == 1)
            {
                ComboBox combo = (ComboBox)args.Control;
                // Both DropDown and Enter store the text from before the change, so keyboard edits
                // also keep the old value.
                combo.SelectionChangeCommitted += new System.EventHandler(ComboBox_SelectionChangeCommitted);
                combo.DropDown += new System.EventHandler(this.comboBox_DropDown);
                combo.Enter += new System.EventHandler(this.comboBox_DropDown);

                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                foreach (VOICE_MESSAGES_ENUM vm in Enum.GetValues(typeof(VOICE_MESSAGES_ENUM)))
                {
                    combo.Items.Add(CALTEVEXUtils.GetEnumKeyDescription(vm));
                }
                // The combo's Tag holds its row, so the combo handlers can find the cell they
                // edit.
                combo.Tag = args.Item;

                // Empty text selects the first item; any other text is mapped back through the
                // enum so the matching description is selected.
                string text = args.Item.SubItems[1].Text;
                if (text == "")
                    combo.SelectedIndex = 0;
                else
                {
                    combo.SelectedItem = CALTEVEXUtils.GetEnumKeyDescription((Enum)CALTEVEXUtils.GetEnumByDescription(typeof(VOICE_MESSAGES_ENUM), text));
                }
            }
        }

        /// <summary>
        /// Keeps the text from before the change so the after-edit handler can clear the event from
        /// its old voice slot. Runs when the combo is entered as well as when it drops down, since a
        /// change made with the keyboard opens no list.
        /// </summary>
        private void comboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            GlacialComponents.Controls.GlacialListView.GLVItem item = (GlacialComponents.Controls.GlacialListView.GLVItem)combo.Tag;
            item.SubItems[1].Tag = combo.Text;
        }

        /// <summary>
        /// Copies the committed choice into the cell text, which AfterCellEdit_Handler and SyncData
        /// read later.
        /// </summary>
        private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            GlacialComponents.Controls.GlacialListView.GLVItem item = (GlacialComponents.Controls.GlacialListView.GLVItem)combo.Tag;
            item.SubItems[1].Text = combo.Text;
        }

        /// <summary>
        /// After a voice edit, rebuilds two voice slots from the texts of every event row: the old
        /// choice's slot and the new one's. Example: moving a row from message 2 to message 3
        /// writes V2 without that row's bit and V3 with it. Index 0 has no slot and is skipped.
        /// </summary>
        public void AfterCellEdit_Handler(Object source, GLVEmbeddedControlEventArgs args)
        {
            if (args.Column == 1)
            {
                // The text from before the edit was stored by comboBox_DropDown, or by the edit
                // before this one. An empty text, as on restore rows and rows with no voice column,
                // means nothing to recompute.
                string old = (string)args.Item.SubItems[1].Tag;
                if (old == "")
                    return;

                // The stored text is turned back into an enum value by swapping spaces for
                // underscores, so the description text must match the enum name written with
                // spaces.
                int oldInt = (int)Enum.Parse(typeof(VOICE_MESSAGES_ENUM), old.Replace(' ', '_'));

                string newTxt = args.Item.SubItems[1].Text;
                // The next edit with no drop-down in between starts from this text.
                args.Item.SubItems[1].Tag = newTxt;
                if (newTxt == "")
                    return;

                int newInt = (int)Enum.Parse(typeof(VOICE_MESSAGES_ENUM), newTxt.Replace(' ', '_'));

                PELMENIX_EVENT_BITS newVoice = PELMENIX_EVENT_BITS.Reset_All;
                PELMENIX_EVENT_BITS oldVoice = PELMENIX_EVENT_BITS.Reset_All;

                foreach (GLVItem item in this.Items)
                {
                    PELMENIX_EVENT_BITS evBit = (PELMENIX_EVENT_BITS)item.Tag;
                    bool isRestore = item.Text.Contains(Properties.Resources._Restore);

                    if (!isRestore)
                    {
                        // Rows are grouped by equal text, so every event row that shows the same
                        // message adds its bit to the same mask.
                        if (item.SubItems[1].Text == old)
                        {
                            oldVoice |= evBit;
                        }
                        if (item.SubItems[1].Text == newTxt)
                        {
                            newVoice |= evBit;
                        }
                    }
                }
                if (oldInt > 0)
                {
                    DeviceScreen.SetValueEx("V" + oldInt + Constants.RE, oldVoice.ToString());
                }
                if (newInt > 0)
                {
                    DeviceScreen.SetValueEx("V" + newInt + Constants.RE, newVoice.ToString());
                }
            }
        }

        /// <summary>
        /// Rewrites only the column mask the click changed. It collects the bits of all rows of the
        /// same kind (event or restore) that are checked in that column.
        /// </summary>
        public void ItemCheck_Handler(Object source, GLVItemCheckEventArgs args)
        {
            if (isSyncOrInit)
                return;

            bool isRestore = args.Item.Text.Contains(Properties.Resources._Restore);
            PELMENIX_EVENT_BITS newBits = PELMENIX_EVENT_BITS.Reset_All;

            foreach (GLVItem item in this.Items)
            {
                PELMENIX_EVENT_BITS evBit = (PELMENIX_EVENT_BITS)item.Tag;
                bool isRestoreItem = item.Text.Contains(Properties.Resources._Restore);

                if (isRestoreItem == isRestore)
                {
                    bool check;
                    // The clicked cell's Checked does not yet hold the new state, so the row uses
                    // NewCheckValue from the event args instead.
                    if (item == args.Item)
                        check = args.NewCheckValue == CheckState.Checked;
                    else
                        check = item.SubItems[args.ColumnIndex].Checked;

                    if (check)
                        newBits |= evBit;
                }
            }

            // Turns the grid column into a slot number. For example, column index 4 (header 3)
            // writes F3 with the RE or RS suffix, matching what SyncData writes for mask index 2.
            int reportIndex = args.ColumnIndex - 1;

            String changed = "F" + reportIndex + (isRestore ? Constants.RS : Constants.RE);
            DeviceScreen.SetValueEx(changed, newBits.ToString());
        }
    }
}
