using System;
using System.Windows.Forms;

namespace clipmon32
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
            Application.SetCompatibleTextRenderingDefault(false);
            // Run returns only when this window actually closes; Hide cancels closing, so the tray
            // app keeps running.
            Application.Run(new uxWindow());
        }
    }
}
