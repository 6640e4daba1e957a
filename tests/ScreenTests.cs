/*
 * Exercises the screens with no device connected: defaults from device.def, resets, saving and
 * opening templates, the Follow Me event list, the rules for enabling fields, SMS length limits,
 * switching the UI language, the dock layout, the exit prompt and printing. The constructor leaves
 * each test offline and on a fresh configuration, with U1PR at 5 and I1LB at "Input 1". Most steps
 * run inside App.Ui. Private handlers are reached through App.Call, and message boxes and dialogs
 * through App.Answering.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using PELMENIX;
using PELMENIX.Properties;
using Xunit;

/// <summary>
/// What a user does with no module connected: templates, resets, the screens' field rules.
/// </summary>
[Collection("App")]
public class ScreenTests
{
    /// <summary>
    /// Other tests set activeConfigFile to a temp template. Clearing it before OnNew stops that
    /// file from acting as the next test's template.
    /// </summary>
    public ScreenTests()
    {
        App.Disconnect();
        App.Ui(delegate ()
        {
            App.Main.activeConfigFile = "";
            App.Main.OnNew(null, EventArgs.Empty);
        });
    }

    private static NumericUpDown Number(string command)
    {
        return (NumericUpDown)App.Field(command);
    }

    [Fact]
    public void StartLoadsDeviceDefAndStartsANewConfigurationFromItsDefaults()
    {
        // The six screens must come in this order. Tab names given to App.SelectTab elsewhere rely
        // on these names.
        App.Ui(delegate ()
        {
            Assert.Equal(new[] { "Outputs", "Inputs", "Follow Me", "Follow Me Events", "Monitoring Station", "Diagnostics" },
                DeviceScreen.GetScreens().Select(s => s.ToString()).ToArray());
            Assert.Equal(5m, Number("U1PR").Value);
            Assert.Equal("Input 1", App.Field("I1LB").Text);
            // With no template open, the title is ActiveTemplate followed by NoTemplateLoaded.
            Assert.Equal(Resources.ActiveTemplate + Resources.NoTemplateLoaded, App.Screens.TabText);
        });
    }

    [Fact]
    public void ResetAllBringsEditedValuesBackToTheDefaults()
    {
        App.Ui(delegate ()
        {
            // Both a number and a text field are changed, so the test shows that reset covers both
            // kinds of control.
            Number("U1PR").Value = 9;
            App.Field("I1LB").Text = "Front door";
            App.Main.OnResetAll(null, EventArgs.Empty);
            Assert.Equal(5m, Number("U1PR").Value);
            Assert.Equal("Input 1", App.Field("I1LB").Text);
        });
    }

    [Fact]
    public void TemplateSaveAndOpenRoundTripValuesAndClientInfo()
    {
        string file = Path.Combine(Path.GetTempPath(), "pelmenix-save-open.act");
        File.Delete(file);
        App.Ui(delegate ()
        {
            Number("U1PR").Value = 12;
            App.Field("I2LB").Text = "Garage";
            // Notes span two lines, so the test also checks that a line break survives the file.
            App.Screens.ClientName = "Ana Lima";
            App.Screens.ClientNotes = "Gate code 42" + Environment.NewLine + "Dog in the yard";
            ((FileDialog)App.Get(App.Main, "saveFileDialog1")).FileName = file;
            ((FileDialog)App.Get(App.Main, "openFileDialog1")).FileName = file;
        });
        // Each prompt raised by Save As, New and Open is answered Yes.
        App.Answering(DialogResult.Yes, delegate () { App.Main.OnSaveAs(null, EventArgs.Empty); });
        Assert.True(File.Exists(file));

        // After New the fields are back at the defaults, so the values seen after Open can only
        // come from the file.
        App.Answering(DialogResult.Yes, delegate () { App.Main.OnNew(null, EventArgs.Empty); });
        App.Ui(delegate ()
        {
            Assert.Equal(5m, Number("U1PR").Value);
            Assert.Equal("", App.Screens.ClientName);
        });

        App.Answering(DialogResult.Yes, delegate () { App.Main.OnOpen(null, EventArgs.Empty); });
        App.Ui(delegate ()
        {
            Assert.Equal(12m, Number("U1PR").Value);
            Assert.Equal("Garage", App.Field("I2LB").Text);
            Assert.Equal("Ana Lima", App.Screens.ClientName);
            Assert.Equal("Gate code 42" + Environment.NewLine + "Dog in the yard", App.Screens.ClientNotes);
            // The title carries the file name, and the first edit after opening adds " *".
            Assert.Equal(Resources.ActiveTemplate + " pelmenix-save-open.act", App.Screens.TabText);
            App.Field("I2LB").Text = "Garage door";
            Assert.EndsWith(" *", App.Screens.TabText);
        });
    }

    [Fact]
    public void ResetScreenReloadsOnlyTheSelectedScreenFromTheTemplate()
    {
        string file = Path.Combine(Path.GetTempPath(), "pelmenix-reset-screen.act");
        File.Delete(file);
        App.Ui(delegate ()
        {
            // The template on disk holds 12 for U1PR; F1CA keeps its default there.
            Number("U1PR").Value = 12;
            App.Main.activeConfigFile = file;
            App.Main.OnSave(null, EventArgs.Empty);

            Number("U1PR").Value = 20;
            Number("F1CA").Value = 7;
            App.SelectTab("Outputs");
            // Resetting with Outputs selected puts U1PR back to the saved 12. F1CA, which is not
            // reset with that screen, keeps the unsaved 7.
            App.Main.screensForm.ResetScreen();
            Assert.Equal(12m, Number("U1PR").Value);
            Assert.Equal(7m, Number("F1CA").Value);
        });
    }

    [Fact]
    public void FollowMeListTurnsChecksAndVoiceMessagesIntoEventMasksAndBack()
    {
        App.Ui(delegate ()
        {
            FollowMeEventsListView list = (FollowMeEventsListView)App.Get(App.Screens, "followMeEventsListView");
            // Each event has two rows, and the restore row's text contains _Restore. This picks
            // the event row or the restore row of Input 1.
            Func<bool, GLVItem> input1 = restore => list.Items.Cast<GLVItem>().First(i =>
                (PELMENIX_EVENT_BITS)i.Tag == PELMENIX_EVENT_BITS.Input_1 && i.Text.Contains(Resources._Restore) == restore);

            // In a row, subitem 1 is the voice-message combo, and subitems 2 to 9 are destinations
            // 1 to 8. So subitem 2 maps to F1RE, subitem 9 on the restore row maps to F8RS, and
            // combo index 2 maps to V2RE.
            input1(false).SubItems[2].Checked = true;
            ((ComboBox)input1(false).SubItems[1].Control).SelectedIndex = 2;
            input1(true).SubItems[9].Checked = true;
            list.SyncData(SyncDirection.FromControlToDevice);
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("F1RE"));
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("V2RE"));
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("F8RS"));
            // F2RE was never checked, so it holds Reset_All, meaning no event bits.
            Assert.Equal(PELMENIX_EVENT_BITS.Reset_All, DeviceScreen.GetValueEx("F2RE"));

            // Init clears the checks and sets the combo back to index 0. Syncing from the device
            // must then restore all three choices.
            list.Init();
            Assert.False(input1(false).SubItems[2].Checked);
            Assert.Equal(0, ((ComboBox)input1(false).SubItems[1].Control).SelectedIndex);
            list.SyncData(SyncDirection.FromDeviceToControl);
            Assert.True(input1(false).SubItems[2].Checked);
            Assert.Equal("Message 2", input1(false).SubItems[1].Control.Text);
            Assert.True(input1(true).SubItems[9].Checked);

            // A change made with the keyboard opens no list: the combo is entered, then each key
            // commits the next message.
            ComboBox voiceCombo = (ComboBox)input1(false).SubItems[1].Control;
            // Entering the combo and committing each index moves Input 1 from the old message's
            // mask to the new one. Index 3 clears V2RE and sets V3RE, then index 4 does the same
            // from V3RE to V4RE.
            App.Call(voiceCombo, "OnEnter", EventArgs.Empty);
            voiceCombo.SelectedIndex = 3;
            App.Call(voiceCombo, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.Equal(PELMENIX_EVENT_BITS.Reset_All, DeviceScreen.GetValueEx("V2RE"));
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("V3RE"));
            voiceCombo.SelectedIndex = 4;
            App.Call(voiceCombo, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.Equal(PELMENIX_EVENT_BITS.Reset_All, DeviceScreen.GetValueEx("V3RE"));
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("V4RE"));

            // With no combo shown, as when the row is not being edited, its text carries the
            // message both ways.
            input1(false).SubItems[1].Control = null;
            // V4RE is cleared first because the keyboard step left Input 1 there. Otherwise two
            // messages would claim the row and the text would not depend on V1RE alone.
            DeviceScreen.SetValueEx("V4RE", PELMENIX_EVENT_BITS.Reset_All.ToString());
            DeviceScreen.SetValueEx("V1RE", PELMENIX_EVENT_BITS.Input_1.ToString());
            list.SyncData(SyncDirection.FromDeviceToControl);
            Assert.Equal("Message 1", input1(false).SubItems[1].Text);
            list.SyncData(SyncDirection.FromControlToDevice);
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("V1RE"));
            input1(false).SubItems[1].Control = voiceCombo;

            // A user's click on destination 2 of the Input 1 event row.
            int x = list.Columns[0].Width + list.Columns[1].Width + list.Columns[2].Width + 20;
            // The y aims at the middle of the row, assuming rows of 22 pixels below a header of
            // the same height. AutoScrollPosition.Y is zero or negative, so it moves the point up
            // by the scrolled distance.
            int y = (list.Items.Cast<GLVItem>().ToList().IndexOf(input1(false)) + 1) * 22 + 11 + list.AutoScrollPosition.Y;
            App.Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, DeviceScreen.GetValueEx("F2RE"));
        });
    }

    [Fact]
    public void SpecialInputTypesTakeTheirInputOutOfTheEventLists()
    {
        App.Ui(delegate ()
        {
            FlagCheckedListBox outputEvents = (FlagCheckedListBox)App.Field("U1RE");
            // Input 3 is set in the mask before the type changes, so the test can see the change
            // remove it.
            outputEvents.EnumValue = PELMENIX_EVENT_BITS.Input_1 | PELMENIX_EVENT_BITS.Input_3;
            ComboBox input3Type = (ComboBox)App.Field("I3TY");
            input3Type.SelectedValue = I3TY_ENUM.Switch_PSTN_to_GSM;
            // ComboBox_Changed is called directly, with the combo as sender, so that the enabling
            // rules run after the value is set in code.
            App.Call(App.Screens, "ComboBox_Changed", input3Type, EventArgs.Empty);

            Assert.Equal(PELMENIX_EVENT_BITS.Input_1, (PELMENIX_EVENT_BITS)outputEvents.EnumValue);
            Assert.DoesNotContain("Input 3", outputEvents.Items.Cast<object>().Select(i => i.ToString()));
            Assert.False(App.Field("I3MS").Enabled);

            // Going back to Normal must offer Input 3 and enable I3MS again. The test does not
            // expect Input 3 to come back into the mask.
            input3Type.SelectedValue = I3TY_ENUM.Normal;
            App.Call(App.Screens, "ComboBox_Changed", input3Type, EventArgs.Empty);
            Assert.Contains("Input 3", outputEvents.Items.Cast<object>().Select(i => i.ToString()));
            Assert.True(App.Field("I3MS").Enabled);
        });
    }

    [Fact]
    public void FieldRulesFollowOutputDestinationAndStationTypesAndReportFormat()
    {
        App.Ui(delegate ()
        {
            // Sets a type combo and runs the same change handler the screens use, so each assert
            // sees the rules applied to that choice.
            Action<string, object> choose = delegate (string command, object value)
            {
                ComboBox box = (ComboBox)App.Field(command);
                box.SelectedValue = value;
                App.Call(App.Screens, "ComboBox_Changed", box, EventArgs.Empty);
            };
            // A latch output has no pulse time, so U1PR is disabled. A pulse output enables it
            // again.
            choose("U1TY", U1TY_ENUM.Latch_NO);
            Assert.False(App.Field("U1PR").Enabled);
            choose("U1TY", U1TY_ENUM.Pulse_NC);
            Assert.True(App.Field("U1PR").Enabled);

            choose("F1TY", F1TY_ENUM.Email);
            Assert.True(App.Field("F1ML").Enabled);
            Assert.False(App.Field("F1TL").Enabled);
            Assert.False(App.Field("F1CA").Enabled);

            choose("M1TY", MS_ENUM.GPRS);
            Assert.True(App.Field("M1IP").Enabled);
            Assert.True(App.Field("M1PT").Enabled);
            Assert.False(App.Field("M1TL").Enabled);

            // Switching the report format to SIA fills report codes such as RI1E and RTMR with
            // their SIA defaults, which differ from the Contact ID ones.
            choose("MSCF", MSCF_ENUM.SIA);
            Assert.Equal(Helper.GetReportCodeDefault("RI1E", MSCF_ENUM.SIA), App.Field("RI1E").Text);
            Assert.Equal(Helper.GetReportCodeDefault("RTMR", MSCF_ENUM.SIA), App.Field("RTMR").Text);
            Assert.NotEqual(Helper.GetReportCodeDefault("RI1E", MSCF_ENUM.Contact_ID), App.Field("RI1E").Text);
        });
    }

    [Fact]
    public void SmsTextBoxesStopAtTheirLengthAndShowWhatIsLeft()
    {
        App.Ui(delegate ()
        {
            // Forty characters are cut to the limit of 35, leaving 0. "Hall" leaves 12, so I1LB's
            // limit is 16, since 4 + 12 = 16.
            App.Field("I1MS").Text = new string('a', 40);
            Assert.Equal(35, App.Field("I1MS").Text.Length);
            Assert.Equal("0", ((Label)App.Get(App.Screens, "labelCharsLeftInput1Event")).Text);
            App.Field("I1LB").Text = "Hall";
            Assert.Equal("12", ((Label)App.Get(App.Screens, "labelCharsLeftInput1")).Text);
        });
    }

    [Fact]
    public void SaveResxWritesEveryCommandAndItsDescription()
    {
        // It is called twice, and the file must still have one line per device.def section, so
        // each call rewrites device.tsv instead of adding to it.
        ScreensForm.SaveResx();
        ScreensForm.SaveResx();
        string[] lines = File.ReadAllLines("device.tsv");
        Assert.Equal(new Nini.Config.IniConfigSource("device.def").Configs.Count, lines.Length);
        // Each line is the command, a tab, and its resource text, starting with U1TY.
        Assert.Equal("U1TY\t" + Resources.ResourceManager.GetString("U1TY"), lines[0]);
    }

    [Fact]
    public void ResetButtonsClearAnEventListAndTheFollowMeList()
    {
        App.Ui(delegate ()
        {
            App.SelectTab("Outputs");
            FlagCheckedListBox events = (FlagCheckedListBox)App.Field("U2RE");
            events.EnumValue = PELMENIX_EVENT_BITS.Input_2 | PELMENIX_EVENT_BITS.Tamper;
            // The reset button for a list is the Button next to it whose Tag holds the list's
            // command. Clicking it clears the mask to Reset_All.
            events.Parent.Controls.OfType<Button>().First(b => "U2RE".Equals(b.Tag)).PerformClick();
            Assert.Equal(PELMENIX_EVENT_BITS.Reset_All, (PELMENIX_EVENT_BITS)events.EnumValue);

            App.SelectTab("Follow Me Events");
            FollowMeEventsListView list = (FollowMeEventsListView)App.Get(App.Screens, "followMeEventsListView");
            // A single check in the first row is enough to show that the Follow Me reset clears
            // checks.
            list.Items[0].SubItems[3].Checked = true;
            ((Button)App.Get(App.Screens, "buttonResetFollowMeEvents")).PerformClick();
            Assert.False(list.Items[0].SubItems[3].Checked);
        });
    }

    [Fact]
    public void UiLanguageTurnsMenusToolbarAndStatusPortugueseAndBack()
    {
        Func<string, string> text = name => ((ToolStripItem)App.Get(App.Main, name)).Text;
        // In the language dialog, index 0 is English and index 1 is Portuguese. The answer given
        // to the prompt that follows decides whether the screens are reset.
        Action<int, DialogResult> choose = delegate (int language, DialogResult answer)
        {
            App.Answering(answer, delegate () { App.Main.OnChangeUILanguage(null, EventArgs.Empty); }, delegate (Form dialog)
            {
                ((ListBox)App.Get(dialog, "listBox1")).SelectedIndex = language;
                ((Button)App.Get(dialog, "buttonOK")).PerformClick();
            });
        };
        Func<GLVItem> input1Restore = () => ((FollowMeEventsListView)App.Get(App.Screens, "followMeEventsListView")).Items.Cast<GLVItem>().First(i =>
            (PELMENIX_EVENT_BITS)i.Tag == PELMENIX_EVENT_BITS.Input_1 && i.Text.Contains(Resources._Restore));
        string file = Path.Combine(Path.GetTempPath(), "pelmenix-ui-language.act");
        File.Delete(file);
        // The finally block switches back to English and answers Yes, so later tests see English
        // text and defaults even when an assert here fails.
        try
        {
            choose(1, DialogResult.Yes);
            App.Ui(delegate ()
            {
                Assert.Equal("&Arquivo", text("fileToolStripMenuItem1"));
                Assert.Equal("Enviar tudo", text("sendAllToolStripButton"));
                Assert.Equal("Parâmetros de configuração padrão carregados.", text("StatusLabel"));
                Assert.Equal("Ajuda", App.Main.helpForm.TabText);

                // Edits, a saved template and an unsaved restore check are set up, so the No
                // answer below can be shown to keep all of them.
                Number("U1PR").Value = 12;
                ((FlagCheckedListBox)App.Field("U1RE")).EnumValue = PELMENIX_EVENT_BITS.Input_1;
                App.Screens.ClientName = "Ana Lima";
                App.Main.activeConfigFile = file;
                App.Main.OnSave(null, EventArgs.Empty);
                input1Restore().SubItems[3].Checked = true;
            });
            // Cancel leaves the title as it was.
            App.Answering(DialogResult.No, delegate () { App.Main.OnChangeUILanguage(null, EventArgs.Empty); }, dialog => ((Button)App.Get(dialog, "buttonCancel")).PerformClick());
            App.Ui(delegate () { Assert.Equal(Resources.ActiveTemplate + " pelmenix-ui-language.act", text("activeConfigurationStatusLabel1")); });

            // With a template open, No to the reset keeps what the screens showed, unsaved checks too.
            choose(0, DialogResult.No);
            App.Ui(delegate ()
            {
                Assert.Equal("&File", text("fileToolStripMenuItem1"));
                Assert.Equal(12m, Number("U1PR").Value);
                Assert.Equal(PELMENIX_EVENT_BITS.Input_1, ((FlagCheckedListBox)App.Field("U1RE")).EnumValue);
                Assert.Equal("Ana Lima", App.Screens.ClientName);
                Assert.True(input1Restore().SubItems[3].Checked);
                Assert.Equal(Resources.ActiveTemplate + " pelmenix-ui-language.act", text("activeConfigurationStatusLabel1"));
            });
        }
        finally
        {
            choose(0, DialogResult.Yes);
        }
        App.Ui(delegate ()
        {
            Assert.Equal("&File", text("fileToolStripMenuItem1"));
            Assert.Equal("Send all", text("sendAllToolStripButton"));
            Assert.Equal("Default configuration parameters loaded.", text("StatusLabel"));
        });
    }

    [Fact]
    public void PanelItemsShowTheirPanelsTheLayoutListsThemAndExitAsksFirst()
    {
        // SaveDockableForms writes the layout to DockPanel.config next to the executable.
        string layout = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
        App.Ui(delegate ()
        {
            App.Main.helpForm.Close();
            App.Main.loggerForm.Close();
            // With help and log closed, the saved layout must leave HelpForm out.
            App.Call(App.Main, "SaveDockableForms");
            Assert.DoesNotContain("PELMENIX.HelpForm", File.ReadAllText(layout));

            ((ToolStripMenuItem)App.Get(App.Main, "helpPanelToolStripMenuItem")).PerformClick();
            ((ToolStripMenuItem)App.Get(App.Main, "systemLogPanelToolStripMenuItem")).PerformClick();
            Assert.True(App.Main.helpForm.Visible);
            Assert.True(App.Main.loggerForm.Visible);
            App.Call(App.Main, "SaveDockableForms");
            string saved = File.ReadAllText(layout);
            Assert.Contains("PELMENIX.HelpForm", saved);
            Assert.Contains("PELMENIX.LoggerForm", saved);
            Assert.Contains("PELMENIX.ScreensForm", saved);
        });

        // Answering No to the quit question must leave the main window open, and that question
        // must be the only box shown.
        var asked = App.Answering(DialogResult.No, delegate () { ((ToolStripMenuItem)App.Get(App.Main, "exitToolStripMenuItem1")).PerformClick(); });
        Assert.Equal(new[] { Resources.AreYouSureYouWantToQuit }, asked);
        App.Ui(delegate () { Assert.True(App.Main.Visible); });
    }

    [Fact]
    public void PrintWritesOneLandscapePagePerTabToTheDefaultQueue()
    {
        // The default queue is the CUPS PDF queue that .ci/run adds; it writes into ~/PDF.
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        // The start is set one second back, and only PDFs written since then count, so a file left
        // by an earlier run is ignored.
        DateTime start = DateTime.Now.AddSeconds(-1);
        int tabs = 0;
        App.Ui(delegate () { tabs = App.Screens.GetTab().TabPages.Count; App.Screens.Print(); });
        string pdf = "";
        // The loop polls every 100 ms for up to 600 tries, about 60 seconds. It takes the newest
        // PDF and stops once that file ends with %%EOF, which means it is fully written.
        for (int i = 0; i < 600 && !pdf.TrimEnd().EndsWith("%%EOF"); i++)
        {
            Thread.Sleep(100);
            FileInfo file = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).LastOrDefault() : null;
            // ISO-8859-1 turns each byte into one character, so the regular expressions can run
            // over the raw PDF bytes.
            pdf = file == null ? "" : Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(file.FullName));
        }
        // [^s] keeps the count to page objects and leaves out the /Type /Pages tree node. Each tab
        // must give one page.
        Assert.Equal(tabs, Regex.Matches(pdf, @"/Type\s*/Page[^s]").Count);
        MatchCollection boxes = Regex.Matches(pdf, @"/MediaBox\s*\[\s*[\d.]+\s+[\d.]+\s+([\d.]+)\s+([\d.]+)\s*\]");
        Assert.Equal(tabs, boxes.Count);
        foreach (Match box in boxes)
        {
            // Each MediaBox's width, the third number, must be greater than its height, the
            // fourth; that is a landscape page.
            Assert.True(double.Parse(box.Groups[1].Value, CultureInfo.InvariantCulture) > double.Parse(box.Groups[2].Value, CultureInfo.InvariantCulture), box.Value);
        }
    }
}
