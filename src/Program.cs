using System;
using System.Windows.Forms;

namespace TelvoTor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(MainForm.UIThreadException);
            Application.Run(new MainForm());
        }
    }
}
