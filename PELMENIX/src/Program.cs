using System;
using System.Windows.Forms;

namespace PELMENIX
{
    static class Program
    {
        /// <summary>
        /// Logs to the console, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
