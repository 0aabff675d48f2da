/*
 * Main MDI window of a sync tool that pairs local mail-store folders, reached through Redemption,
 * with WebDAV collections, and offers ribbon commands, a tray icon and a status bar. frmMain_Load
 * checks the license and may start hidden in the tray, then hands the slower setup to LoadApp on a
 * background thread, which reads the config row, fills the status bar and starts a repeating sync
 * timer. Ribbon and home buttons go through openForm, which keeps one child form per type in
 * openForms; several handlers first set GlobalVariable.FolderType or IsSystemLogForm for the form
 * they open. GlobalVariable.StartedSync links StartedSync, StoppedSync and the timer, which starts
 * a new sync thread only while that flag is clear. GlobalVariable.Lock decides whether closing
 * hides the window to the tray or really closes it. License rechecks, activation, update checks
 * and restore run on worker threads that set controls directly.
 */
#region Using Directives

using Independentsoft.Webdav;

using Microsoft.Win32;

using Redemption;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace nordaren
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Open MDI children keyed by form type, so openForm can bring an existing instance forward
        /// instead of building a second one. Entries for closed forms stay in the map and are
        /// replaced once their form reports IsDisposed.
        /// </summary>
        private Dictionary<Type, Form> openForms = new Dictionary<Type, Form>();

        /// <summary>
        /// Builds only the designer controls; license, tray and data setup happen later in
        /// frmMain_Load and LoadApp.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        //FormManage
        #region FormManage

        #region LoadApp
        void LoadApp()
        {
            // Runs on the thread started at the end of frmMain_Load, so it sets control text from
            // a non-UI thread. A failure at any step skips the rest, including the sync timer and
            // the update check, and shows the message with its stack trace.
            try
            {
                // Only the first row of config is read. If the table has no row, the column
                // reads fail and the catch shows the error.
                IDataReader data = Database.getData("config", "*, language AS Lang, auto_sync_time * 1000 AS SyncInterval, check_startup_update AS Startup_CheckUpdate", null);
                data.Read();

                // ActiveLang is set here, before the Language.Translation call further down.
                GlobalVariable.ActiveLang = data["Lang"].ToString();

                // The product key label is set only when the activated license file holds a
                // licenseProductKey value; otherwise the label keeps whatever frmMain_Load put
                // there.
                if (License.LicenseProperty("licenseProductKey", GlobalVariable.ActivatedLicenseFile) != null)
                {
                    this.ssProductKey.Text = "  " + License.ProductKeyFormat(License.LicenseProperty("licenseProductKey", GlobalVariable.ActivatedLicenseFile));
                }
                
                // A stored flag of "1" is reset to "0" on each start; any other value is left as
                // it is.
                if (data["BasicConfigurationChecked"].ToString() == "1")
                {
                    Database.updateData("config", "BasicConfigurationChecked = '0'", null);
                }

                updateStatusBar();
                Language.Translation();

                this.ssVersion.Text = "v" + GlobalVariable.ProductVersion;
                this.ssRev.Text = "REV " + GlobalVariable.Revision;

                // The interval is in milliseconds, from the auto sync time in seconds. A non-numeric value
                // throws into the catch below. This timer raises Elapsed on a thread-pool thread,
                // not the UI thread.
                System.Timers.Timer t = new System.Timers.Timer(Convert.ToInt32(data["SyncInterval"])); //Set the sync time interval
                // Elapsed fires again after each interval because the timer repeats by default. A
                // tick that comes while a sync is marked as running does nothing. StartedSync()
                // sets the flag before the thread starts, so the next tick sees it. Example: an
                // auto sync time of 300 gives 300000 ms, which means one check every five minutes.
                t.Elapsed += new System.Timers.ElapsedEventHandler((_s, _e) => // Call the sync module
                {
                    if (!GlobalVariable.StartedSync)
                    {
                        this.StartedSync();
                        // The sync runs on a background thread, so it does not keep the process
                        // alive; the flag stays set until StoppedSync clears it.
                        Thread thSync = new Thread(Sync.StartSync);
                        thSync.IsBackground = true;
                        thSync.Start();
                    }
                });
                t.Start();

                this.cmEvtaRio.Text = GlobalVariable.ShortProductName;
                this.ssSyncStatus.ForeColor = Color.Gray;
                // The status strip was hidden in frmMain_Load and appears only after the setup
                // above has succeeded.
                this.ss.Visible = true;

                // A value of "1" runs the update check in start-up mode, which shows a dialog only
                // when a new version is found.
                if (data["Startup_CheckUpdate"].ToString() == "1") // Check update
                {
                    checkUpdate(true);
                }
            }
            catch (Exception ex)
            {
                DialogResult dialog = MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, Language.Translate("FORM_MESSAGE_TitleError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #endregion

        /// <summary>
        /// Shows a child form of type T inside this MDI window. Width and height must both be
        /// non-zero to size the form; a zero in either one maximizes it to the main window's size.
        /// locked pins the given size and centres the form vertically in the client area.
        /// closeOthers closes the current children first.
        /// </summary>
        public void openForm<T>(int width = 0, int height = 0, bool locked = false, bool closeOthers = false) where T : Form, new()
        {
            // The home panel is hidden whenever a child opens; enterLicense sets it visible again
            // after activation.
            this.pnlHome.Visible = false;
            if (closeOthers == true)
            {
                // Closing a modeless form disposes it. After this call the cached instance fails
                // the IsDisposed test below, so a new one is built.
                closeAllForm();
            }

            Form form;
            // A new instance is created when none is cached, the cached one is null, or it has
            // been disposed. Otherwise the existing form is only activated and the size arguments
            // are ignored.
            if (!openForms.TryGetValue(typeof(T), out form) || form == null || form.IsDisposed)
            {
                form = new T();
                openForms[typeof(T)] = form;

                form.MdiParent = this;
                form.ControlBox = true;
                form.MinimizeBox = false;
                form.MaximizeBox = false;

                if (width != 0 && height != 0) //Size form and show
                {
                    form.Width = width;
                    form.Height = height;

                    if (locked)
                    {
                        form.MaximumSize = new System.Drawing.Size(width, height);
                        form.MinimumSize = new System.Drawing.Size(width, height);
                        
                        // Only Top is set. Example: a locked 300x400 request in a client height of
                        // 601 gives (601 - 400) / 2 = 100.
                        form.Top = (ClientSize.Height - form.Height) / 2;
                    }
                }
                else //Maximize size form and show
                {
                    // Reached when either size argument is zero.
                    form.Width = this.Width;
                    form.Height = this.Height;
                    form.WindowState = FormWindowState.Maximized;
                }
                

                form.Show();
            }
            else
            {
                form.Activate();
            }
        }

        //Close form
        private void closeAllForm()
        {
            Thread.Sleep(10);
            // MdiChildren returns an array, so closing forms inside the loop does not change the
            // collection being walked.
            foreach (Form frm in this.MdiChildren)
            {
                frm.Close();
            }
        }
        #endregion

        #region frmMain

        #region Load

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = GlobalVariable.ShortProductName;
                // The tray icon and the status strip start hidden. LoadApp shows the status strip;
                // the tray icon appears when the window is hidden.
                this.niTray.Visible = false;
                this.ss.Visible = false;

                // 120000 ms means the license is rechecked every two minutes, and each tick starts
                // checkLicense on its own thread.
                this.tmrLicense.Interval = 120000;
                this.tmrLicense.Start();

                // With a valid license the Enter License button is hidden and the key is shown.
                // Without one the button stays visible so a license file can be chosen.
                if (License.CheckLicense()) // Check license
                {
                    IDataReader data = Database.getData("config", "*", null);
                    data.Read();

                    this.rbEnterLicense.Visible = false; //invisible lic
                    this.ssProductKey.Text = "  " + License.ProductKeyFormat(License.LicenseProperty("licenseProductKey", GlobalVariable.ActivatedLicenseFile));

                    // A Startup_LaunchOnBoot value of "1" starts the app hidden in the tray with a
                    // two-second balloon. Lock is cleared, so later closes also hide the window
                    // rather than exit.
                    if (data["Startup_LaunchOnBoot"].ToString() == "1") // Launch minimized on startup
                    {
                        GlobalVariable.Lock = false;
                        this.Hide();
                        this.ShowInTaskbar = false;
                        this.Visible = false;
                        this.niTray.Visible = true;
                        niTray.ShowBalloonTip(2000, GlobalVariable.ShortProductName, Language.Translate("NOTIFY_Titlebar"), ToolTipIcon.Info);
                    }
                }
                else
                {
                    this.rbEnterLicense.Visible = true; //visible lic
                }

                // These hold the outer window size taken at load, before any resizing by the user.
                GlobalVariable.ClientWidth = this.Width;
                GlobalVariable.ClientHeight = this.Height;

                // Cleared before the loader thread starts, because LoadApp and the other worker
                // threads in this class set control properties directly instead of going through
                // Invoke.
                Control.CheckForIllegalCrossThreadCalls = false; 
                // The rest of start-up runs on a background thread, so the window can show while
                // LoadApp reads the database.
                Thread thSlowLoad = new Thread(LoadApp);
                thSlowLoad.IsBackground = true;
                thSlowLoad.Start();
            }
            catch (Exception ex)
            {
                DialogResult dialog = MessageBox.Show(ex.Message + ex.StackTrace, "FROM_Titlebar_Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #endregion

        #region updateStatusBar
        public void updateStatusBar()
        {
            try
            {
                // All three counts come from the pairings in pair, each counting the rows of its
                // folder type. If a query fails, the previous text stays.
                ssCalendarsCountValue.Text = Database.dataCount("pair", "where folderType ='1'").ToString();
                ssTasksCountValue.Text = Database.dataCount("pair", "where folderType ='2'").ToString();
                ssContactsCountValue.Text = Database.dataCount("pair", "where folderType ='3'").ToString();
            }
            catch
            {
                return;
            }
        }
        
        #endregion

        #region License

        /// <summary>
        /// Runs on the UI thread every two minutes. The check itself moves to a new thread, which
        /// marks itself as background at its start.
        /// </summary>
        private void tmrLicense_Tick(object sender, EventArgs e)
        {
            Thread thLicense = new Thread(checkLicense);
            thLicense.Start();
        }

        /// <summary>
        /// The key is verified only after three gates: the license must be valid, its CheckLicense
        /// value must not be "0", and that value as a date must be today or earlier. A failed
        /// verification adds to a counter kept in GlobalVariable across ticks.
        /// </summary>
        private void checkLicense()
        {
            try
            {
                Thread.CurrentThread.IsBackground = true;

                if (License.CheckLicense())
                {
                    // A stored value of "0" skips the dated check entirely.
                    if (License.LicenseProperty("CheckLicense", GlobalVariable.ActivatedLicenseFile) != "0")
                    {
                        // Today's date is rebuilt from year, month and day, so the comparison is
                        // against midnight. A stored date of today or any earlier day passes; a
                        // later day does not. A stored value that is not a date throws into the
                        // catch.
                        if (Convert.ToDateTime(License.LicenseProperty("CheckLicense", GlobalVariable.ActivatedLicenseFile)) <= (Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString())))
                        {
                            //Check license key
                            if (!License.CheckLicenseKey())
                            {
                                GlobalVariable.LicenseCheckCounter++;
                                // The lock comes only with the fourth failed verification: counts
                                // 1, 2 and 3 pass silently, and 4 triggers it.
                                if (GlobalVariable.LicenseCheckCounter > 3) //Deactivate
                                {
                                    // The timer is stopped, and the window and the tray Start Sync
                                    // item are disabled, while the loop below runs.
                                    this.tmrLicense.Stop();
                                    
                                    GlobalVariable.Lock = true;
                                    this.Enabled = false;
                                    this.cmStartSync.Enabled = false;

                                    DialogResult result;
                                    // Retry runs CheckLicenseKey again, and the loop repeats until
                                    // it succeeds. Cancel ends the process with exit code 0. The
                                    // dialog is raised from this worker thread.
                                    do
                                    {
                                        result = MessageBox.Show(GlobalVariable.CheckLicenseKeyMessage, "NOTIFY_TITLEBAR", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                                        if (result == DialogResult.Cancel) // Exit App
                                        {
                                             System.Environment.Exit(0);
                                        }
                                    }
                                    while (!License.CheckLicenseKey());

                                    // Once the key verifies, the window and Start Sync are enabled
                                    // again and Lock is cleared, so closing hides to the tray once
                                    // more.
                                    GlobalVariable.Lock = false;
                                    this.Enabled = true;
                                    this.cmStartSync.Enabled = true;
                                    
                                }
                            }
                        }
                    }
                }
                // Restarted after each check; on the lock path this restarts the timer stopped
                // above.
                this.tmrLicense.Start();
            }
            catch
            {
                return;
            }
        }

        #endregion

        #region X Close
        /// <summary>
        /// Hover feedback for the status-strip exit label: a darker background and a hand cursor,
        /// both undone in MouseLeave.
        /// </summary>
        private void ssExit_MouseEnter(object sender, EventArgs e)
        {
            ssExit.BackColor = Color.Black;
            this.Cursor = Cursors.Hand;
        }

        private void ssExit_MouseLeave(object sender, EventArgs e)
        {
            ssExit.BackColor = Color.DimGray;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shuts down in order: database connection, local session logoff, COM release of that
        /// session, then disposing the main window. Any exception jumps to the fallback, and the
        /// remaining steps are left undone.
        /// </summary>
        private void ssExit_Click(object sender, EventArgs e)
        {
            try
            {
                Database.dbo.Close();
                GlobalVariable.LocalSession.Logoff();
                int ret = Marshal.ReleaseComObject(GlobalVariable.LocalSession);
                GC.Collect();
                this.Dispose();
            }
            catch
            {
                // Lock makes FormClosing close the window instead of hiding it to the tray.
                GlobalVariable.Lock = true;
                Application.Exit();
            }
        }
        #endregion

        #region Tray
        /// <summary>
        /// Restores the window from the tray: the tray icon is hidden, the taskbar entry comes
        /// back, and the window is set to normal state and centred.
        /// </summary>
        private void niTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.niTray.Visible = false;
            this.ShowInTaskbar = true;
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            this.CenterToScreen();
        }

        private void niTray_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click opens the tray menu, placed at the current cursor position; other
            // clicks do nothing here.
            if (e.Button == MouseButtons.Right)
            {
                this.cmTray.Show(System.Windows.Forms.Control.MousePosition);
            }
        }
        #endregion

        #region FormClosing
        /// <summary>
        /// Lock decides what closing means. When it is false, the close is cancelled and the window
        /// hides with the tray icon shown. When it is true, the database is closed, with any error
        /// ignored, and the window is disposed.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (GlobalVariable.Lock == false)
            {
                if (niTray != null)
                {
                    niTray.Visible = true;
                }
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                try
                {
                    Database.dbo.Close();
                }
                catch
                {
                }
                this.Dispose();
            }
        }
        #endregion

        #region cm Menu
        /// <summary>
        /// Same steps as the tray double-click.
        /// </summary>
        private void cmOpen_Click(object sender, EventArgs e)
        {
            this.Show();
            this.niTray.Visible = false;
            this.ShowInTaskbar = true;
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            this.CenterToScreen();
        }

        /// <summary>
        /// Same shutdown sequence as the status-strip exit label, with the same fallback.
        /// </summary>
        private void cmExit_Click(object sender, EventArgs e)
        {
            try
            {
                Database.dbo.Close();
                GlobalVariable.LocalSession.Logoff();
                int ret = Marshal.ReleaseComObject(GlobalVariable.LocalSession);
                GC.Collect();
                this.Dispose();
            }
            catch
            {
                // Lock makes FormClosing close the window instead of hiding it to the tray.
                GlobalVariable.Lock = true;
                Application.Exit();
            }
        }
        
        /// <summary>
        /// The tray menu hides as soon as the pointer leaves it.
        /// </summary>
        private void cmTray_MouseLeave(object sender, EventArgs e)
        {
            this.cmTray.Hide();
        }

        /// <summary>
        /// Unlike the ribbon Sync buttons, this calls Sync.StartSync on the UI thread, so the
        /// window does not respond until it returns.
        /// </summary>
        private void cmStartSync_Click(object sender, EventArgs e)
        {
            this.StartedSync();
            Sync.StartSync();
        }
        #endregion

        #region Sync
        /// <summary>
        /// Marks a sync as running: it sets the shared flag, shows the green active status and
        /// disables the two ribbon Sync buttons and the tray item. A second call while the flag is
        /// set changes nothing.
        /// </summary>
        public void StartedSync()
        {
            try
            {
                if (GlobalVariable.StartedSync == false)
                {
                    GlobalVariable.StartedSync = true;
                    this.ssSyncStatus.ForeColor = Color.Green;
                    this.ssSyncStatus.Text = Language.Translate("FORM_SyncStatus_Active") + "  ";

                    this.rbSync.Enabled = false;
                    this.rbHomeSync.Enabled = false;
                    this.cmStartSync.Enabled = false;
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// The reverse of StartedSync, but unconditional: it clears the flag and re-enables the
        /// buttons even if no sync was marked as running.
        /// </summary>
        public void StoppedSync()
        {
            try
            {
                GlobalVariable.StartedSync = false;

                this.cmStartSync.Enabled = true;
                this.rbSync.Enabled = true;
                this.rbHomeSync.Enabled = true;

                this.ssSyncStatus.ForeColor = Color.Gray;
                this.ssSyncStatus.Text = Language.Translate("FORM_SyncStatus_Inactive") + "  ";
            }
            catch
            {
                return;
            }
        }
        #endregion

        #region License

        /// <summary>
        /// Copies the chosen file into the app data folder under the fixed license file name,
        /// overwriting any earlier copy, then activates it on a new thread. If the copy fails, the
        /// error is shown and no activation runs.
        /// </summary>
        private void ofdLicense_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                System.IO.File.Copy(ofdLicense.FileName, Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.LicenseFile), true);
                Thread thEnterLicense = new Thread(enterLicense);
                thEnterLicense.Start();
            }
            catch (Exception ex)
            {
                DialogResult dialog = MessageBox.Show(ex.Message, Language.Translate("NOTIFY_TITLEBAR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// The Enter License button is disabled while activation runs. It is enabled again on every
        /// path, because the last line sits after the try/catch.
        /// </summary>
        private void enterLicense()
        {
            try
            {
                Thread.CurrentThread.IsBackground = true;

                rbEnterLicense.Enabled = false;

                if (License.ActivateLicenseKey())
                {
                    DialogResult dialog = MessageBox.Show(Language.Translate("NOTIFY_LICENSEON"), Language.Translate("NOTIFY_ACTIVATION"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    GlobalVariable.Lock = false;

                    this.ssProductKey.Text = "  " + License.ProductKeyFormat(License.LicenseProperty("licenseProductKey", GlobalVariable.ActivatedLicenseFile));
                    this.rbEnterLicense.Visible = false;
                    // The home panel, hidden by openForm, is shown again.
                    this.pnlHome.Visible = true;

                    // With Lock cleared above, FormClosing cancels this close and hides the window
                    // to the tray instead of exiting.
                    this.Close();
                }
                else
                {
                    string eMessage = "The license could not be activated." + Environment.NewLine + Environment.NewLine + "Please check the license file and try again." + Environment.NewLine + "If the problem persists, please contact support.";
                    DialogResult dialog = MessageBox.Show(eMessage, Language.Translate("NOTIFY_TITLEBAR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A file that fails activation is removed from the app data folder.
                    File.Delete(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.LicenseFile));
                }
            }
            catch(Exception ex)
            {
                DialogResult dialog = MessageBox.Show(ex.Message, Language.Translate("NOTIFY_TITLEBAR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            rbEnterLicense.Enabled = true;
        }
        #endregion

        #region Update
        /// <summary>
        /// Runs the update check on a background thread and keeps the Check Update button disabled
        /// until it finishes. isStartup set to true suppresses the up-to-date and failure messages,
        /// so a start-up check shows a dialog only when a new version exists.
        /// </summary>
        private void checkUpdate(bool isStartup)
        {
            try
            {
                Thread thUpdate = new Thread(() =>
                {
                    this.rbCheckUpdate.Enabled = false;

                    Thread.CurrentThread.IsBackground = true;

                    try
                    {
                    if (Updater.CheckUpdate()) // New version available
                    {
                        DialogResult result = DialogResult.None;
                        result = MessageBox.Show("A new version is available. Do you want to download it now?", GlobalVariable.ShortProductName + " Version Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        
                        if (result == DialogResult.Yes)
                        {
                            // An empty UpdateURL skips opening the download link, even after Yes.
                            if (Updater.UpdateURL != "")
                            {
                                Process.Start(Updater.UpdateURL);
                            }
                        }
                    }
                    else
                    {
                        if (isStartup == false)
                        {
                            DialogResult dialog = MessageBox.Show(GlobalVariable.ShortProductName + " is up to date.", GlobalVariable.ShortProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        // A refused check is reported when asked for; a start-up check stays quiet.
                        if (isStartup == false)
                        {
                            DialogResult dialog = MessageBox.Show("The update check failed: " + ex.Message, GlobalVariable.ShortProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // Reached after every outcome, because the inner catch handles errors.
                    this.rbCheckUpdate.Enabled = true;
                });
                thUpdate.Start();
            }
            catch
            {
                return;
            }
        }
        #endregion

        #endregion

        #region Events
        //RIBBON MAIN
        #region rbNewCalendar
        private void rbNewCalendar_Click(object sender, EventArgs e)
        {
            // Sets the folder type code before opening the form: 1 calendar, 2 task, 3 contact,
            // the same codes doRestore uses. This handler opens a locked 300x400 form without
            // closing the other children.
            GlobalVariable.FolderType = 1;
            this.openForm<frmNewFolder>(300, 400, true);
        }
        #endregion

        #region rbNewCalendar
        /// <summary>
        /// Home tab New handlers: each sets its folder type code, then opens frmNewFolder maximized
        /// after closing the other children.
        /// </summary>
        private void rbHomeNewCalendar_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 1;
            this.openForm<frmNewFolder>(0, 0, false, true);
        }

        private void rbHomeNewContact_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 3;
            this.openForm<frmNewFolder>(0, 0, false, true);
        }

        private void rbHomeNewTask_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 2;
            this.openForm<frmNewFolder>(0, 0, false, true);
        }

        /// <summary>
        /// The List handlers open frmFolders instead, with the same folder type codes.
        /// </summary>
        private void rbHomeListCalendar_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 1;
            this.openForm<frmFolders>(0, 0, false, true);
        }

        /// <summary>
        /// Enables or disables all ribbon panels of the Home tab and the other tabs at once. Backup
        /// and restore turn them off, and doRestore turns them back on when it ends.
        /// </summary>
        public void ribbonMenuControl(bool enabled)
        {
            this.rpHomeCalendar.Enabled = enabled;
            this.rpHomeSync.Enabled = enabled;
            this.rpHomeContact.Enabled = enabled;
            this.rpHomeTask.Enabled = enabled;
            this.rpHomeSync.Enabled = enabled;
            this.rpHomeConfiguration.Enabled = enabled;

            this.rpSync.Enabled = enabled;
            this.rpCalendar.Enabled = enabled;
            this.rpContact.Enabled = enabled;
            this.rpTask.Enabled = enabled;
            this.rpTask.Enabled = enabled;
            this.rpConfiguration.Enabled = enabled;
            this.rpTools.Enabled = enabled;
            this.rpHelp.Enabled = enabled;
        }

        private void rbHomeListContact_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 3;
            this.openForm<frmFolders>(0, 0, false, true);
        }

        private void rbHomeListTask_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 2;
            this.openForm<frmFolders>(0, 0, false, true);
        }

        private void rbHomeBasicConfiguration_Click(object sender, EventArgs e)
        {
            this.openForm<frmBasicConfiguration>(0, 0, false, true);
        }

        private void rbHomeAdvancedConfiguration_Click(object sender, EventArgs e)
        {
            this.openForm<frmAdvancedConfiguration>(0, 0, false, true);
        }

        private void rbSettings_Click(object sender, EventArgs e)
        {
            this.openForm<frmSettings>(0, 0, false, true);
        }

        private void rbSupport_Click(object sender, EventArgs e)
        {
            this.openForm<frmSupport>(0, 0, false, true);
        }

        private void rbSyncLog_Click(object sender, EventArgs e)
        {
            // IsSystemLogForm set to true selects the sync log; rbErrorLog_Click sets it to false
            // for the same frmLog. Because other children are closed first, a fresh frmLog is
            // built after the flag is set.
            GlobalVariable.IsSystemLogForm = true;
            this.openForm<frmLog>(0, 0, false, true);
        }

        private void rbErrorLog_Click(object sender, EventArgs e)
        {
            GlobalVariable.IsSystemLogForm = false;
            this.openForm<frmLog>(0, 0, false, true);
        }
        #endregion

        #region ribbonMenu
        private void rbAbout_Click(object sender, EventArgs e)
        {
            this.openForm<frmAbout>(0, 0, false, true);
        }

        /// <summary>
        /// Wired to the Calendar tab's New button. It opens the form maximized and closes other
        /// children, unlike rbNewCalendar_Click.
        /// </summary>
        private void rbNewCalendar_Click_1(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 1;
            this.openForm<frmNewFolder>(0, 0, false, true);
        }

        private void rbNewContact_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 3;
            this.openForm<frmNewFolder>(0, 0, false, true);
        }

        private void rbNewTask_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 2;
            this.openForm<frmNewFolder>(0, 0, false, true);
        }

        private void rbBasicConfiguration_Click(object sender, EventArgs e)
        {
            this.openForm<frmBasicConfiguration>(0, 0, false, true);
        }

        private void rbAdvancedConfiguration_Click(object sender, EventArgs e)
        {
            this.openForm<frmAdvancedConfiguration>(0, 0, false, true);
        }

        private void rbListCalendar_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 1;
            this.openForm<frmFolders>(0, 0, false, true);
        }

        private void rbListContact_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 3;
            this.openForm<frmFolders>(0, 0, false, true);
        }

        private void rbListTask_Click(object sender, EventArgs e)
        {
            GlobalVariable.FolderType = 2;
            this.openForm<frmFolders>(0, 0, false, true);
        }
        #endregion

        #region ribbonMenu Help+Support
        /// <summary>
        /// A manual check, so results and failures are both reported in dialogs.
        /// </summary>
        private void rbCheckUpdate_Click(object sender, EventArgs e)
        {
            checkUpdate(false);
        }

        private void rbEnterLicense_Click(object sender, EventArgs e)
        {
            // The filter lists .key files first, then all files. The chosen file is handled in
            // ofdLicense_FileOk, which runs only when the user confirms a file.
            ofdLicense.Filter = "License File|*.key|All Files|*.*";
            DialogResult result = ofdLicense.ShowDialog();
        }

        /// <summary>
        /// Marks the sync as started, then runs it on a background thread so the window stays
        /// responsive.
        /// </summary>
        private void rbSync_Click(object sender, EventArgs e)
        {
            this.StartedSync();
            Thread thSync2 = new Thread(Sync.StartSync);
            thSync2.IsBackground = true;
            thSync2.Start();
        }

        private void rbHomeSync_Click(object sender, EventArgs e)
        {
            this.StartedSync();
            Thread thSync1 = new Thread(Sync.StartSync);
            thSync1.IsBackground = true;
            thSync1.Start();
        }
        #endregion

        #region Top
        private void rbTopHelp_Click(object sender, EventArgs e)
        {
            this.openForm<frmSupport>(0, 0, false, true);
        }
        #endregion

        #region Backup+Restore
        private void rbBackup_Click(object sender, EventArgs e)
        {
            // The ribbon is turned off through main.fMain before the backup form opens at a fixed
            // 526x242 size, with other children closed.
            main.fMain.ribbonMenuControl(false);
            this.openForm<frmBackup>(526, 242, true, true);
        }

        private void rbRestore_Click(object sender, EventArgs e)
        {
            // Opens the restore file picker; the work starts in ofdRestore_FileOk once a file is
            // confirmed.
            ofdRestore.Filter = "XML File|*.xml|All Files|*.*";
            DialogResult result = ofdRestore.ShowDialog();
        }

        private void ofdRestore_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The ribbon stays disabled until doRestore reaches its success or error path. The
            // restore thread is a foreground thread until doRestore marks it as background.
            this.ribbonMenuControl(false);
            Thread thRestore = new Thread(doRestore);
            thRestore.Start();
        }
        #endregion

        //Home
        private void btnBasicConfiguration_Click(object sender, EventArgs e)
        {
            this.openForm<frmBasicConfiguration>(0, 0, false, true);
        }

        private void btnAdvancedConfiguration_Click(object sender, EventArgs e)
        {
            this.openForm<frmAdvancedConfiguration>(0, 0, false, true);
        }
        #endregion

        private void frmMain_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoke resets the background layout on the UI thread after each move; any
                // exception is ignored.
                this.Invoke(new MethodInvoker(delegate
                {
                    this.BackgroundImageLayout = ImageLayout.Stretch;
                }));
            }
            catch
            {
            }
        }

        #region doRestore

        /// <summary>
        /// Restores a backup described by the chosen XML file in two passes. First, folder entries
        /// are written into the local store from the Data subfolder next to the XML. Second,
        /// calendar entries are uploaded to their WebDAV collections from the Remote subfolder. An
        /// entry's name picks its type: "CALENDAR_NAME", "TASK_NAME", or anything else, which is
        /// treated as contacts.
        /// </summary>
        private void doRestore()
        {
            try
            {
                Thread.CurrentThread.IsBackground = true;

                // Paths in the backup are relative to the XML file's folder: items live under
                // Data/<path> and Remote/<path>.
                string exchangeFile = ofdRestore.FileName;
                string exchangePath = Path.GetDirectoryName(exchangeFile);

                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps Load from fetching any external DTD or entity the XML
                // refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(exchangeFile);

                // Both queries search the whole document, so the folder and calendar lists may sit
                // at any depth.
                XmlNodeList nodesFolders = xmlDoc.SelectNodes("//folders/folder");
                XmlNodeList nodesCalendars = xmlDoc.SelectNodes("//calendars/calendar");

                //COLLECT LOCAL FOLDERS->BEGIN

                if (nodesFolders.Count > 0)
                {
                    // The local session is prepared once for all folders. Items go into the
                    // default store, which is unwrapped before folders are looked up.
                    Helper.PrepareLocalSession();
                    RDOStore DefaultStore = GlobalVariable.LocalSession.Stores.DefaultStore;
                    RDOStore Store1 = GlobalVariable.LocalSession.Stores.UnwrapStore(DefaultStore);
                    RDOFolder objtFolderL = null;

                    for (int f = 0; f < nodesFolders.Count; f++)
                    {
                        string FolderName = nodesFolders[f].SelectSingleNode("name").InnerText;
                        string FolderID = nodesFolders[f].SelectSingleNode("folderID").InnerText;
                        string FolderPath = nodesFolders[f].SelectSingleNode("path").InnerText;
                        // Backslashes become underscores for comparison with the stored default
                        // folder names; for example, "Work\Team" becomes "Work_Team".
                        string FolderNamePath = FolderPath.Replace(@"\", "_");
                        
                        // These defaults match the calendar branch, and each branch below sets
                        // them again.
                        rdoSaveAsType saveAsType = rdoSaveAsType.olVCal;
                        rdoItemType itemType = rdoItemType.olAppointmentItem;
                        string saveAsExt = ".ics";
                        int FolderType = 1; // CALENDAR -> 1 , TASKS -> 2 , CONTACTS -> 3
                        
                        RDOFolder objFolderGrop = null;
                        
                        if (FolderName == "CALENDAR_NAME")
                        {
                            FolderType = 1;
                            saveAsType = rdoSaveAsType.olVCal;
                            itemType = rdoItemType.olAppointmentItem;
                            saveAsExt = ".ics";

                            objFolderGrop = Store1.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                            
                            // A path that matches the stored default calendar restores into the
                            // store's default calendar. Any other path is created under that
                            // folder and then looked up by its full path.
                            if (FolderNamePath == GlobalVariable.DefaultCalendar)
                            {
                                objtFolderL = Store1.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                            }
                            else
                            {
                                Boolean createFolder = Helper.CreateLocalFolder(FolderPath, 1);
                                objtFolderL = objFolderGrop.Folders[FolderPath];
                            }
                        }
                        
                        else if (FolderName == "TASK_NAME" )
                        {
                            FolderType = 2;
                            saveAsType = rdoSaveAsType.olVToDo;
                            itemType = rdoItemType.olTaskItem;
                            saveAsExt = ".ics";

                            objFolderGrop = Store1.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                            
                            if (FolderNamePath == GlobalVariable.DefaultTask)
                            {
                                objtFolderL = Store1.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                            }
                            else
                            {
                                Boolean createFolder = Helper.CreateLocalFolder(FolderPath, 2);
                                objtFolderL = objFolderGrop.Folders[FolderPath];
                            }
                        }
                        else 
                        {
                            FolderType = 3;
                            saveAsType = rdoSaveAsType.olVCard;
                            itemType = rdoItemType.olContactItem;
                            saveAsExt = ".vcf";

                            objFolderGrop = Store1.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                            
                            if (FolderNamePath == GlobalVariable.DefaultContact)
                            {
                                objtFolderL = Store1.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                            }
                            else
                            {
                                Boolean createFolder = Helper.CreateLocalFolder(FolderPath, 3);
                                objtFolderL = objFolderGrop.Folders[FolderPath];
                            }
                        }
                        
                        // The target folder and its type code are passed to
                        // Sync.setLocalProperties before any items are loaded.
                        Sync.setLocalProperties(objtFolderL, FolderType);
                        
                        // If the backup has no Data folder for this path, the folder is still set
                        // up but receives no items.
                        if (Directory.Exists(Path.Combine(exchangePath, "Data", FolderPath)))
                        {
                            DirectoryInfo dinfo = new DirectoryInfo(Path.Combine(exchangePath, "Data", FolderPath));
                            
                            foreach (FileInfo Finfo in dinfo.GetFiles())
                            {
                                // Extensions are compared in lower case, so "EVENT.ICS" matches
                                // ".ics"; other files are ignored.
                                if(Finfo.Extension.ToLower() == saveAsExt)
                                {
                                    // An existing item whose subject equals the file name without
                                    // extension is deleted first, so restoring twice does not
                                    // duplicate it. The lookup is tried with both "subject" and
                                    // "Subject", and errors from the second try are ignored.
                                    if (objtFolderL.Items.Find(@"subject=""" + System.IO.Path.GetFileNameWithoutExtension(Finfo.Name) + @"""") != null)
                                    {
                                        objtFolderL.Items.Find(@"subject=""" + System.IO.Path.GetFileNameWithoutExtension(Finfo.Name) + @"""").Delete();
                                    }

                                    try
                                    {
                                        if (objtFolderL.Items.Find(@"Subject=""" + System.IO.Path.GetFileNameWithoutExtension(Finfo.Name) + @"""") != null)
                                        {
                                            objtFolderL.Items.Find(@"Subject=""" + System.IO.Path.GetFileNameWithoutExtension(Finfo.Name) + @"""").Delete();
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // The new item takes its contents from the file and its
                                    // subject from the file name. For example, "Team Meeting.ics"
                                    // gives the subject "Team Meeting", which is what the delete
                                    // above searches for.
                                    dynamic item = objtFolderL.Items.Add(itemType);
                                    item.LoadFromFile(Finfo.FullName, saveAsType);
                                    item.Subject = System.IO.Path.GetFileNameWithoutExtension(Finfo.Name);
                                    item.Save();
                                }
                            }
                        }
                    }
                }
                //COLLECT LOCAL FOLDERS -> END
                
                //SYNC TO REMOTE-> BEGIN
                if (nodesCalendars.Count > 0)
                {
                    for (int c = 0; c < nodesCalendars.Count; c++)
                    {
                        string FolderName = nodesCalendars[c].SelectSingleNode("name").InnerText;
                        string FolderID = nodesCalendars[c].SelectSingleNode("folderID").InnerText;
                        string RemoteCalendar = nodesCalendars[c].SelectSingleNode("path").InnerText;

                        Int32 collectionType = 1;

                        // The defaults match the calendar case; tasks differ only in collection
                        // type, and contacts use .vcf and text/vcard.
                        string saveAsExt = ".ics";
                        string ContentType = "calendar/x-vcalendar";

                        if (FolderName == "CALENDAR_NAME")
                        {
                            collectionType = 1;

                            saveAsExt = ".ics";
                            ContentType = "calendar/x-vcalendar";
                        }
                        else if (FolderName == "TASK_NAME")
                        {
                            collectionType = 2;

                            saveAsExt = ".ics";
                            ContentType = "calendar/x-vcalendar";
                        }
                        else 
                        {
                            collectionType = 3;

                            saveAsExt = ".vcf";
                            ContentType = "text/vcard";
                        }

                        int calendarID;
                        // Entries whose folderID is not a whole number are skipped; the ID is
                        // matched against the pair row id.
                        if (!int.TryParse(FolderID, out calendarID))
                        {
                            continue;
                        }

                        string db_calendarTable = "pair";
                        // The row must match both the id and a folderType equal to the collection
                        // type (1 calendar, 2 task, 3 contact).
                        string db_calendarWhere = "id =" + calendarID + " and folderType =" + collectionType;
                        IDataReader calendarData = Database.getData(db_calendarTable, "username AS User, password AS Pswd, remotePath AS URL", db_calendarWhere);
                        if (calendarData.Read())
                        {
                            // The stored password is decrypted with GlobalVariable.CryptoPaswd,
                            // and the same credential is registered for both Basic and Digest on
                            // the collection URL.
                            NetworkCredential credential = new NetworkCredential(calendarData["User"].ToString(), Crypto.Decrypt(calendarData["Pswd"].ToString(), GlobalVariable.CryptoPaswd));
                            CredentialCache cache = new CredentialCache();
                            cache.Add(new Uri(calendarData["URL"].ToString()), "Basic", credential);
                            cache.Add(new Uri(calendarData["URL"].ToString()), "Digest", credential);
                            WebdavSession readsession = new WebdavSession(cache);
                            Resource res = new Resource(readsession);
                            // 30000 ms means each request times out after 30 seconds.
                            res.Timeout = 30000;
                            res.UserAgent = GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion;
                            
                            // Uploads happen only when the remote collection reports that it
                            // exists and the backup has a Remote/<path> folder.
                            if (res.Exists(calendarData["URL"].ToString()))
                            {
                                if (Directory.Exists(Path.Combine(exchangePath, "Remote", RemoteCalendar)))
                                {
                                    DirectoryInfo dinfo = new DirectoryInfo(Path.Combine(exchangePath, "Remote", RemoteCalendar));

                                    foreach (FileInfo Finfo in dinfo.GetFiles())
                                    {
                                        if (Finfo.Extension.ToLower() == saveAsExt)
                                        {
                                            try
                                            {
                                                res.ContentType = ContentType;
                                                // Each file goes to the collection URL plus "/" and
                                                // the file name, with Overwrite:T so an existing
                                                // resource of that name is replaced. A failed upload
                                                // is skipped and the loop goes on.
                                                res.RequestHeader = new string[] { "Overwrite:T" };
                                                res.Upload(calendarData["URL"].ToString() + "/" + Finfo.Name, Finfo.FullName);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //SYNC TO REMOTE -> END

                // The ribbon comes back once the restore has ended.
                this.ribbonMenuControl(true);
                // Success is reported after both passes, even when entries were skipped or uploads
                // failed.
                DialogResult dialog = MessageBox.Show(Language.Translate("NOTIFY_RESTORED"), Language.Translate("NOTIFY_ACTIVATION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch(Exception ex)
            {
                // The error path turns the ribbon back on too, so a failed restore does not leave
                // it disabled.
                this.ribbonMenuControl(true);
                DialogResult dialog = MessageBox.Show(ex.Message, Language.Translate("NOTIFY_TITLEBAR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
        }
        #endregion
    }
}
