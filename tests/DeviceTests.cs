/*
 * Runs the application against the serial device on DEVICE_PORT through the App helper and checks
 * connecting, moving values between the screens and the device, SMS sending, clock setting and
 * error answers. As these tests use it, the first argument of App.Connect picks the link: 0 is
 * direct, 1 is dial-up with a phone number and installer code, and 2 is SMS. Values are checked on
 * the device side with App.DeviceValue. SMS results are read back over a new direct connection.
 * The class shares the App collection with the other test classes, so xUnit does not run them in
 * parallel with each other.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nini.Config;
using PELMENIX;
using PELMENIX.Properties;
using SelteTix;
using Xunit;

/// <summary>
/// What the program does with the module, run against the device stand-in on DEVICE_PORT.
/// </summary>
[Collection("App")]
public class DeviceTests : IDisposable
{
    /// <summary>
    /// Starting each test disconnected means a link left open by an earlier failed test cannot
    /// change where this one starts.
    /// </summary>
    public DeviceTests()
    {
        App.Disconnect();
    }

    /// <summary>
    /// Disconnecting again after the test keeps a link from leaking into the next test class.
    /// </summary>
    public void Dispose()
    {
        App.Disconnect();
    }

    /// <summary>
    /// The cast throws InvalidCastException if the command's field is not a NumericUpDown.
    /// </summary>
    private static NumericUpDown Number(string command)
    {
        return (NumericUpDown)App.Field(command);
    }

    /// <summary>
    /// Writes straight through the active protocol and skips the screens, so the screens only learn
    /// the value by receiving it. The assert fails if SetVar reports that the device refused, for
    /// example for an unknown or read-only name.
    /// </summary>
    private static void SetDeviceValue(string name, string value)
    {
        App.Ui(delegate () { Assert.True(Helper.GetActiveProtocol().SetVar(name, value)); });
    }

    /// <summary>
    /// A direct link needs no phone number or code, so both are empty. After disconnecting, no
    /// protocol may remain active.
    /// </summary>
    [Fact]
    public void DirectConnectsAndDisconnects()
    {
        App.Connect(0, "", "");
        App.Ui(delegate ()
        {
            Assert.True(App.Main.IsOnline);
            Assert.Contains("Direct", ((ToolStripStatusLabel)App.Get(App.Main, "connectionStatusLabel")).Text);
        });
        App.Disconnect();
        App.Ui(delegate ()
        {
            Assert.False(App.Main.IsOnline);
            Assert.Null(Helper.GetActiveProtocol());
        });
    }

    [Fact]
    public void ReceiveAllAndReceiveScreenShowTheDeviceValues()
    {
        // The values are changed on the device only, so the fields can show 17 and "Back door"
        // only if ReceiveAll actually reads them.
        App.Connect(0, "", "");
        SetDeviceValue("U1PR", "17");
        SetDeviceValue("I4LB", "Back door");
        App.Ui(delegate ()
        {
            App.Screens.ReceiveAll();
            Assert.Equal(17m, Number("U1PR").Value);
            Assert.Equal("Back door", App.Field("I4LB").Text);
        });

        // This second change proves that ReceiveScreen, with the Outputs tab selected, reads U1PR
        // again and does not keep the earlier 17.
        SetDeviceValue("U1PR", "18");
        App.Ui(delegate ()
        {
            App.SelectTab("Outputs");
            App.Screens.ReceiveScreen();
            Assert.Equal(18m, Number("U1PR").Value);
        });
    }

    [Fact]
    public void SendScreenAndSendAllWriteEditedValuesToTheDevice()
    {
        // U2PR is sent with SendScreen while Outputs is selected. F2CA and F2TY are then sent with
        // SendAll.
        App.Connect(0, "", "");
        App.Ui(delegate ()
        {
            Number("U2PR").Value = 23;
            App.SelectTab("Outputs");
            App.Screens.SendScreen();
        });
        Assert.Equal("23", App.DeviceValue("U2PR"));

        App.Ui(delegate ()
        {
            Number("F2CA").Value = 4;
            ((ComboBox)App.Field("F2TY")).SelectedValue = F1TY_ENUM.SMS;
            App.Screens.SendAll();
        });
        Assert.Equal("4", App.DeviceValue("F2CA"));
        // The device stores an enum field as its integer value written as text, not as the member
        // name.
        Assert.Equal(((int)F1TY_ENUM.SMS).ToString(), App.DeviceValue("F2TY"));
    }

    [Fact]
    public void DialupConnectsOnlyWithTheRightInstallerCode()
    {
        // Dial-up succeeds here only if the device was started with 1234 as its installer code.
        // DeviceStandIn answers ERROR to a CODE= line that does not match its installer code.
        App.Connect(1, "5550100", "1234");
        App.Ui(delegate () { Assert.True(App.Main.IsOnline); });
        App.Disconnect();

        // With a wrong code the app must stay offline and show at least one message. The test
        // checks the count, not the wording.
        var messages = App.Connect(1, "5550100", "9999");
        App.Ui(delegate () { Assert.False(App.Main.IsOnline); });
        Assert.NotEmpty(messages);
    }

    [Fact]
    public void ConnectingWithoutPortPhoneOrCodeSaysSoAndStaysOffline()
    {
        // Each missing input gives exactly one message and no link: an empty phone number for
        // dial-up, an empty installer code for SMS.
        Assert.Equal(new[] { Resources.NoDestPhone }, App.Connect(1, "", "1234"));
        Assert.Equal(new[] { Resources.NoInstallerCode }, App.Connect(2, "5550100", ""));
        // For a direct link, the port box is emptied and the Connect handler is called.
        // App.Answering presses OK on each box shown, and as these asserts use it, returns the
        // boxes' texts.
        var messages = App.Answering(DialogResult.OK, delegate ()
        {
            ((ToolStripComboBox)App.Get(App.Main, "ToolBoxConnection_ComboConnections")).SelectedIndex = 0;
            ((ToolStripComboBox)App.Get(App.Main, "ToolBoxConnection_ComboPorts")).Text = "";
            App.Call(App.Main, "OnConnect", null, EventArgs.Empty);
        });
        Assert.Equal(new[] { Resources.NoComPortSelected }, messages);
        App.Ui(delegate () { Assert.False(App.Main.IsOnline); });
    }

    [Fact]
    public void OpenIsRefusedWhileOnline()
    {
        // The file only has to exist for the open dialog, so it is left empty; the test expects
        // Open to be refused before the file matters.
        string file = Path.Combine(Path.GetTempPath(), "pelmenix-open-online.act");
        File.WriteAllText(file, "");
        App.Ui(delegate () { ((FileDialog)App.Get(App.Main, "openFileDialog1")).FileName = file; });
        App.Connect(0, "", "");
        Assert.Equal(new[] { Resources.PleaseDisconnectFirst },
            App.Answering(DialogResult.OK, delegate () { App.Main.OnOpen(null, EventArgs.Empty); }));
    }

    [Fact]
    public void SmsSendsScreensAsMessagesAndRefusesToReceive()
    {
        // In SMS mode, sending a screen goes out as a message. The device applies the message's
        // NAME=value lines only after a first line that matches its installer code.
        App.Connect(2, "5550100", "1234");
        App.Ui(delegate ()
        {
            Assert.True(App.Main.IsSMS);
            Number("U3PR").Value = 31;
            App.SelectTab("Outputs");
            App.Screens.SendScreen();
        });
        // Receiving cannot work over SMS, so exactly one box must appear instead of any values.
        var messages = App.Answering(DialogResult.OK, delegate () { App.Screens.ReceiveAll(); });
        Assert.Single(messages);

        // A new direct link is the only way to read U3PR from the device. Seeing 31 there proves
        // the message arrived and was applied.
        App.Disconnect();
        App.Connect(0, "", "");
        Assert.Equal("31", App.DeviceValue("U3PR"));
    }

    [Fact]
    public void SmsSendsOneFieldFromItsContextMenu()
    {
        App.Connect(2, "5550100", "1234");
        App.Ui(delegate ()
        {
            App.SelectTab("Outputs");
            ComboBox type = (ComboBox)App.Field("U4TY");
            type.SelectedValue = U1TY_ENUM.Latch_NC;
            Number("U4PR").Value = 44;
            // A right-click on the field opens its context menu.
            Point at = type.PointToScreen(new Point(5, 5));
            App.Call(type, "WndProc", new object[] { Message.Create(type.Handle, 0x007B, type.Handle, new IntPtr((at.Y << 16) | at.X)) });
            // The menu must record the type combo as its SourceControl; the first item sends only
            // that field.
            ContextMenuStrip menu = (ContextMenuStrip)App.Get(App.Screens, "sendItemContextMenuStrip");
            Assert.Same(type, menu.SourceControl);
            menu.Items[0].PerformClick();
            menu.Close();
        });

        App.Disconnect();
        App.Connect(0, "", "");
        // U4TY arrives, but U4PR must not be 44, which shows that the menu item sent one field and
        // not the whole screen.
        Assert.Equal(((int)U1TY_ENUM.Latch_NC).ToString(), App.DeviceValue("U4TY"));
        Assert.NotEqual("44", App.DeviceValue("U4PR"));
    }

    [Fact]
    public void PtButtonWritesThePortugueseInput1SmsAndShowsWhatTheDeviceStored()
    {
        // The Portuguese button on the Inputs screen writes the I1MS text to the device. The field
        // must then show exactly what the device stored.
        App.Connect(0, "", "");
        App.Ui(delegate ()
        {
            App.SelectTab("Inputs");
            ((Button)App.Get(App.Screens, "buttonPortugueseInput1Event")).PerformClick();
        });
        string stored = App.DeviceValue("I1MS");
        Assert.Equal(new IniConfigSource("language.def").Configs["Portuguese"].Get("I1MS"), stored);
        App.Ui(delegate () { Assert.Equal(stored, App.Field("I1MS").Text); });
    }

    [Fact]
    public void SetModuleClockDialogSendsClkOverDirectAndFailsOverSms()
    {
        // The picked time has zero seconds. CLK stores it as an offset from the device's clock,
        // and the device reports minutes only, so GETDIA still shows the same minute unless a
        // minute passes between the two calls.
        DateTime picked = new DateTime(2026, 12, 24, 18, 45, 0);
        // App.Answering passes each dialog opened by the action to this delegate, which sets the
        // picker and presses OK.
        Action<Form> pick = delegate (Form dialog)
        {
            ((DateTimePicker)App.Get(dialog, "dateTimePicker1")).Value = picked;
            ((Button)App.Get(dialog, "buttonOK")).PerformClick();
        };
        // Setting the clock over SMS must fail with OperationFailed and leave DeviceClock
        // unchanged.
        App.Connect(2, "5550100", "1234");
        DateTime shown = DateTime.MinValue;
        App.Ui(delegate () { shown = App.Screens.DeviceClock; });
        Assert.Equal(new[] { Resources.OperationFailed },
            App.Answering(DialogResult.OK, delegate () { App.Main.OnSetDeviceClock(null, EventArgs.Empty); }, pick));
        App.Ui(delegate () { Assert.Equal(shown, App.Screens.DeviceClock); });

        App.Disconnect();
        App.Connect(0, "", "");
        // Over a direct link no box may appear. The device's GETDIA text must end with C followed
        // by the picked time in dd/MM/yy,HH:mm form.
        Assert.Empty(App.Answering(DialogResult.OK, delegate () { App.Main.OnSetDeviceClock(null, EventArgs.Empty); }, pick));
        App.Ui(delegate ()
        {
            Assert.Equal(picked, App.Screens.DeviceClock);
            string diagnostics;
            Assert.True(Helper.GetActiveProtocol().ExecuteVar("GETDIA", out diagnostics));
            Assert.EndsWith("C24/12/26,18:45", diagnostics);
        });
    }

    [Fact]
    public void DiagnosticsShowTheDeviceStateAndSetClockSendsClk()
    {
        // DeviceStandIn answers GETDIA with fixed state digits, signal 20 among them. These are
        // the LED colors and bar value the Diagnostics screen must show for that answer.
        App.Connect(0, "", "");
        App.Ui(delegate ()
        {
            App.SelectTab("Diagnostics");
            App.Screens.ReceiveScreen();
            Assert.Equal(Color.Green, ((Led)App.Get(App.Screens, "ledPSTN")).StatusColor);
            Assert.Equal(Color.Goldenrod, ((Led)App.Get(App.Screens, "ledDisarmStatus")).StatusColor);
            Assert.Equal(20, ((ProgressBar)App.Get(App.Screens, "progressBarSignal")).Value);

            // OnSetDeviceClock on the screen sends whatever DeviceClock holds; GETDIA then shows
            // it.
            App.Screens.DeviceClock = new DateTime(2026, 12, 13, 10, 30, 0);
            App.Call(App.Screens, "OnSetDeviceClock", null, EventArgs.Empty);
            string diagnostics;
            Assert.True(Helper.GetActiveProtocol().ExecuteVar("GETDIA", out diagnostics));
            Assert.EndsWith("C13/12/26,10:30", diagnostics);
        });
    }

    [Fact]
    public void DeviceLanguageSendsTheChosenLanguageSection()
    {
        App.Connect(0, "", "");
        App.Ui(delegate ()
        {
            // The form is shown before sending, so its controls exist when comboBox1 and
            // statusLabel are read.
            DeviceLanguageForm form = new DeviceLanguageForm();
            form.Show();
            ((ComboBox)App.Get(form, "comboBox1")).SelectedItem = "Portuguese";
            App.Call(form, "OnSend", null, EventArgs.Empty);
            Assert.Equal(Resources.SettingDeviceLanguageDone, ((Label)App.Get(form, "statusLabel")).Text);
            // With no language chosen there is no section to send, and the send fails.
            ((ComboBox)App.Get(form, "comboBox1")).SelectedIndex = -1;
            App.Call(form, "OnSend", null, EventArgs.Empty);
            Assert.Equal(Resources.SettingDeviceLanguageFail, ((Label)App.Get(form, "statusLabel")).Text);
            form.Close();
        });
        // The device must end up holding the Portuguese section's I2LB and I4MR from language.def.
        IConfig portuguese = new IniConfigSource("language.def").Configs["Portuguese"];
        Assert.Equal(portuguese.Get("I2LB"), App.DeviceValue("I2LB"));
        Assert.Equal(portuguese.Get("I4MR"), App.DeviceValue("I4MR"));
    }

    [Fact]
    public void DeviceErrorAnswersFailTheCall()
    {
        // On DeviceStandIn, NONE is not a variable and SFTR is read-only. The device answers ERROR
        // to both, and the protocol must report false for each.
        App.Connect(0, "", "");
        App.Ui(delegate ()
        {
            string value;
            Assert.False(Helper.GetActiveProtocol().GetVar("NONE", out value));
            Assert.False(Helper.GetActiveProtocol().SetVar("SFTR", "1"));
        });
    }
}
