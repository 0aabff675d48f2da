/*
 * Shows a startup dialog and, only when it closes with OK, creates the main form, keeps it in
 * fMain and runs the message loop on it. An exception that escapes is shown in a message box with
 * its message and stack trace.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace nordaren
{
    static class main
    {
        /// <summary>
        /// Stays null unless the startup dialog returned OK.
        /// </summary>
        public static frmMain fMain;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                frmStartup frm = new frmStartup();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    fMain = new frmMain();
                    Application.Run(fMain);
                }
            }
            catch(Exception e)
            {
                DialogResult result = MessageBox.Show(e.Message + e.StackTrace, "Runtime Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
