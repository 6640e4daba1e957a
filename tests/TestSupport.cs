using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PELMENIX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts PELMENIX's main window once, on its own UI thread, in the folder that holds device.def.
/// </summary>
public class App
{
    public static MainForm Main;
    public static ScreensForm Screens { get { return Main.screensForm; } }

    public App()
    {
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        ManualResetEvent shown = new ManualResetEvent(false);
        Thread ui = new Thread(delegate ()
        {
            Main = new MainForm();
            Main.Shown += delegate { shown.Set(); };
            Application.Run(Main);
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        Assert.True(shown.WaitOne(60000), "main window did not start");
    }

    /// <summary>Runs on the UI thread.</summary>
    public static void Ui(Action action)
    {
        Main.Invoke(action);
    }

    public static object Get(object owner, string name)
    {
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null)
            {
                return f.GetValue(owner);
            }
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                return m.Invoke(owner, args);
            }
        }
        throw new MissingMethodException(owner.GetType().Name, name);
    }

    /// <summary>The screens' control for a command, found the way the screens find it.</summary>
    public static Control Field(string command)
    {
        return (Control)Call(Screens, "GetInputControlByCommand", Screens.GetTab(), command);
    }

    public static void SelectTab(string text)
    {
        foreach (TabPage page in Screens.GetTab().TabPages)
        {
            if (page.Text == text)
            {
                Screens.GetTab().SelectedTab = page;
            }
        }
    }

    /// <summary>
    /// Runs an action on the UI thread and answers every message box it raises with the given
    /// result, every file dialog with its own Open/Save button, and hands any other modal form
    /// once to the given handler. Returns the messages and file dialog captions seen.
    /// </summary>
    public static List<string> Answering(DialogResult answer, Action action, Action<Form> other = null)
    {
        List<string> seen = new List<string>();
        List<Form> handled = new List<Form>();
        Ui(delegate ()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add((string)Get(form, "msgbox_text"));
                        form.DialogResult = answer;
                    }
                    else if (form.GetType().Name == "DialogForm")
                    {
                        seen.Add(form.Text);
                        PressAccept(form);
                    }
                    else if (other != null && form.Modal && !handled.Contains(form))
                    {
                        handled.Add(form);
                        Form dialog = form;
                        // Later, so that a message box it raises is answered by this timer, and
                        // in the UI thread's own context, so that a culture it sets stays.
                        using (ExecutionContext.SuppressFlow())
                        {
                            dialog.BeginInvoke((MethodInvoker)delegate () { other(dialog); });
                        }
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        });
        return seen;
    }

    private static bool PressAccept(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            if ((c is Button && (c.Text.Replace("&", "") == "Open" || c.Text.Replace("&", "") == "Save")) && c.Enabled)
            {
                ((Button)c).PerformClick();
                return true;
            }
            if (PressAccept(c))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Connects through the connection bar as a user does: type, port, phone, code, Connect.</summary>
    public static List<string> Connect(int type, string phone, string code)
    {
        return Answering(DialogResult.OK, delegate ()
        {
            ((ToolStripComboBox)Get(Main, "ToolBoxConnection_ComboConnections")).SelectedIndex = type;
            ((ToolStripComboBox)Get(Main, "ToolBoxConnection_ComboPorts")).Text = Environment.GetEnvironmentVariable("DEVICE_PORT");
            Main.ConnectionPhone = phone;
            Main.ConnectionInstallerCode = code;
            Call(Main, "OnConnect", null, EventArgs.Empty);
        });
    }

    public static void Disconnect()
    {
        Ui(delegate ()
        {
            if (Main.IsOnline)
            {
                Call(Main, "OnConnect", null, EventArgs.Empty);
            }
        });
    }

    /// <summary>Reads a value straight from the device over the open link.</summary>
    public static string DeviceValue(string name)
    {
        string value = null;
        Ui(delegate () { Assert.True(Helper.GetActiveProtocol().GetVar(name, out value)); });
        return value;
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<App>
{
}
