/*
 * Shows a log file in a read-only text box that scrolls to the end and refreshes itself every two
 * seconds. Loading translates the captions and starts a background thread. That thread sets the
 * font and starts a second thread, which runs the first getLog call on the UI thread through
 * Invoke. getLog then restarts the timer, and each tick calls getLog again.
 * GlobalVariable.IsSystemLogForm picks both the file that is read and the log that is cleared. The
 * context menu and the Escape key switch full-screen mode on the main window, not on this form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace nordaren
{
    public partial class frmLog : Form
    {
        public frmLog()
        {
            InitializeComponent();
           
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no control box and a maximized state, the log fills its host and shows no
            // title-bar buttons of its own.
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            this.BringToFront();

        }

        private void LoadApp()
        {
            Font myFont = new Font("Consolas", 9, FontStyle.Regular);
            txtLog.Font = myFont;
            new System.Threading.Thread(new System.Threading.ThreadStart(WorkerThread)).Start();
        }

        private void LocalTranslate()
        {
            this.Text = Language.Translate("Server Data Log");
            // The caption defaults to the system log, and any form that is not the system log form
            // gets the user caption instead.
            if (!GlobalVariable.IsSystemLogForm)
            {
                this.Text = Language.Translate("User Data Log");
                
            }
            cmClearLog.Text = Language.Translate("Clear Log");
            cmCopy.Text = Language.Translate("Copy");
            cmSelectAll.Text = Language.Translate("Select All");
            cmFullScreen.Text = Language.Translate("Full Screen");
            cmNormalScreen.Text = Language.Translate("Normal Screen");
        }

        private void frmLog_Load(object sender, EventArgs e)
        {
            try
            {
                LocalTranslate();
                // This runs before the thread start below because LoadApp sets txtLog.Font from
                // off the UI thread.
                Control.CheckForIllegalCrossThreadCalls = false;
                
                new System.Threading.Thread(new System.Threading.ThreadStart(this.LoadApp))
                {
                    IsBackground = true
                }.Start();

            }
            catch (Exception x)
            {
                DialogResult result3 = MessageBox.Show(x.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
              
                
            }
        }


        /// <summary>
        /// Holds the text last put in the box; it is null until the first read and is then treated
        /// as empty.
        /// </summary>
        string lastLogContent;


        private void getLog()
        {
            try
            {
                // Each call sets the interval back to 2000 ms, so after the first getLog the timer
                // ticks every two seconds instead of at its designer interval.
                tmrLog.Interval = 2000;
                tmrLog.Start();
                string logContent;
                if (GlobalVariable.IsSystemLogForm)
                    logContent= File.ReadAllText(Path.Combine(GlobalVariable.LogPath, "system.Log"));
                else
                    logContent = File.ReadAllText(Path.Combine(GlobalVariable.LogPath, "error.Log"));
               

                if (lastLogContent == null)
                    lastLogContent = "";
                // Only the lengths are compared. If 120 characters are shown and the file now
                // holds 150, the text is replaced, the caret moves to 150 and the box scrolls
                // there. If the file still holds 120, the box is left alone, so a selection the
                // user made is kept.
                if (lastLogContent.Length != logContent.Length)
                {
                    lastLogContent = logContent;
                    txtLog.Text = logContent;
                    txtLog.SelectionStart = txtLog.Text.Length;
                    txtLog.ScrollToCaret();
                }

            }
            catch { }
        }

        private void tmrLog_Tick(object sender, EventArgs e)
        {
            getLog();
        }


        private void rtxtLog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cmRight.Show(Cursor.Position);
            }

            if ((txtLog.SelectionLength > 0))
                cmCopy.Enabled = true;
            else
                cmCopy.Enabled = false;


        }

        private void cmSelectAll_Click(object sender, EventArgs e)
        {
            txtLog.SelectAll();
        }

        private void cmCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtLog.SelectedText);
        }

        private void cmClearLog_Click(object sender, EventArgs e)
        {
            // Disabling the item stops a second click while the clear runs.
            cmClearLog.Enabled = false;
            // The log shown is the one cleared, matching the file getLog reads: system.Log for
            // the sync log, error.Log for the error log.
            if (GlobalVariable.IsSystemLogForm)
                Logging.clearLog("system");
            else
            Logging.clearLog("error");

            // Reading again at once lets the box show the cleared file without waiting for the
            // next tick.
            getLog();
            cmClearLog.Enabled = true;
        }
        private void cmFullScreen_Click(object sender, EventArgs e)
        {
            fullScreen();
        }

        private void frmLog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape reaches the form even while the text
            // box has focus.
            if (e.KeyCode == Keys.Escape)
                normalScreen();
        }

        private void fullScreen()
        {
            // Hides main.fMain.rMain and sizes the main window to the bounds of the screen this
            // form is on, topmost and borderless, and then the menu offers only Normal Screen.
            main.fMain.rMain.Visible = false;
            main.fMain.MaximumSize = new Size(Screen.FromControl(this).Bounds.Width, Screen.FromControl(this).Bounds.Height);
            main.fMain.Width = Screen.FromControl(this).Bounds.Width;
            main.fMain.Height = Screen.FromControl(this).Bounds.Height;
            main.fMain.TopMost = true;
            main.fMain.FormBorderStyle = FormBorderStyle.None;
            main.fMain.WindowState = FormWindowState.Maximized;
            cmFullScreen.Visible = false;
            cmNormalScreen.Visible = true;
        }

        private void normalScreen()
        {
            main.fMain.rMain.Visible = true;
            // The size is restored from GlobalVariable.ClientWidth and ClientHeight, not from the
            // size before fullScreen ran.
            main.fMain.Width = GlobalVariable.ClientWidth;
            main.fMain.Height = GlobalVariable.ClientHeight;
            main.fMain.FormBorderStyle = FormBorderStyle.Sizable;
            main.fMain.TopMost = false;
            main.fMain.WindowState = FormWindowState.Normal;
            cmNormalScreen.Visible = false;
            cmFullScreen.Visible = true;
        
        }
        private void cmNormalScreen_Click(object sender, EventArgs e)
        {
            normalScreen();
        }

        private void frmLog_Resize(object sender, EventArgs e)
        {
            // A resize can move the visible region, so the caret goes back to the end to keep the
            // newest lines in view.
            txtLog.SelectionStart = txtLog.Text.Length;
            txtLog.ScrollToCaret();
        }

        private void txtLog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cmRight.Show(Cursor.Position);
            }

            // Copy is enabled only while text is selected, and this is checked on each mouse press
            // in the box.
            if ((txtLog.SelectionLength > 0))
                cmCopy.Enabled = true;
            else
                cmCopy.Enabled = false;

        }
        private void WorkerThread()
        {

            System.Threading.Thread.CurrentThread.IsBackground = true;
            try
            {
                // Invoke runs getLog on the UI thread, where it starts the refresh timer.
                this.Invoke(new System.Action(() =>
                {
                    getLog();
                }));
            }
            catch { }
        }

    }
}
