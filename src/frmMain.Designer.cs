namespace nordaren
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ss = new System.Windows.Forms.StatusStrip();
            this.ssVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssRev = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssCalendarsCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssCalendarsCountValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssContactsCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssContactsCountValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssTasksCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssTasksCountValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssProductKey = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssSyncCountStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssSyncStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssSyncStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssExit = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrLicense = new System.Windows.Forms.Timer(this.components);
            this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmEvtaRio = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmStartSync = new System.Windows.Forms.ToolStripMenuItem();
            this.cmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdLicense = new System.Windows.Forms.OpenFileDialog();
            this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
            this.rMain = new System.Windows.Forms.Ribbon();
            this.rbOutlookDAV = new System.Windows.Forms.RibbonButton();
            this.rbTopHelp = new System.Windows.Forms.RibbonButton();
            this.rtHome = new System.Windows.Forms.RibbonTab();
            this.rpHomeCalendar = new System.Windows.Forms.RibbonPanel();
            this.rbHomeNewCalendar = new System.Windows.Forms.RibbonButton();
            this.rbHomeListCalendar = new System.Windows.Forms.RibbonButton();
            this.rpHomeContact = new System.Windows.Forms.RibbonPanel();
            this.rbHomeNewContact = new System.Windows.Forms.RibbonButton();
            this.ribbonButton6 = new System.Windows.Forms.RibbonButton();
            this.ribbonButton7 = new System.Windows.Forms.RibbonButton();
            this.rbHomeListContact = new System.Windows.Forms.RibbonButton();
            this.rpHomeTask = new System.Windows.Forms.RibbonPanel();
            this.rbHomeNewTask = new System.Windows.Forms.RibbonButton();
            this.rbHomeListTask = new System.Windows.Forms.RibbonButton();
            this.rpHomeSync = new System.Windows.Forms.RibbonPanel();
            this.rbHomeSync = new System.Windows.Forms.RibbonButton();
            this.rpHomeConfiguration = new System.Windows.Forms.RibbonPanel();
            this.rbHomeBasicConfiguration = new System.Windows.Forms.RibbonButton();
            this.rbHomeAdvancedConfiguration = new System.Windows.Forms.RibbonButton();
            this.rtSync = new System.Windows.Forms.RibbonTab();
            this.rpSync = new System.Windows.Forms.RibbonPanel();
            this.rbSync = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator4 = new System.Windows.Forms.RibbonSeparator();
            this.rbSyncLog = new System.Windows.Forms.RibbonButton();
            this.rtCalendar = new System.Windows.Forms.RibbonTab();
            this.rpCalendar = new System.Windows.Forms.RibbonPanel();
            this.rbNewCalendar = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator3 = new System.Windows.Forms.RibbonSeparator();
            this.rbListCalendar = new System.Windows.Forms.RibbonButton();
            this.rtContact = new System.Windows.Forms.RibbonTab();
            this.rpContact = new System.Windows.Forms.RibbonPanel();
            this.rbNewContact = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator2 = new System.Windows.Forms.RibbonSeparator();
            this.rbListContact = new System.Windows.Forms.RibbonButton();
            this.rtTask = new System.Windows.Forms.RibbonTab();
            this.rpTask = new System.Windows.Forms.RibbonPanel();
            this.rbNewTask = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator1 = new System.Windows.Forms.RibbonSeparator();
            this.rbListTask = new System.Windows.Forms.RibbonButton();
            this.rtConfiguration = new System.Windows.Forms.RibbonTab();
            this.rpConfiguration = new System.Windows.Forms.RibbonPanel();
            this.rbBasicConfiguration = new System.Windows.Forms.RibbonButton();
            this.ribbonButton3 = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator5 = new System.Windows.Forms.RibbonSeparator();
            this.rbAdvancedConfiguration = new System.Windows.Forms.RibbonButton();
            this.rtTools = new System.Windows.Forms.RibbonTab();
            this.rpTools = new System.Windows.Forms.RibbonPanel();
            this.rbSettings = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator8 = new System.Windows.Forms.RibbonSeparator();
            this.rbErrorLog = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator9 = new System.Windows.Forms.RibbonSeparator();
            this.rbBackup = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator10 = new System.Windows.Forms.RibbonSeparator();
            this.rbRestore = new System.Windows.Forms.RibbonButton();
            this.rtHelp = new System.Windows.Forms.RibbonTab();
            this.rpHelp = new System.Windows.Forms.RibbonPanel();
            this.rbSupport = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator6 = new System.Windows.Forms.RibbonSeparator();
            this.rbCheckUpdate = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator7 = new System.Windows.Forms.RibbonSeparator();
            this.rbAbout = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator11 = new System.Windows.Forms.RibbonSeparator();
            this.rbEnterLicense = new System.Windows.Forms.RibbonButton();
            this.ofdRestore = new System.Windows.Forms.OpenFileDialog();
            this.pnlHome = new System.Windows.Forms.Panel();
            this.gbxAdvancedConfiguration = new System.Windows.Forms.GroupBox();
            this.rtxtAdvancedConfiguration = new System.Windows.Forms.TextBox();
            this.btnAdvancedConfiguration = new System.Windows.Forms.Button();
            this.gbxBasicConfiguration = new System.Windows.Forms.GroupBox();
            this.rtxtBasicConfiguration = new System.Windows.Forms.TextBox();
            this.btnBasicConfiguration = new System.Windows.Forms.Button();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.pbxFornBg = new System.Windows.Forms.PictureBox();
            this.ss.SuspendLayout();
            this.cmTray.SuspendLayout();
            this.pnlHome.SuspendLayout();
            this.gbxAdvancedConfiguration.SuspendLayout();
            this.gbxBasicConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
            // 
            // ss
            // 
            this.ss.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssVersion,
            this.ssRev,
            this.ssCalendarsCountLabel,
            this.ssCalendarsCountValue,
            this.ssContactsCountLabel,
            this.ssContactsCountValue,
            this.ssTasksCountLabel,
            this.ssTasksCountValue,
            this.ssProductKey,
            this.ssSyncCountStatus,
            this.ssSyncStatusLabel,
            this.ssSyncStatus,
            this.ssExit});
            this.ss.Location = new System.Drawing.Point(0, 579);
            this.ss.Name = "ss";
            this.ss.Size = new System.Drawing.Size(878, 22);
            this.ss.TabIndex = 4;
            // 
            // ssVersion
            // 
            this.ssVersion.ForeColor = System.Drawing.Color.Blue;
            this.ssVersion.Name = "ssVersion";
            this.ssVersion.Size = new System.Drawing.Size(0, 17);
            // 
            // ssRev
            // 
            this.ssRev.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ssRev.Name = "ssRev";
            this.ssRev.Size = new System.Drawing.Size(0, 17);
            // 
            // ssCalendarsCountLabel
            // 
            this.ssCalendarsCountLabel.Name = "ssCalendarsCountLabel";
            this.ssCalendarsCountLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // ssCalendarsCountValue
            // 
            this.ssCalendarsCountValue.Name = "ssCalendarsCountValue";
            this.ssCalendarsCountValue.Size = new System.Drawing.Size(0, 17);
            // 
            // ssContactsCountLabel
            // 
            this.ssContactsCountLabel.Name = "ssContactsCountLabel";
            this.ssContactsCountLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // ssContactsCountValue
            // 
            this.ssContactsCountValue.Name = "ssContactsCountValue";
            this.ssContactsCountValue.Size = new System.Drawing.Size(0, 17);
            // 
            // ssTasksCountLabel
            // 
            this.ssTasksCountLabel.Name = "ssTasksCountLabel";
            this.ssTasksCountLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // ssTasksCountValue
            // 
            this.ssTasksCountValue.Name = "ssTasksCountValue";
            this.ssTasksCountValue.Size = new System.Drawing.Size(0, 17);
            // 
            // ssProductKey
            // 
            this.ssProductKey.Name = "ssProductKey";
            this.ssProductKey.Size = new System.Drawing.Size(0, 17);
            // 
            // ssSyncCountStatus
            // 
            this.ssSyncCountStatus.ForeColor = System.Drawing.Color.Olive;
            this.ssSyncCountStatus.Name = "ssSyncCountStatus";
            this.ssSyncCountStatus.Size = new System.Drawing.Size(813, 17);
            this.ssSyncCountStatus.Spring = true;
            this.ssSyncCountStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ssSyncStatusLabel
            // 
            this.ssSyncStatusLabel.Name = "ssSyncStatusLabel";
            this.ssSyncStatusLabel.Size = new System.Drawing.Size(0, 17);
            this.ssSyncStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ssSyncStatus
            // 
            this.ssSyncStatus.Name = "ssSyncStatus";
            this.ssSyncStatus.Size = new System.Drawing.Size(0, 17);
            this.ssSyncStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ssExit
            // 
            this.ssExit.ActiveLinkColor = System.Drawing.Color.Red;
            this.ssExit.AutoSize = false;
            this.ssExit.BackColor = System.Drawing.Color.DimGray;
            this.ssExit.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.ssExit.ForeColor = System.Drawing.Color.White;
            this.ssExit.Name = "ssExit";
            this.ssExit.Size = new System.Drawing.Size(50, 17);
            this.ssExit.Click += new System.EventHandler(this.ssExit_Click);
            this.ssExit.MouseEnter += new System.EventHandler(this.ssExit_MouseEnter);
            this.ssExit.MouseLeave += new System.EventHandler(this.ssExit_MouseLeave);
            // 
            // tmrLicense
            // 
            this.tmrLicense.Tick += new System.EventHandler(this.tmrLicense_Tick);
            // 
            // niTray
            // 
            this.niTray.Icon = ((System.Drawing.Icon)(resources.GetObject("niTray.Icon")));
            this.niTray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.niTray_MouseClick);
            this.niTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.niTray_MouseDoubleClick);
            // 
            // cmTray
            // 
            this.cmTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmEvtaRio,
            this.cmOpen,
            this.cmStartSync,
            this.cmExit});
            this.cmTray.Name = "cmTray";
            this.cmTray.Size = new System.Drawing.Size(125, 92);
            this.cmTray.MouseLeave += new System.EventHandler(this.cmTray_MouseLeave);
            // 
            // cmEvtaRio
            // 
            this.cmEvtaRio.Enabled = false;
            this.cmEvtaRio.Image = ((System.Drawing.Image)(resources.GetObject("cmEvtaRio.Image")));
            this.cmEvtaRio.Name = "cmEvtaRio";
            this.cmEvtaRio.Size = new System.Drawing.Size(124, 22);
            this.cmEvtaRio.Text = "OutlookDAV";
            // 
            // cmOpen
            // 
            this.cmOpen.Name = "cmOpen";
            this.cmOpen.Size = new System.Drawing.Size(124, 22);
            this.cmOpen.Text = "Open";
            this.cmOpen.Click += new System.EventHandler(this.cmOpen_Click);
            // 
            // cmStartSync
            // 
            this.cmStartSync.Name = "cmStartSync";
            this.cmStartSync.Size = new System.Drawing.Size(124, 22);
            this.cmStartSync.Text = "Start Sync";
            this.cmStartSync.Click += new System.EventHandler(this.cmStartSync_Click);
            // 
            // cmExit
            // 
            this.cmExit.Name = "cmExit";
            this.cmExit.Size = new System.Drawing.Size(124, 22);
            this.cmExit.Text = "Exit";
            this.cmExit.Click += new System.EventHandler(this.cmExit_Click);
            // 
            // ofdLicense
            // 
            this.ofdLicense.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdLicense_FileOk);
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Image")));
            this.ribbonButton1.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Text = "ribbonButton1";
            // 
            // rMain
            // 
            this.rMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rMain.Location = new System.Drawing.Point(0, 0);
            this.rMain.Minimized = false;
            this.rMain.Name = "rMain";
            // 
            // 
            // 
            this.rMain.OrbDropDown.BorderRoundness = 8;
            this.rMain.OrbDropDown.Location = new System.Drawing.Point(0, 0);
            this.rMain.OrbDropDown.Name = "";
            this.rMain.OrbDropDown.Size = new System.Drawing.Size(527, 72);
            this.rMain.OrbDropDown.TabIndex = 0;
            this.rMain.OrbImage = null;
            this.rMain.OrbStyle = System.Windows.Forms.RibbonOrbStyle.Office_2013;
            this.rMain.OrbVisible = false;
            // 
            // 
            // 
            this.rMain.QuickAcessToolbar.Items.Add(this.rbOutlookDAV);
            this.rMain.QuickAcessToolbar.Items.Add(this.rbTopHelp);
            this.rMain.RibbonTabFont = new System.Drawing.Font("Trebuchet MS", 9F);
            this.rMain.Size = new System.Drawing.Size(878, 136);
            this.rMain.TabIndex = 8;
            this.rMain.Tabs.Add(this.rtHome);
            this.rMain.Tabs.Add(this.rtSync);
            this.rMain.Tabs.Add(this.rtCalendar);
            this.rMain.Tabs.Add(this.rtContact);
            this.rMain.Tabs.Add(this.rtTask);
            this.rMain.Tabs.Add(this.rtConfiguration);
            this.rMain.Tabs.Add(this.rtTools);
            this.rMain.Tabs.Add(this.rtHelp);
            this.rMain.TabsMargin = new System.Windows.Forms.Padding(12, 26, 20, 0);
            this.rMain.ThemeColor = System.Windows.Forms.RibbonTheme.Blue;
            // 
            // rbOutlookDAV
            // 
            this.rbOutlookDAV.Image = ((System.Drawing.Image)(resources.GetObject("rbOutlookDAV.Image")));
            this.rbOutlookDAV.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.rbOutlookDAV.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.rbOutlookDAV.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbOutlookDAV.SmallImage")));
            this.rbOutlookDAV.Text = "";
            // 
            // rbTopHelp
            // 
            this.rbTopHelp.Image = ((System.Drawing.Image)(resources.GetObject("rbTopHelp.Image")));
            this.rbTopHelp.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.rbTopHelp.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbTopHelp.SmallImage")));
            this.rbTopHelp.Text = "";
            this.rbTopHelp.Click += new System.EventHandler(this.rbTopHelp_Click);
            // 
            // rtHome
            // 
            this.rtHome.Panels.Add(this.rpHomeCalendar);
            this.rtHome.Panels.Add(this.rpHomeContact);
            this.rtHome.Panels.Add(this.rpHomeTask);
            this.rtHome.Panels.Add(this.rpHomeSync);
            this.rtHome.Panels.Add(this.rpHomeConfiguration);
            this.rtHome.Text = "Home";
            // 
            // rpHomeCalendar
            // 
            this.rpHomeCalendar.ButtonMoreEnabled = false;
            this.rpHomeCalendar.ButtonMoreVisible = false;
            this.rpHomeCalendar.Items.Add(this.rbHomeNewCalendar);
            this.rpHomeCalendar.Items.Add(this.rbHomeListCalendar);
            this.rpHomeCalendar.Text = "Calendar";
            // 
            // rbHomeNewCalendar
            // 
            this.rbHomeNewCalendar.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeNewCalendar.Image")));
            this.rbHomeNewCalendar.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeNewCalendar.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeNewCalendar.SmallImage")));
            this.rbHomeNewCalendar.Text = "New";
            this.rbHomeNewCalendar.Click += new System.EventHandler(this.rbHomeNewCalendar_Click);
            // 
            // rbHomeListCalendar
            // 
            this.rbHomeListCalendar.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeListCalendar.Image")));
            this.rbHomeListCalendar.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeListCalendar.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeListCalendar.SmallImage")));
            this.rbHomeListCalendar.Text = "List";
            this.rbHomeListCalendar.Click += new System.EventHandler(this.rbHomeListCalendar_Click);
            // 
            // rpHomeContact
            // 
            this.rpHomeContact.ButtonMoreEnabled = false;
            this.rpHomeContact.ButtonMoreVisible = false;
            this.rpHomeContact.Items.Add(this.rbHomeNewContact);
            this.rpHomeContact.Items.Add(this.rbHomeListContact);
            this.rpHomeContact.Text = "Contact";
            // 
            // rbHomeNewContact
            // 
            this.rbHomeNewContact.DropDownItems.Add(this.ribbonButton6);
            this.rbHomeNewContact.DropDownItems.Add(this.ribbonButton7);
            this.rbHomeNewContact.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeNewContact.Image")));
            this.rbHomeNewContact.MinimumSize = new System.Drawing.Size(60, 30);
            this.rbHomeNewContact.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeNewContact.SmallImage")));
            this.rbHomeNewContact.Text = "New";
            this.rbHomeNewContact.Click += new System.EventHandler(this.rbHomeNewContact_Click);
            // 
            // ribbonButton6
            // 
            this.ribbonButton6.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.Image")));
            this.ribbonButton6.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.SmallImage")));
            this.ribbonButton6.Text = "ribbonButton6";
            // 
            // ribbonButton7
            // 
            this.ribbonButton7.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton7.Image")));
            this.ribbonButton7.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton7.SmallImage")));
            this.ribbonButton7.Text = "ribbonButton7";
            // 
            // rbHomeListContact
            // 
            this.rbHomeListContact.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeListContact.Image")));
            this.rbHomeListContact.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeListContact.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeListContact.SmallImage")));
            this.rbHomeListContact.Text = "List";
            this.rbHomeListContact.Click += new System.EventHandler(this.rbHomeListContact_Click);
            // 
            // rpHomeTask
            // 
            this.rpHomeTask.ButtonMoreEnabled = false;
            this.rpHomeTask.ButtonMoreVisible = false;
            this.rpHomeTask.Items.Add(this.rbHomeNewTask);
            this.rpHomeTask.Items.Add(this.rbHomeListTask);
            this.rpHomeTask.Text = "Task";
            // 
            // rbHomeNewTask
            // 
            this.rbHomeNewTask.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeNewTask.Image")));
            this.rbHomeNewTask.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeNewTask.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeNewTask.SmallImage")));
            this.rbHomeNewTask.Text = "New";
            this.rbHomeNewTask.Click += new System.EventHandler(this.rbHomeNewTask_Click);
            // 
            // rbHomeListTask
            // 
            this.rbHomeListTask.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeListTask.Image")));
            this.rbHomeListTask.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeListTask.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeListTask.SmallImage")));
            this.rbHomeListTask.Text = "List";
            this.rbHomeListTask.Click += new System.EventHandler(this.rbHomeListTask_Click);
            // 
            // rpHomeSync
            // 
            this.rpHomeSync.ButtonMoreEnabled = false;
            this.rpHomeSync.ButtonMoreVisible = false;
            this.rpHomeSync.Items.Add(this.rbHomeSync);
            this.rpHomeSync.Text = "";
            // 
            // rbHomeSync
            // 
            this.rbHomeSync.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeSync.Image")));
            this.rbHomeSync.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeSync.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeSync.SmallImage")));
            this.rbHomeSync.Text = "Sync";
            this.rbHomeSync.Click += new System.EventHandler(this.rbHomeSync_Click);
            // 
            // rpHomeConfiguration
            // 
            this.rpHomeConfiguration.ButtonMoreEnabled = false;
            this.rpHomeConfiguration.ButtonMoreVisible = false;
            this.rpHomeConfiguration.Items.Add(this.rbHomeBasicConfiguration);
            this.rpHomeConfiguration.Items.Add(this.rbHomeAdvancedConfiguration);
            this.rpHomeConfiguration.Text = "Configuration";
            // 
            // rbHomeBasicConfiguration
            // 
            this.rbHomeBasicConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeBasicConfiguration.Image")));
            this.rbHomeBasicConfiguration.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeBasicConfiguration.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeBasicConfiguration.SmallImage")));
            this.rbHomeBasicConfiguration.Text = "Basic";
            this.rbHomeBasicConfiguration.TextAlignment = System.Windows.Forms.RibbonItem.RibbonItemTextAlignment.Center;
            this.rbHomeBasicConfiguration.Click += new System.EventHandler(this.rbHomeBasicConfiguration_Click);
            // 
            // rbHomeAdvancedConfiguration
            // 
            this.rbHomeAdvancedConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("rbHomeAdvancedConfiguration.Image")));
            this.rbHomeAdvancedConfiguration.MinimumSize = new System.Drawing.Size(70, 30);
            this.rbHomeAdvancedConfiguration.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbHomeAdvancedConfiguration.SmallImage")));
            this.rbHomeAdvancedConfiguration.Text = "Advanced";
            this.rbHomeAdvancedConfiguration.Click += new System.EventHandler(this.rbHomeAdvancedConfiguration_Click);
            // 
            // rtSync
            // 
            this.rtSync.Panels.Add(this.rpSync);
            this.rtSync.Text = "Sync";
            // 
            // rpSync
            // 
            this.rpSync.ButtonMoreEnabled = false;
            this.rpSync.ButtonMoreVisible = false;
            this.rpSync.Items.Add(this.rbSync);
            this.rpSync.Items.Add(this.ribbonSeparator4);
            this.rpSync.Items.Add(this.rbSyncLog);
            this.rpSync.Text = "Sync";
            // 
            // rbSync
            // 
            this.rbSync.Image = ((System.Drawing.Image)(resources.GetObject("rbSync.Image")));
            this.rbSync.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbSync.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSync.SmallImage")));
            this.rbSync.Text = "Sync";
            this.rbSync.Click += new System.EventHandler(this.rbSync_Click);
            // 
            // rbSyncLog
            // 
            this.rbSyncLog.Image = ((System.Drawing.Image)(resources.GetObject("rbSyncLog.Image")));
            this.rbSyncLog.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbSyncLog.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSyncLog.SmallImage")));
            this.rbSyncLog.Text = "Sync Log";
            this.rbSyncLog.Click += new System.EventHandler(this.rbSyncLog_Click);
            // 
            // rtCalendar
            // 
            this.rtCalendar.Panels.Add(this.rpCalendar);
            this.rtCalendar.Text = "Calendar";
            // 
            // rpCalendar
            // 
            this.rpCalendar.ButtonMoreEnabled = false;
            this.rpCalendar.ButtonMoreVisible = false;
            this.rpCalendar.Items.Add(this.rbNewCalendar);
            this.rpCalendar.Items.Add(this.ribbonSeparator3);
            this.rpCalendar.Items.Add(this.rbListCalendar);
            this.rpCalendar.Text = "Calendar";
            // 
            // rbNewCalendar
            // 
            this.rbNewCalendar.Image = ((System.Drawing.Image)(resources.GetObject("rbNewCalendar.Image")));
            this.rbNewCalendar.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbNewCalendar.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbNewCalendar.SmallImage")));
            this.rbNewCalendar.Text = "New";
            this.rbNewCalendar.Click += new System.EventHandler(this.rbNewCalendar_Click_1);
            // 
            // rbListCalendar
            // 
            this.rbListCalendar.Image = ((System.Drawing.Image)(resources.GetObject("rbListCalendar.Image")));
            this.rbListCalendar.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbListCalendar.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbListCalendar.SmallImage")));
            this.rbListCalendar.Text = "List";
            this.rbListCalendar.Click += new System.EventHandler(this.rbListCalendar_Click);
            // 
            // rtContact
            // 
            this.rtContact.Panels.Add(this.rpContact);
            this.rtContact.Text = "Contact";
            // 
            // rpContact
            // 
            this.rpContact.ButtonMoreEnabled = false;
            this.rpContact.ButtonMoreVisible = false;
            this.rpContact.Items.Add(this.rbNewContact);
            this.rpContact.Items.Add(this.ribbonSeparator2);
            this.rpContact.Items.Add(this.rbListContact);
            this.rpContact.Text = "Contact";
            // 
            // rbNewContact
            // 
            this.rbNewContact.Image = ((System.Drawing.Image)(resources.GetObject("rbNewContact.Image")));
            this.rbNewContact.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbNewContact.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbNewContact.SmallImage")));
            this.rbNewContact.Text = "New";
            this.rbNewContact.Click += new System.EventHandler(this.rbNewContact_Click);
            // 
            // rbListContact
            // 
            this.rbListContact.Image = ((System.Drawing.Image)(resources.GetObject("rbListContact.Image")));
            this.rbListContact.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbListContact.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbListContact.SmallImage")));
            this.rbListContact.Text = "List";
            this.rbListContact.Click += new System.EventHandler(this.rbListContact_Click);
            // 
            // rtTask
            // 
            this.rtTask.Panels.Add(this.rpTask);
            this.rtTask.Text = "Task";
            // 
            // rpTask
            // 
            this.rpTask.ButtonMoreEnabled = false;
            this.rpTask.ButtonMoreVisible = false;
            this.rpTask.Items.Add(this.rbNewTask);
            this.rpTask.Items.Add(this.ribbonSeparator1);
            this.rpTask.Items.Add(this.rbListTask);
            this.rpTask.Text = "Task";
            // 
            // rbNewTask
            // 
            this.rbNewTask.Image = ((System.Drawing.Image)(resources.GetObject("rbNewTask.Image")));
            this.rbNewTask.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbNewTask.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbNewTask.SmallImage")));
            this.rbNewTask.Text = "New";
            this.rbNewTask.Click += new System.EventHandler(this.rbNewTask_Click);
            // 
            // rbListTask
            // 
            this.rbListTask.Image = ((System.Drawing.Image)(resources.GetObject("rbListTask.Image")));
            this.rbListTask.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbListTask.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbListTask.SmallImage")));
            this.rbListTask.Text = "List";
            this.rbListTask.Click += new System.EventHandler(this.rbListTask_Click);
            // 
            // rtConfiguration
            // 
            this.rtConfiguration.Panels.Add(this.rpConfiguration);
            this.rtConfiguration.Text = "Configuration";
            // 
            // rpConfiguration
            // 
            this.rpConfiguration.ButtonMoreEnabled = false;
            this.rpConfiguration.ButtonMoreVisible = false;
            this.rpConfiguration.Items.Add(this.rbBasicConfiguration);
            this.rpConfiguration.Items.Add(this.ribbonSeparator5);
            this.rpConfiguration.Items.Add(this.rbAdvancedConfiguration);
            this.rpConfiguration.Text = "Configuration";
            // 
            // rbBasicConfiguration
            // 
            this.rbBasicConfiguration.DropDownItems.Add(this.ribbonButton3);
            this.rbBasicConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("rbBasicConfiguration.Image")));
            this.rbBasicConfiguration.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbBasicConfiguration.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBasicConfiguration.SmallImage")));
            this.rbBasicConfiguration.Text = "Basic";
            this.rbBasicConfiguration.Click += new System.EventHandler(this.rbBasicConfiguration_Click);
            // 
            // ribbonButton3
            // 
            this.ribbonButton3.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.Image")));
            this.ribbonButton3.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.SmallImage")));
            this.ribbonButton3.Text = "ribbonButton3";
            // 
            // rbAdvancedConfiguration
            // 
            this.rbAdvancedConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("rbAdvancedConfiguration.Image")));
            this.rbAdvancedConfiguration.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbAdvancedConfiguration.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAdvancedConfiguration.SmallImage")));
            this.rbAdvancedConfiguration.Text = "Advanced";
            this.rbAdvancedConfiguration.Click += new System.EventHandler(this.rbAdvancedConfiguration_Click);
            // 
            // rtTools
            // 
            this.rtTools.Panels.Add(this.rpTools);
            this.rtTools.Text = "Tools";
            // 
            // rpTools
            // 
            this.rpTools.ButtonMoreEnabled = false;
            this.rpTools.ButtonMoreVisible = false;
            this.rpTools.Items.Add(this.rbSettings);
            this.rpTools.Items.Add(this.ribbonSeparator8);
            this.rpTools.Items.Add(this.rbErrorLog);
            this.rpTools.Items.Add(this.ribbonSeparator9);
            this.rpTools.Items.Add(this.rbBackup);
            this.rpTools.Items.Add(this.ribbonSeparator10);
            this.rpTools.Items.Add(this.rbRestore);
            this.rpTools.Text = "Tools";
            // 
            // rbSettings
            // 
            this.rbSettings.Image = ((System.Drawing.Image)(resources.GetObject("rbSettings.Image")));
            this.rbSettings.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbSettings.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSettings.SmallImage")));
            this.rbSettings.Text = "Settings";
            this.rbSettings.Click += new System.EventHandler(this.rbSettings_Click);
            // 
            // rbErrorLog
            // 
            this.rbErrorLog.Image = ((System.Drawing.Image)(resources.GetObject("rbErrorLog.Image")));
            this.rbErrorLog.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbErrorLog.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbErrorLog.SmallImage")));
            this.rbErrorLog.Text = "Error Log";
            this.rbErrorLog.Click += new System.EventHandler(this.rbErrorLog_Click);
            // 
            // rbBackup
            // 
            this.rbBackup.Image = ((System.Drawing.Image)(resources.GetObject("rbBackup.Image")));
            this.rbBackup.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbBackup.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBackup.SmallImage")));
            this.rbBackup.Text = "Backup";
            this.rbBackup.Click += new System.EventHandler(this.rbBackup_Click);
            // 
            // rbRestore
            // 
            this.rbRestore.Image = ((System.Drawing.Image)(resources.GetObject("rbRestore.Image")));
            this.rbRestore.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbRestore.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbRestore.SmallImage")));
            this.rbRestore.Text = "Restore";
            this.rbRestore.Click += new System.EventHandler(this.rbRestore_Click);
            // 
            // rtHelp
            // 
            this.rtHelp.Panels.Add(this.rpHelp);
            this.rtHelp.Text = "Help";
            // 
            // rpHelp
            // 
            this.rpHelp.ButtonMoreEnabled = false;
            this.rpHelp.ButtonMoreVisible = false;
            this.rpHelp.Items.Add(this.rbSupport);
            this.rpHelp.Items.Add(this.ribbonSeparator6);
            this.rpHelp.Items.Add(this.rbCheckUpdate);
            this.rpHelp.Items.Add(this.ribbonSeparator7);
            this.rpHelp.Items.Add(this.rbAbout);
            this.rpHelp.Items.Add(this.ribbonSeparator11);
            this.rpHelp.Items.Add(this.rbEnterLicense);
            this.rpHelp.Text = "Help";
            // 
            // rbSupport
            // 
            this.rbSupport.Image = ((System.Drawing.Image)(resources.GetObject("rbSupport.Image")));
            this.rbSupport.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbSupport.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSupport.SmallImage")));
            this.rbSupport.Text = "Support";
            this.rbSupport.Value = "Support";
            this.rbSupport.Click += new System.EventHandler(this.rbSupport_Click);
            // 
            // rbCheckUpdate
            // 
            this.rbCheckUpdate.Image = ((System.Drawing.Image)(resources.GetObject("rbCheckUpdate.Image")));
            this.rbCheckUpdate.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbCheckUpdate.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbCheckUpdate.SmallImage")));
            this.rbCheckUpdate.Text = "Check Update";
            this.rbCheckUpdate.Click += new System.EventHandler(this.rbCheckUpdate_Click);
            // 
            // rbAbout
            // 
            this.rbAbout.Image = ((System.Drawing.Image)(resources.GetObject("rbAbout.Image")));
            this.rbAbout.MinimumSize = new System.Drawing.Size(80, 30);
            this.rbAbout.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAbout.SmallImage")));
            this.rbAbout.Text = "About";
            this.rbAbout.Click += new System.EventHandler(this.rbAbout_Click);
            // 
            // rbEnterLicense
            // 
            this.rbEnterLicense.Image = ((System.Drawing.Image)(resources.GetObject("rbEnterLicense.Image")));
            this.rbEnterLicense.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEnterLicense.SmallImage")));
            this.rbEnterLicense.Text = "Enter License";
            this.rbEnterLicense.Click += new System.EventHandler(this.rbEnterLicense_Click);
            // 
            // ofdRestore
            // 
            this.ofdRestore.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdRestore_FileOk);
            // 
            // pnlHome
            // 
            this.pnlHome.BackColor = System.Drawing.Color.White;
            this.pnlHome.Controls.Add(this.gbxAdvancedConfiguration);
            this.pnlHome.Controls.Add(this.gbxBasicConfiguration);
            this.pnlHome.Controls.Add(this.lblPath1);
            this.pnlHome.Controls.Add(this.pbxFornBg);
            this.pnlHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHome.Location = new System.Drawing.Point(0, 136);
            this.pnlHome.Name = "pnlHome";
            this.pnlHome.Size = new System.Drawing.Size(878, 443);
            this.pnlHome.TabIndex = 10;
            // 
            // gbxAdvancedConfiguration
            // 
            this.gbxAdvancedConfiguration.Controls.Add(this.rtxtAdvancedConfiguration);
            this.gbxAdvancedConfiguration.Controls.Add(this.btnAdvancedConfiguration);
            this.gbxAdvancedConfiguration.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gbxAdvancedConfiguration.ForeColor = System.Drawing.Color.DarkGray;
            this.gbxAdvancedConfiguration.Location = new System.Drawing.Point(477, 103);
            this.gbxAdvancedConfiguration.Name = "gbxAdvancedConfiguration";
            this.gbxAdvancedConfiguration.Size = new System.Drawing.Size(304, 194);
            this.gbxAdvancedConfiguration.TabIndex = 88;
            this.gbxAdvancedConfiguration.TabStop = false;
            this.gbxAdvancedConfiguration.Text = "Advanced Configuration";
            // 
            // rtxtAdvancedConfiguration
            // 
            this.rtxtAdvancedConfiguration.BackColor = System.Drawing.Color.White;
            this.rtxtAdvancedConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtAdvancedConfiguration.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.rtxtAdvancedConfiguration.ForeColor = System.Drawing.Color.DarkCyan;
            this.rtxtAdvancedConfiguration.Location = new System.Drawing.Point(22, 40);
            this.rtxtAdvancedConfiguration.Multiline = true;
            this.rtxtAdvancedConfiguration.Name = "rtxtAdvancedConfiguration";
            this.rtxtAdvancedConfiguration.ReadOnly = true;
            this.rtxtAdvancedConfiguration.ShortcutsEnabled = false;
            this.rtxtAdvancedConfiguration.Size = new System.Drawing.Size(231, 88);
            this.rtxtAdvancedConfiguration.TabIndex = 90;
            this.rtxtAdvancedConfiguration.TabStop = false;
            this.rtxtAdvancedConfiguration.Text = "Set up each calendar, task and contact folder in detail.";
            // 
            // btnAdvancedConfiguration
            // 
            this.btnAdvancedConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdvancedConfiguration.FlatAppearance.BorderSize = 0;
            this.btnAdvancedConfiguration.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnAdvancedConfiguration.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnAdvancedConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvancedConfiguration.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnAdvancedConfiguration.ForeColor = System.Drawing.Color.White;
            this.btnAdvancedConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btnAdvancedConfiguration.Image")));
            this.btnAdvancedConfiguration.Location = new System.Drawing.Point(131, 137);
            this.btnAdvancedConfiguration.Name = "btnAdvancedConfiguration";
            this.btnAdvancedConfiguration.Size = new System.Drawing.Size(156, 44);
            this.btnAdvancedConfiguration.TabIndex = 0;
            this.btnAdvancedConfiguration.Text = "Start";
            this.btnAdvancedConfiguration.UseVisualStyleBackColor = true;
            this.btnAdvancedConfiguration.Click += new System.EventHandler(this.btnAdvancedConfiguration_Click);
            // 
            // gbxBasicConfiguration
            // 
            this.gbxBasicConfiguration.Controls.Add(this.rtxtBasicConfiguration);
            this.gbxBasicConfiguration.Controls.Add(this.btnBasicConfiguration);
            this.gbxBasicConfiguration.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gbxBasicConfiguration.ForeColor = System.Drawing.Color.DarkGray;
            this.gbxBasicConfiguration.Location = new System.Drawing.Point(103, 103);
            this.gbxBasicConfiguration.Name = "gbxBasicConfiguration";
            this.gbxBasicConfiguration.Size = new System.Drawing.Size(304, 194);
            this.gbxBasicConfiguration.TabIndex = 87;
            this.gbxBasicConfiguration.TabStop = false;
            this.gbxBasicConfiguration.Text = "Basic Configuration";
            // 
            // rtxtBasicConfiguration
            // 
            this.rtxtBasicConfiguration.BackColor = System.Drawing.Color.White;
            this.rtxtBasicConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtBasicConfiguration.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.rtxtBasicConfiguration.ForeColor = System.Drawing.Color.DarkCyan;
            this.rtxtBasicConfiguration.Location = new System.Drawing.Point(21, 40);
            this.rtxtBasicConfiguration.Multiline = true;
            this.rtxtBasicConfiguration.Name = "rtxtBasicConfiguration";
            this.rtxtBasicConfiguration.ReadOnly = true;
            this.rtxtBasicConfiguration.ShortcutsEnabled = false;
            this.rtxtBasicConfiguration.Size = new System.Drawing.Size(231, 88);
            this.rtxtBasicConfiguration.TabIndex = 89;
            this.rtxtBasicConfiguration.TabStop = false;
            this.rtxtBasicConfiguration.Text = "Connect to your server with a few settings.";
            // 
            // btnBasicConfiguration
            // 
            this.btnBasicConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBasicConfiguration.FlatAppearance.BorderSize = 0;
            this.btnBasicConfiguration.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnBasicConfiguration.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnBasicConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBasicConfiguration.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnBasicConfiguration.ForeColor = System.Drawing.Color.White;
            this.btnBasicConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btnBasicConfiguration.Image")));
            this.btnBasicConfiguration.Location = new System.Drawing.Point(131, 137);
            this.btnBasicConfiguration.Name = "btnBasicConfiguration";
            this.btnBasicConfiguration.Size = new System.Drawing.Size(156, 44);
            this.btnBasicConfiguration.TabIndex = 0;
            this.btnBasicConfiguration.Text = "Start";
            this.btnBasicConfiguration.UseVisualStyleBackColor = true;
            this.btnBasicConfiguration.Click += new System.EventHandler(this.btnBasicConfiguration_Click);
            // 
            // lblPath1
            // 
            this.lblPath1.AutoSize = true;
            this.lblPath1.BackColor = System.Drawing.Color.Transparent;
            this.lblPath1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPath1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath1.ForeColor = System.Drawing.Color.LightGray;
            this.lblPath1.Location = new System.Drawing.Point(82, 29);
            this.lblPath1.Name = "lblPath1";
            this.lblPath1.Size = new System.Drawing.Size(61, 22);
            this.lblPath1.TabIndex = 83;
            this.lblPath1.Text = "Home";
            // 
            // pbxFornBg
            // 
            this.pbxFornBg.Image = ((System.Drawing.Image)(resources.GetObject("pbxFornBg.Image")));
            this.pbxFornBg.Location = new System.Drawing.Point(52, 50);
            this.pbxFornBg.Name = "pbxFornBg";
            this.pbxFornBg.Size = new System.Drawing.Size(628, 393);
            this.pbxFornBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxFornBg.TabIndex = 86;
            this.pbxFornBg.TabStop = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(878, 601);
            this.Controls.Add(this.pnlHome);
            this.Controls.Add(this.rMain);
            this.Controls.Add(this.ss);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(884, 626);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.LocationChanged += new System.EventHandler(this.frmMain_LocationChanged);
            this.ss.ResumeLayout(false);
            this.ss.PerformLayout();
            this.cmTray.ResumeLayout(false);
            this.pnlHome.ResumeLayout(false);
            this.pnlHome.PerformLayout();
            this.gbxAdvancedConfiguration.ResumeLayout(false);
            this.gbxAdvancedConfiguration.PerformLayout();
            this.gbxBasicConfiguration.ResumeLayout(false);
            this.gbxBasicConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip ss;
        private System.Windows.Forms.ToolStripStatusLabel ssVersion;
        private System.Windows.Forms.ToolStripStatusLabel ssRev;
        public System.Windows.Forms.ToolStripStatusLabel ssCalendarsCountLabel;
        public System.Windows.Forms.ToolStripStatusLabel ssContactsCountLabel;
        private System.Windows.Forms.ToolStripStatusLabel ssCalendarsCountValue;
        private System.Windows.Forms.ToolStripStatusLabel ssContactsCountValue;
        public System.Windows.Forms.ToolStripStatusLabel ssSyncStatus;
        public System.Windows.Forms.ToolStripStatusLabel ssProductKey;
        private System.Windows.Forms.Timer tmrLicense;
        public System.Windows.Forms.ToolStripStatusLabel ssExit;
        private System.Windows.Forms.ContextMenuStrip cmTray;
        public System.Windows.Forms.NotifyIcon niTray;
        public System.Windows.Forms.ToolStripMenuItem cmEvtaRio;
        public System.Windows.Forms.ToolStripMenuItem cmOpen;
        public System.Windows.Forms.ToolStripMenuItem cmStartSync;
        public System.Windows.Forms.ToolStripMenuItem cmExit;
        public System.Windows.Forms.ToolStripStatusLabel ssSyncStatusLabel;
        private System.Windows.Forms.OpenFileDialog ofdLicense;
        public System.Windows.Forms.ToolStripStatusLabel ssSyncCountStatus;
        private System.Windows.Forms.RibbonButton ribbonButton1;
        private System.Windows.Forms.RibbonButton rbOutlookDAV;
        private System.Windows.Forms.RibbonButton ribbonButton6;
        private System.Windows.Forms.RibbonButton ribbonButton7;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator4;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator3;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator2;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator1;
        public System.Windows.Forms.RibbonButton rbHomeNewCalendar;
        public System.Windows.Forms.Ribbon rMain;
        public System.Windows.Forms.RibbonPanel rpHomeCalendar;
        public System.Windows.Forms.RibbonPanel rpHomeContact;
        public System.Windows.Forms.RibbonPanel rpHomeTask;
        public System.Windows.Forms.RibbonPanel rpHomeSync;
        public System.Windows.Forms.RibbonPanel rpHomeConfiguration;
        public System.Windows.Forms.RibbonTab rtHome;
        private System.Windows.Forms.RibbonButton rbTopHelp;
        private System.Windows.Forms.RibbonButton ribbonButton3;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator5;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator8;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator6;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator7;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator9;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator10;
        private System.Windows.Forms.RibbonSeparator ribbonSeparator11;
        public System.Windows.Forms.RibbonButton rbEnterLicense;
        public System.Windows.Forms.RibbonButton rbHomeSync;
        public System.Windows.Forms.RibbonButton rbSync;
        public System.Windows.Forms.RibbonButton rbHomeListCalendar;
        public System.Windows.Forms.RibbonButton rbHomeNewContact;
        public System.Windows.Forms.RibbonButton rbHomeListContact;
        public System.Windows.Forms.RibbonButton rbHomeNewTask;
        public System.Windows.Forms.RibbonButton rbHomeListTask;
        public System.Windows.Forms.RibbonButton rbSyncLog;
        public System.Windows.Forms.RibbonButton rbNewCalendar;
        public System.Windows.Forms.RibbonButton rbListCalendar;
        public System.Windows.Forms.RibbonButton rbNewContact;
        public System.Windows.Forms.RibbonButton rbListContact;
        public System.Windows.Forms.RibbonButton rbNewTask;
        public System.Windows.Forms.RibbonButton rbListTask;
        public System.Windows.Forms.RibbonButton rbHomeBasicConfiguration;
        public System.Windows.Forms.RibbonButton rbHomeAdvancedConfiguration;
        public System.Windows.Forms.RibbonButton rbBasicConfiguration;
        public System.Windows.Forms.RibbonButton rbAdvancedConfiguration;
        public System.Windows.Forms.RibbonButton rbSettings;
        public System.Windows.Forms.RibbonButton rbErrorLog;
        public System.Windows.Forms.RibbonButton rbSupport;
        public System.Windows.Forms.RibbonButton rbCheckUpdate;
        public System.Windows.Forms.RibbonButton rbAbout;
        public System.Windows.Forms.RibbonButton rbBackup;
        public System.Windows.Forms.RibbonButton rbRestore;
        public System.Windows.Forms.RibbonTab rtSync;
        public System.Windows.Forms.RibbonTab rtCalendar;
        public System.Windows.Forms.RibbonTab rtContact;
        public System.Windows.Forms.RibbonTab rtTask;
        public System.Windows.Forms.RibbonTab rtConfiguration;
        public System.Windows.Forms.RibbonTab rtTools;
        public System.Windows.Forms.RibbonTab rtHelp;
        public System.Windows.Forms.RibbonPanel rpSync;
        public System.Windows.Forms.RibbonPanel rpCalendar;
        public System.Windows.Forms.RibbonPanel rpContact;
        public System.Windows.Forms.RibbonPanel rpTask;
        public System.Windows.Forms.RibbonPanel rpConfiguration;
        public System.Windows.Forms.RibbonPanel rpTools;
        public System.Windows.Forms.RibbonPanel rpHelp;
        private System.Windows.Forms.OpenFileDialog ofdRestore;
        private System.Windows.Forms.ToolStripStatusLabel ssTasksCountValue;
        public System.Windows.Forms.ToolStripStatusLabel ssTasksCountLabel;
        private System.Windows.Forms.PictureBox pbxFornBg;
        public System.Windows.Forms.Panel pnlHome;
        public System.Windows.Forms.Label lblPath1;
        public System.Windows.Forms.GroupBox gbxAdvancedConfiguration;
        public System.Windows.Forms.Button btnAdvancedConfiguration;
        public System.Windows.Forms.GroupBox gbxBasicConfiguration;
        public System.Windows.Forms.Button btnBasicConfiguration;
        public System.Windows.Forms.TextBox rtxtAdvancedConfiguration;
        public System.Windows.Forms.TextBox rtxtBasicConfiguration;
    }
}
