using System;
using System.Windows.Forms;

namespace ServerUpdate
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
            // Form1 is the main form, so closing it ends the application.
            Application.Run(new Form1());
        }
    }
}
