/*
 * Runs the borderless startup splash. On load it exits if another copy of the program is running;
 * otherwise it starts LoadApp on a background thread, which sets up the registry check, local
 * session, database, config defaults, time zones, startup shortcut and logging, and reports each
 * step in lblStatus. The form closes with DialogResult.OK and GlobalVariable.Lock cleared when
 * License.CheckLicense passes, when a trial exists or is created, or when a chosen licence file
 * activates. When the licence check fails, it reveals the licence, demo and buy buttons instead.
 * Worker threads write to controls directly, which works because Load turns off cross-thread call
 * checks before starting them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Threading;
using System.Reflection;

namespace nordaren
{
public partial class frmStartup : Form {
    public frmStartup() {
        InitializeComponent();
        Point clientCodePos = this.PointToScreen(lblStatus.Location);
        Point exitPos = this.PointToScreen(pbxClose.Location);
        Point versionPos = this.PointToScreen(lblVersion.Location);
        Point clientCodeLabelPos = this.PointToScreen(lblClientCode.Location);

        clientCodePos = pbxMain.PointToScreen(clientCodePos);
        // Reparenting onto pbxMain makes these Transparent-backed controls draw over the picture
        // instead of the form. pbxMain is docked Fill at (0,0), so each unchanged Location still
        // lands on the same spot.
        lblStatus.Parent = pbxMain;
        versionPos = pbxMain.PointToScreen(versionPos);
        lblVersion.Parent = pbxMain;
        exitPos = pbxMain.PointToScreen(exitPos);
        pbxClose.Parent = pbxMain;
        clientCodeLabelPos = pbxMain.PointToScreen(clientCodeLabelPos);
        lblClientCode.Parent = pbxMain;
    }
    #region LocalMethods
    /// <summary>
    /// Runs on the background thread started in frmStartup_Load. Each Sleep keeps a status message
    /// readable without freezing the form. Any early return leaves the form open with only the
    /// failure text in lblStatus and no buttons shown.
    /// </summary>
    private void LoadApp() {
        try {
            lblVersion.Text = "Build " + GlobalVariable.ProductVersion + "-" + GlobalVariable.Revision;
            lblClientCode.Text = "ClientCode : " + License.ClientCodeFormat(License.GetClientCode());
            lblStatus.Text = "Checking registry...";
            Thread.Sleep(500);
            RegistryKey testAppEntry = default(RegistryKey);
            testAppEntry = Registry.ClassesRoot.OpenSubKey(Helper.GetRegistryPath());
            // A missing key under HKEY_CLASSES_ROOT ends loading here, and none of the licence,
            // demo or buy buttons are revealed.
            if (testAppEntry == null) {
                lblStatus.Text = "Registration not found !";
            } else {
                lblStatus.Text = "Prepare local session ...";
                Thread.Sleep(500);
                try {
                    // An earlier session is logged off and its COM object released before a new
                    // one is prepared. Failures during that teardown are ignored so they cannot
                    // block the fresh session.
                    if (GlobalVariable.LocalSession != null) {
                        try {
                            GlobalVariable.LocalSession.Logoff();
                            Marshal.ReleaseComObject(GlobalVariable.LocalSession);
                            GC.Collect();
                        } catch { }
                    }
                    Helper.PrepareLocalSession();
                } catch {
                    lblStatus.Text = "Local session failed to prepare !";
                    return;
                }
                lblStatus.Text = "Local session prepared...";
                Thread.Sleep(500);
                lblStatus.Text = "Establish database connection...";
                Thread.Sleep(500);
                try {
                    // Closing first lets a reload start from a closed connection. The error from
                    // closing one that was never open is swallowed.
                    Database.dbo.Close();
                } catch { }

                try {
                    // The data folder, with the InternalUse folder of the licence and remember me
                    // files, must exist before the database file opens in it.
                    Directory.CreateDirectory(Path.Combine(GlobalVariable.AppDataPath, "InternalUse"));
                    Database.dbo.Open();
                } catch {
                    lblStatus.Text = "Database connection unstable !";
                    return;
                }
                lblStatus.Text = "Database connection established...";
                Thread.Sleep(500);

                // The update runs only after Open succeeds, since it works through the connection
                // opened above.
                Updater.LocalUpdate();
                lblStatus.Text = "Database version updated...";
                Thread.Sleep(500);

                // Defaults are seeded only into an empty table. The values follow the five field
                // names in order.
                if (Database.dataCount("config", "") < 1) {
                    string tblName = "config";
                    string flNameVb = "language,auto_sync_time,debug,enable_event_reminder,check_startup_update";
                    string valVb = "'" + GlobalVariable.DefaultLangName + "','" + GlobalVariable.DefaultSyncTime + "','0','0','0'";
                    Database.insertData(tblName, flNameVb, valVb);
                }

                lblStatus.Text = "Loading time zones...";
                Thread.Sleep(500);
                TimeZoneData.LoadTimeZone();
                lblStatus.Text = "Time zones ready...";
                Thread.Sleep(500);
                // A .url file in the user's Startup folder starts the program at logon. It is
                // written only once, so an existing shortcut is never overwritten.
                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), GlobalVariable.ProductName + ".url")) == false) {
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                    StreamWriter sw = new StreamWriter(Path.Combine(path, GlobalVariable.ProductName + ".url"));
                    try {
                        sw.WriteLine("[InternetShortcut]");
                        sw.WriteLine("URL=file:///" + Application.ExecutablePath);
                        sw.WriteLine("IconIndex=0");
                        string icon = Application.ExecutablePath.Replace('\\', '/');
                        sw.WriteLine("IconFile=" + icon);
                        sw.Flush();
                    } finally {
                        if (sw != null) {
                            sw.Dispose();
                        }
                    }
                }
                lblStatus.Text = "Prepare logging system...";
                Thread.Sleep(500);
                Logging.createLogBase();
                lblStatus.Text = "Logging system is ready...";
                Thread.Sleep(500);
                lblStatus.Text = "Everything is loaded...";
                Thread.Sleep(1000);
                lblStatus.Text = "";
                this.lblStatus.Visible = false;
                // A valid licence closes the splash with OK. The caller can read DialogResult and
                // the cleared Lock to continue into the program.
                if (License.CheckLicense()) {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    GlobalVariable.Lock = false;
                    this.Close();
                } else {
                    Action showRegister = delegate {
                        this.btnBrowseLicense.Visible = true;
                    };
                    Action showTryItDemo = delegate {
                        this.btnTryItDemo.Visible = true;
                    };
                    Action showBuyNow = delegate {
                        this.btnBuyNow.Visible = true;
                    };
                    // Invoke runs each delegate on the UI thread that owns the buttons and blocks
                    // until it has run.
                    object result1 = Invoke(showRegister);
                    object result2 = Invoke(showTryItDemo);
                    object result3 = Invoke(showBuyNow);
                    // With no trial days left, the demo button stays visible but cannot be
                    // clicked.
                    if (License.TrialCountDown() < 1) {
                        btnTryItDemo.Enabled = false;
                    }
                }
            }
        } catch (Exception ex) {
            DialogResult dtr = MessageBox.Show(ex.Message, Language.Translate("Service |"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
    /// <summary>
    /// Sets the demo caption from License.TrialCountDown; for example, 14 gives "Try the demo 14
    /// days remaining". It runs on the UI thread before LoadApp starts.
    /// </summary>
    private void LocalTranslate() {
        btnTryItDemo.Text = "Try the demo " + License.TrialCountDown().ToString() + " days remaining";
        return;
    }
    #endregion

    #region ControlMethods
    private void frmStartup_Load(object sender, EventArgs e) {
        try {
            // The process list includes this one, so a count above 1 means another instance with
            // the same executable name is already running.
            bool running = (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1);
            if (running) {
                Application.Exit();
            } else {
                GlobalVariable.ActiveConString = GlobalVariable.ConString;
                LocalTranslate();
                // Disabling the check lets LoadApp and the licence and trial threads set control
                // properties directly from their own threads.
                CheckForIllegalCrossThreadCalls = false;
                Thread m_thread = new Thread(new ThreadStart(LoadApp));
                m_thread.IsBackground = true;
                m_thread.Start();
            }
        } catch (Exception ex) {
            DialogResult dtr = MessageBox.Show(ex.Message, "Service |", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
    /// <summary>
    /// An existing trial closes the splash with OK. Without one, the button toggles the
    /// registration panel where a new trial is requested.
    /// </summary>
    private void btnTryItDemo_Click(object sender, EventArgs e) {
        if (License.TrialProperty() != null) {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            GlobalVariable.Lock = false;
            this.Close();
        } else {
            if (pnlRegister.Visible) {
                pnlRegister.Visible = false;
                return;
            } else {
                pnlRegister.Visible = true;
            }
        }
    }
    /// <summary>
    /// Only the filter is set here. Copying and activating the chosen file happen in
    /// ofdBrowseLicense_FileOk once the user confirms a file.
    /// </summary>
    private void btnBrowseLicense_Click(object sender, EventArgs e) {
        ofdBrowseLicense.Filter = "Litecert |*.litecert";
        DialogResult dtr = ofdBrowseLicense.ShowDialog();
    }
    private void ofdBrowseLicense_FileOk(object sender, CancelEventArgs e) {
        try {
            // The copy overwrites any licence file already in the data folder, so activation
            // always reads the file just chosen.
            File.Copy(ofdBrowseLicense.FileName, Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.LicenseFile), true);
            new Thread(delegate () {
                try {
                    Thread.CurrentThread.IsBackground = true;
                    // The button stays disabled while activation runs, which blocks a second
                    // activation until this one finishes.
                    btnBrowseLicense.Enabled = false;
                    bool isActivated = License.ActivateLicenseKey();
                    if (isActivated) {
                        DialogResult dtr = MessageBox.Show("Thank you for choosing to use our products !", Language.Translate("Service | Registration"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        GlobalVariable.Lock = false;
                        this.Close();
                    } else {
                        string msg = "Invalid license file !" + Environment.NewLine;
                        msg += Environment.NewLine;
                        msg += "Please refer the helpfile for further information" + Environment.NewLine;
                        msg += "or contact us via the support page.";
                        DialogResult dtr = MessageBox.Show(msg, Language.Translate("Service |"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A rejected file is deleted so a later licence check does not pick it up.
                        File.Delete(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.LicenseFile));
                    }
                } catch (Exception ex) {
                    DialogResult dtr = MessageBox.Show(ex.Message, "Service |", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after success, failure or a caught exception, so the button never stays
                // disabled.
                btnBrowseLicense.Enabled = true;
            }).Start();
        } catch (Exception ex) {
            DialogResult dtr = MessageBox.Show(ex.Message, "Service |", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
    private void btnRegister_Click(object sender, EventArgs e) {
        // Input is checked only when no trial exists yet. With an existing trial, MakeTrial is
        // called with whatever the boxes hold.
        if (License.TrialProperty() == null) {
            // Only the last character is tested: it must be an uppercase letter, digit or
            // underscore. txtFirmName forces upper case, so "ACME" passes, while an empty box or a
            // trailing space fails.
            bool isEntity = System.Text.RegularExpressions.Regex.IsMatch(txtFirmName.Text, "[A-Z0-9_]$");
            bool isEmail = System.Text.RegularExpressions.Regex.IsMatch(txtEmailAddress.Text, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
            if (isEntity == false) {
                DialogResult dtr = MessageBox.Show("Please fill your company name or id !", Language.Translate("Service |"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else if (isEmail == false) {
                DialogResult dtr = MessageBox.Show("Please provide valid email !", Language.Translate("Service |"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        new System.Threading.Thread(delegate () {
            try {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                btnTryItDemo.Enabled = false;
                // A false result is reported as a firm name that is already registered.
                bool isValid = License.MakeTrial(txtFirmName.Text, txtEmailAddress.Text);
                if (isValid) {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    GlobalVariable.Lock = false;
                    this.Close();
                } else {
                    string msg = "The firm name already registered !" + Environment.NewLine + Environment.NewLine;
                    msg += "Please refer the helpfile for further information" + Environment.NewLine;
                    msg += "or contact us via the support page.";
                    DialogResult dtr = MessageBox.Show(msg, Language.Translate("Service |"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                DialogResult dtr = MessageBox.Show(ex.Message, "Service |", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Re-enabled on every path, including after an exception is shown.
            btnTryItDemo.Enabled = true;
        }).Start();
    }
    private void pbxClose_Click(object sender, EventArgs e) {
        // The form has no border and so no title-bar close box; this image is the only way to quit
        // from the splash.
        Application.Exit();
    }
    private void btnBuyNow_Click(object sender, EventArgs e) {
        // Opens the configured address with the shell's default handler for it.
        Process.Start(GlobalVariable.BuyNowURL);
    }
    #endregion
}
}
