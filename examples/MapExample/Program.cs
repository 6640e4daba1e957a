using System;
using System.Drawing;
using System.Windows.Forms;
using SelteTix;

namespace MapExample
{
    /// <summary>
    /// Shows a Map with three SelteTix buttons and a hatched marker over the blue one.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Map map = new Map();
            map.StartPosition = FormStartPosition.CenterScreen;

            ButtonBlack buttonSend = new ButtonBlack();
            buttonSend.Name = "buttonSend";
            buttonSend.Text = "Send";
            buttonSend.Bounds = new Rectangle(64, 64, 120, 32);

            ButtonBlue buttonArm = new ButtonBlue();
            buttonArm.Name = "buttonArm";
            buttonArm.Text = "Arm";
            buttonArm.Bounds = new Rectangle(64, 192, 120, 32);

            ButtonGray buttonDisarm = new ButtonGray();
            buttonDisarm.Name = "buttonDisarm";
            buttonDisarm.Text = "Disarm";
            buttonDisarm.Bounds = new Rectangle(64, 320, 120, 32);

            // Close the borderless map with the Send button.
            buttonSend.Click += delegate { map.Close(); };
            map.Controls.AddRange(new Control[] { buttonSend, buttonArm, buttonDisarm });
            map.AddMarker("buttonArm", Color.Red);
            Application.Run(map);
        }
    }
}
