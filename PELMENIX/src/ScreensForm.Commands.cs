/*
 * Command handlers for the screens form: sending, receiving and resetting device screens, hover
 * help, setting the device clock, printing every tab, and writing one Portuguese message.
 * Transfers to and from the device run inside a modal DeviceTasksForm. SendAll pushes the control
 * values toward the device screens before that dialog opens, while the receive commands run the
 * dialog first and fill the controls only when it returns OK. Printing shares memoryImage and
 * printPage with the PrintPage handler: each page selects the next tab, captures it with BitBlt
 * and draws it, until every tab has printed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using SelteTix;

using WeifenLuo.WinFormsUI;

using Nini;
using Nini.Config;
using Nini.Ini;

using log4net;

namespace PELMENIX
{
    public partial class ScreensForm : DockContent
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Unlike the receive commands, this has no SMS check, so it also runs over an SMS link.
        /// The controls are synced between Suspend and Resume of the active protocol, and the
        /// dialog is then given no single screen.
        /// </summary>
        public void SendAll()
        {
            if (!mainForm.IsOnline)
            {
                MessageBox.Show(Properties.Resources.DeviceNotConnected, mainForm.Text);
                return;
            }
            
            //send all
            Helper.GetActiveProtocol().Suspend();
            SyncInputControls(tabControlScreens, SyncDirection.FromControlToDevice);
            Helper.GetActiveProtocol().Resume();
            DeviceTasksForm form = new DeviceTasksForm(mainForm, DeviceTasksForm.DeviceOperation.SendAll, null);
            form.ShowDialog();
            // ShowDialog does not dispose the form when it closes, so it is disposed here.
            form.Dispose();
        }

        public void ReceiveScreen()
        {
            // Client Info has no device screen, so nothing is received for it.
            if (tabControlScreens.SelectedTab == tabPageClientInfo)
                return;

            if (mainForm.IsSMS)
            {
                MessageBox.Show(Properties.Resources.NotSupportedOnSMS, mainForm.Text);
                return;
            }

            if (!mainForm.IsOnline)
            {
                MessageBox.Show(Properties.Resources.DeviceNotConnected, mainForm.Text);
                return;
            }

            //receive screen
            DeviceTasksForm form = new DeviceTasksForm(mainForm, DeviceTasksForm.DeviceOperation.ReceiveScreen, DeviceScreen.GetScreen(tabControlScreens.SelectedTab.Text));
            if (form.ShowDialog() == DialogResult.OK)
            {
                SyncInputControls(tabControlScreens.SelectedTab, SyncDirection.FromDeviceToControl);
            }
        }

        public void ReceiveAll()
        {
            if (mainForm.IsSMS)
            {
                MessageBox.Show(Properties.Resources.NotSupportedOnSMS, mainForm.Text);
                return;
            }

            if (!mainForm.IsOnline)
            {
                MessageBox.Show(Properties.Resources.DeviceNotConnected, mainForm.Text);
                return;
            }

            //receive all 
            DeviceTasksForm form = new DeviceTasksForm(mainForm, DeviceTasksForm.DeviceOperation.ReceiveAll, null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                SyncInputControls(tabControlScreens, SyncDirection.FromDeviceToControl);
            }
        }

        public void ResetScreen()
        {
            // Client Info and Diagnostics have their own resets; every other tab is reloaded from
            // a configuration file.
            if (tabControlScreens.SelectedTab == tabPageClientInfo)
            {
                mainForm.ResetClientInfo();
                return;
            }

            if (tabControlScreens.SelectedTab == tabPageDiagnostics)
            {
                // Auto reset pedding faults
                ResetDiagnostics();
                return;
            }
            String screenName = tabControlScreens.SelectedTab.Text;
            // An empty activeConfigFile means no template is active, so the default configuration
            // file is used.
            DeviceScreen.GetScreen(screenName).Receive(mainForm.activeConfigFile == "" ? mainForm.defaultConfigFile : mainForm.activeConfigFile);
            SyncInputControls(tabControlScreens.SelectedTab, SyncDirection.FromDeviceToControl);
        }

        /// <summary>
        /// Puts a fixed baseline string in GETDIA and empties SFTR, the firmware text box's
        /// command, then shows both on the Diagnostics tab.
        /// </summary>
        public void ResetDiagnostics()
        {
            String screenName = tabPageDiagnostics.Text;
            DeviceScreen.GetScreen(screenName)["GETDIA"] = "P1A1B1S0E0I0000O0000C00/00/00,00:00";
            DeviceScreen.GetScreen(screenName)["SFTR"] = "";
            SyncInputControls(tabPageDiagnostics, SyncDirection.FromDeviceToControl);
        }

        private void OnResetEvents(object sender, EventArgs e)
        {
            // AddEvents gives the reset button the same Tag as its event list, so the list is
            // found by that command.
            String cmd = ((Control)sender).Tag.ToString();
            FlagCheckedListBox c = (FlagCheckedListBox)GetInputControlByCommand(tabControlScreens, cmd);
            c.EnumValue = PELMENIX_EVENT_BITS.Reset_All;
            // Clears any validation error shown beside the list.
            errorProvider1.SetError(c, "");
        }

        public void ResetFollowMeEvents()
        {
            followMeEventsListView.Init();
        }

        private void OnResetFollowMeEvents(object sender, EventArgs e)
        {
            ResetFollowMeEvents();
        }

        private void OnSetDeviceClock(object sender, EventArgs e)
        {
            // An SMS link can't run commands, so it gets the same not-connected message as being
            // offline.
            if (mainForm.IsOnline && !mainForm.IsSMS)
            {
                Cursor = Cursors.WaitCursor;
                IProtocol protocol = Helper.GetActiveProtocol();
                // The device takes day/month/two-digit-year, then hour and minute separated by
                // commas; the command's answer in resVar is not used.
                string val = dtDeviceClock.Value.ToString("dd/MM/yy,HH,mm");
                string resVar;
                protocol.ExecuteVar("CLK " + val, out resVar);
                Cursor = Cursors.Default;
            }
            else
            {
                MessageBox.Show(Properties.Resources.DeviceNotConnected);
            }
        }

        /// <summary>
        /// The balloon is always cancelled; its text goes to the main form's help pane instead.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            Control_MouseEnter(e.AssociatedControl, new EventArgs());
            e.Cancel = true;
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            String helpText = "";

            if (sender is ToolStripMenuItem)
                helpText = ((ToolStripMenuItem)sender).ToolTipText;
            else
            {
                // try setting the tooltip from Resource Properties.
                object resTag = null;
                // An IPAddressControl is made of inner fields, and its command Tag sits on the
                // control itself, so the parent's Tag is used.
                if (((Control)sender).Parent is IPAddressControlLib.IPAddressControl)
                    resTag = ((Control)sender).Parent.Tag;
                else
                    resTag = ((Control)sender).Tag;

                // A non-empty Tag is a resource key; ResourceManager.GetString returns null when
                // no resource has that name.
                if (resTag != null && resTag.ToString() != "") 
                {
                    helpText = Properties.Resources.ResourceManager.GetString(resTag.ToString(), Properties.Resources.Culture);
                }
                else
                {
                    helpText = toolTip1.GetToolTip((Control)sender);
                }
            }
            mainForm.SetControlHelpText(helpText);
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            mainForm.SetControlHelpText("");
        }

        public void CaptureScreen()
        {
            // The bitmap is made compatible with the form's graphics so BitBlt can copy into it.
            Graphics mygraphics = CreateGraphics();
            Size s = Size;
            // The previous tab's capture has been drawn, so its bitmap is released first.
            if (memoryImage != null)
                memoryImage.Dispose();
            memoryImage = new Bitmap(s.Width, s.Height, mygraphics);
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            IntPtr dc1 = mygraphics.GetHdc();
            IntPtr dc2 = memoryGraphics.GetHdc();
            int width = tabControlScreens.SelectedTab.ClientRectangle.Width;
            // 13369376 is the GDI SRCCOPY raster operation. The width is the selected tab's client
            // width, but the height is the whole form's client height.
            BitBlt(dc2, 0, 0, width, ClientRectangle.Height, dc1, 0, 0, 13369376);
            // Both device contexts are released before their Graphics objects are disposed.
            mygraphics.ReleaseHdc(dc1);
            memoryGraphics.ReleaseHdc(dc2);
            mygraphics.Dispose();
            memoryGraphics.Dispose();
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // printPage is the index of the tab to print. DoEvents lets the newly selected tab
            // paint before it is captured.
            tabControlScreens.SelectedTab = tabControlScreens.TabPages[printPage];
            Application.DoEvents();
            CaptureScreen();
            e.Graphics.DrawImage(memoryImage, 0, 0);
            printPage++;
            // With seven tabs, pages 0 to 6 print, and HasMorePages turns false after the seventh.
            e.HasMorePages = printPage < tabControlScreens.TabPages.Count;
        }

        private void printDocument1_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
        {
            e.PageSettings.Landscape = true;
        }

        public void Print()
        {
            // Starting at 0 makes each print job begin with the first tab. The logger and help
            // windows are hidden so they don't cover the captured area.
            printPage = 0;
            mainForm.loggerForm.Hide();
            mainForm.helpForm.Hide();
            Image img = BackgroundImage;
            Color bckClr = BackColor;
            // With the background removed and the colour set to white, the captures print on
            // white; both are restored once printing returns.
            BackgroundImage = null;
            BackColor = Color.White;

            printDocument1.DocumentName = "RALNOTIX - PELMENIX";
            printDocument1.Print();
            BackgroundImage = img;
            BackColor = bckClr;
        }

        public void PrintPreview()
        {
            printPage = 0;
            mainForm.loggerForm.Hide();
            mainForm.helpForm.Hide();
            Image img = BackgroundImage;
            Color bckClr = BackColor;
            BackgroundImage = null;
            BackColor = Color.White;

            printDocument1.DocumentName = "RALNOTIX - PELMENIX";
            printPreviewDialog1.Document = printDocument1;
            // The background is restored only after the preview dialog closes, since the preview
            // renders the pages while it is open.
            printPreviewDialog1.ShowDialog();

            BackgroundImage = img;
            BackColor = bckClr;
        }

        private void OnStandardParameters(object sender, EventArgs e)
        {
            // Only one panel shows at a time, and the radio buttons are set to match.
            standardParametersPanel.Visible = true;
            advancedParametersPanel.Visible = false;
            standardParametersButton.Checked = true;
            advancedParametersButton.Checked = false;
        }

        private void OnAdvancedParameters(object sender, EventArgs e)
        {
            standardParametersPanel.Visible = false;
            advancedParametersPanel.Visible = true;
            standardParametersButton.Checked = false;
            advancedParametersButton.Checked = true;
        }

        private void numericUpDown_Leave(object sender, EventArgs e)
        {
            NumericUpDown u = (NumericUpDown)sender;

            // A cleared box keeps its old Value. Writing the Value back into Text and assigning it
            // again makes the box show that number.
            if (u.Text == "")
            {
                u.Text = u.Value.ToString();
                u.Value = u.Value;
                u.Invalidate();
            }
        }

        private void buttonPortugueseInput1Event_Click(object sender, EventArgs e)
        {
            IProtocol proto = Helper.GetActiveProtocol();
            if (proto != null)
            {
                // language.def is read from a relative path. Its [Portuguese] section supplies
                // I1MS, which is empty when the key is missing.
                IniDocument langDef = new IniDocument("language.def", IniFileType.WindowsStyle);
                IniConfigSource configSource = new IniConfigSource(langDef);
                IConfig section = configSource.Configs["Portuguese"];
                string resVar;
                resVar = section.GetString("I1MS", "");

                // Re-encodes the text as ISO-8859-1, one byte per character; characters outside
                // that set are replaced during the conversion.
                var s = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.GetEncoding("ISO-8859-1"), System.Text.Encoding.UTF8.GetBytes(resVar));
                resVar = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(s);

                // The value is read back from the device after writing, so the text box shows what
                // the device reports.
                proto.SetVar("I1MS", resVar);
                proto.GetVar("I1MS", out resVar);
                textBoxInput1Event.Text = resVar;          
            }
        }
    }
}
