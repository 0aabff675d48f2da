/*
 * Lists the calendar or contact entries held in one remote WebDAV folder and lets the user delete
 * or export them. On load, the grid is hidden and a background thread runs LoadApp. LoadApp reads
 * the folder's login, password and URL from the database, keeps a WebDAV resource for later
 * deletes, and sends a REPORT query. It then fills the grid on the UI thread, one row per returned
 * entry. The dgItemsRow field is set by selection and right-click, and every menu and key action
 * works on that row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using nordaren;
using System.Net;
using Independentsoft.Webdav;
using System.Net.Security;
using System.IO;
using System.Threading;

namespace nordaren
{
    /// <summary>
    /// Full-screen child form with a breadcrumb (Accueil / folder kind), a loading picture that
    /// covers the grid while entries load, and a context menu for the selected entry.
    /// </summary>
    public class frmServerItems : Form
    {

        /// <summary>
        /// Created by LoadApp with the folder's credentials and used by all three delete actions;
        /// it is null until LoadApp reaches that point, so an early delete throws and is reported
        /// by the handler's catch.
        /// </summary>
        Independentsoft.Webdav.Resource resource;
        /// <summary>
        /// The row that delete and export act on; it keeps its last value when the selection is
        /// cleared.
        /// </summary>
        private DataGridViewRow dgItemsRow;

        public frmServerItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception raised while disposing components or the base form is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (this.components != null) this.components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }

        /// <summary>
        /// Designer layout. cmRight is not attached to the grid as its ContextMenuStrip;
        /// dgItems_CellMouseClick shows it by hand. pbLoading is added to Controls first, so it
        /// sits on top of the grid and hides it while loading.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nordaren.frmServerItems));
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.cmRight = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdDeleteItemAndLog = new System.Windows.Forms.ToolStripMenuItem();
            this.cmExportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.svgExport = new System.Windows.Forms.SaveFileDialog();
            this.lblPathDel1 = new System.Windows.Forms.Label();
            this.lblPath3 = new System.Windows.Forms.Label();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.lblPath2 = new System.Windows.Forms.Label();
            this.lblPathDel2 = new System.Windows.Forms.Label();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.pbxFornBg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.cmRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
            // 
            // dgItems
            // 
            this.dgItems.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgItems.GridColor = System.Drawing.Color.LightGray;
            this.dgItems.Location = new System.Drawing.Point(103, 89);
            this.dgItems.Name = "dgItems";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgItems.Size = new System.Drawing.Size(643, 273);
            this.dgItems.TabIndex = 0;
            this.dgItems.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgItems_CellMouseClick);
            this.dgItems.SelectionChanged += new System.EventHandler(this.dgItems_SelectionChanged);
            this.dgItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgItems_KeyDown);
            // 
            // cmRight
            // 
            this.cmRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmDeleteItem,
            this.cmdDeleteItemAndLog,
            this.cmExportItem});
            this.cmRight.Name = "cmRight";
            this.cmRight.Size = new System.Drawing.Size(166, 70);
            // 
            // cmDeleteItem
            // 
            this.cmDeleteItem.Name = "cmDeleteItem";
            this.cmDeleteItem.Size = new System.Drawing.Size(165, 22);
            this.cmDeleteItem.Text = "Supprimer l\'élément";
            this.cmDeleteItem.Click += new System.EventHandler(this.cmDeleteItem_Click);
            // 
            // cmdDeleteItemAndLog
            // 
            this.cmdDeleteItemAndLog.Name = "cmdDeleteItemAndLog";
            this.cmdDeleteItemAndLog.Size = new System.Drawing.Size(165, 22);
            this.cmdDeleteItemAndLog.Text = "Supprimer et voir les logs";
            this.cmdDeleteItemAndLog.Click += new System.EventHandler(this.cmdDeleteItemAndLog_Click);
            // 
            // cmExportItem
            // 
            this.cmExportItem.Name = "cmExportItem";
            this.cmExportItem.Size = new System.Drawing.Size(165, 22);
            this.cmExportItem.Text = "Exporter la source";
            this.cmExportItem.Click += new System.EventHandler(this.cmExportItem_Click);
            // 
            // svgExport
            // 
            this.svgExport.FileOk += new System.ComponentModel.CancelEventHandler(this.svgExport_FileOk);
            // 
            // lblPathDel1
            // 
            this.lblPathDel1.AutoSize = true;
            this.lblPathDel1.BackColor = System.Drawing.Color.Transparent;
            this.lblPathDel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel1.ForeColor = System.Drawing.Color.LightGray;
            this.lblPathDel1.Location = new System.Drawing.Point(142, 27);
            this.lblPathDel1.Name = "lblPathDel1";
            this.lblPathDel1.Size = new System.Drawing.Size(15, 22);
            this.lblPathDel1.TabIndex = 49;
            this.lblPathDel1.Text = "/";
            // 
            // lblPath3
            // 
            this.lblPath3.AutoSize = true;
            this.lblPath3.BackColor = System.Drawing.Color.Transparent;
            this.lblPath3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath3.ForeColor = System.Drawing.Color.LightGray;
            this.lblPath3.Location = new System.Drawing.Point(273, 27);
            this.lblPath3.Name = "lblPath3";
            this.lblPath3.Size = new System.Drawing.Size(102, 22);
            this.lblPath3.TabIndex = 48;
            this.lblPath3.Text = "Marque-Pages";
            // 
            // lblPath1
            // 
            this.lblPath1.AutoSize = true;
            this.lblPath1.BackColor = System.Drawing.Color.Transparent;
            this.lblPath1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath1.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblPath1.Location = new System.Drawing.Point(80, 27);
            this.lblPath1.Name = "lblPath1";
            this.lblPath1.Size = new System.Drawing.Size(61, 22);
            this.lblPath1.TabIndex = 47;
            this.lblPath1.Text = "Accueil";
            this.lblPath1.Click += new System.EventHandler(this.lblPath1_Click);
            // 
            // lblPath2
            // 
            this.lblPath2.AutoSize = true;
            this.lblPath2.BackColor = System.Drawing.Color.Transparent;
            this.lblPath2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPath2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath2.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblPath2.Location = new System.Drawing.Point(157, 27);
            this.lblPath2.Name = "lblPath2";
            this.lblPath2.Size = new System.Drawing.Size(96, 22);
            this.lblPath2.TabIndex = 50;
            this.lblPath2.Text = "Dossiers";
            this.lblPath2.Click += new System.EventHandler(this.lblPath2_Click);
            // 
            // lblPathDel2
            // 
            this.lblPathDel2.AutoSize = true;
            this.lblPathDel2.BackColor = System.Drawing.Color.Transparent;
            this.lblPathDel2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel2.ForeColor = System.Drawing.Color.LightGray;
            this.lblPathDel2.Location = new System.Drawing.Point(255, 27);
            this.lblPathDel2.Name = "lblPathDel2";
            this.lblPathDel2.Size = new System.Drawing.Size(15, 22);
            this.lblPathDel2.TabIndex = 51;
            this.lblPathDel2.Text = "/";
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLoading.BackColor = System.Drawing.Color.Gray;
            this.pbLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbLoading.Image = global::nordaren.Properties.Resources.loading_bar;
            this.pbLoading.Location = new System.Drawing.Point(202, 151);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(683, 295);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLoading.TabIndex = 1;
            this.pbLoading.TabStop = false;
            // 
            // pbxFornBg
            // 
            this.pbxFornBg.Image = ((System.Drawing.Image)(resources.GetObject("pbxFornBg.Image")));
            this.pbxFornBg.Location = new System.Drawing.Point(50, 48);
            this.pbxFornBg.Name = "pbxFornBg";
            this.pbxFornBg.Size = new System.Drawing.Size(628, 393);
            this.pbxFornBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxFornBg.TabIndex = 82;
            this.pbxFornBg.TabStop = false;
            // 
            // frmServerItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(885, 446);
            this.Controls.Add(this.pbLoading);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.lblPathDel2);
            this.Controls.Add(this.lblPath2);
            this.Controls.Add(this.lblPathDel1);
            this.Controls.Add(this.lblPath3);
            this.Controls.Add(this.lblPath1);
            this.Controls.Add(this.pbxFornBg);
            this.Name = "frmServerItems";
            this.Load += new System.EventHandler(this.frmServerItems_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.cmRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so frmServerItems_Load (grid sizing and thread start) runs
            // before the form is maximized and the loading picture is docked to fill it.
            base.OnLoad(e);
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            this.BringToFront();

            pbLoading.Dock = DockStyle.Fill;
        }

        private void LoadApp()
        {
            // On this worker thread an error would end the program, so it is shown instead.
            try
            {
            // Runs on the worker thread; this is allowed only because frmServerItems_Load sets
            // CheckForIllegalCrossThreadCalls to false before starting the thread.
            Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, lblPathDel2, lblPath3);
            // Reads the folder pair selected elsewhere (GlobalVariable.FolderID); only the first
            // row is used, and any failure here lands in the outer catch.
            IDataReader folderDetail = Database.getData("pair", "username AS LOGIN, password AS PASSWORD, remotePath AS URL", "ID = " + GlobalVariable.FolderID);
            folderDetail.Read();
            NetworkCredential credential = new NetworkCredential(folderDetail["LOGIN"].ToString(), Crypto.Decrypt(folderDetail["PASSWORD"].ToString(), GlobalVariable.CryptoPaswd));
            System.Net.CredentialCache credetial_cache = new System.Net.CredentialCache();
            // The same credential is registered for both Basic and Digest on the folder URL, so
            // the session can answer either challenge from the server.
            credetial_cache.Add(new Uri(folderDetail["URL"].ToString()), "Basic", credential);
            credetial_cache.Add(new Uri(folderDetail["URL"].ToString()), "Digest", credential);
            WebdavSession session = new WebdavSession(credetial_cache);
            resource = new Independentsoft.Webdav.Resource(session);
            // 30000 ms, a 30 second limit per request.
            resource.Timeout = 30000;
            resource.UserAgent = GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion;
            String requestXML = null;
            String requestPROPFIND = null;
            // FolderType 1 and 2 send a CalDAV calendar-query REPORT that returns calendar-data,
            // and any other value sends a CardDAV addressbook-query REPORT that returns
            // address-data for cards that have an FN property.
            if (GlobalVariable.FolderType == 1) { requestPROPFIND = "REPORT"; requestXML = "<?xml version=\"1.0\"?><c:calendar-query xmlns:a=\"DAV:\" xmlns:c=\"urn:ietf:params:xml:ns:caldav\"><a:prop><c:calendar-data/></a:prop><c:filter><c:comp-filter name=\"VCALENDAR\"/></c:filter></c:calendar-query>"; }
            else if (GlobalVariable.FolderType == 2) { requestPROPFIND = "REPORT"; requestXML = "<?xml version=\"1.0\"?><c:calendar-query xmlns:a=\"DAV:\" xmlns:c=\"urn:ietf:params:xml:ns:caldav\"><a:prop><c:calendar-data/></a:prop><c:filter><c:comp-filter name=\"VCALENDAR\"/></c:filter></c:calendar-query>"; }
            else { requestPROPFIND = "REPORT"; requestXML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><card:addressbook-query xmlns:d=\"DAV:\" xmlns:card=\"urn:ietf:params:xml:ns:carddav\">  <d:prop>    <card:address-data />  </d:prop>  <card:filter>    <card:prop-filter name=\"FN\" />  </card:filter></card:addressbook-query>"; }
            // The query goes to the folder URL with a trailing slash at depth one, using the
            // stored login and decrypted password.
            String result = nordaren.Http.Request(credential.UserName, credential.Password, folderDetail["URL"].ToString() + "/", requestPROPFIND, null, requestXML, Http.Depth.One, false);
            // Each key is an entry's path under the folder and each value is that entry's raw
            // data; as dictionary keys, they are unique.
            Dictionary<string, string> remoteItems = Helper.RemoteItemPropertyListFromXml(result, GlobalVariable.FolderType);
            // Invoke blocks this worker until the grid is built on the UI thread, so the loading
            // picture is hidden only after all rows exist.
            object o = dgItems.Invoke((new Action(() =>
            {

                try
                {
                    dgItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgItems.AllowUserToAddRows = false;
                    dgItems.ReadOnly = true;
                    dgItems.RowHeadersVisible = false;
                    dgItems.BorderStyle = BorderStyle.None;
                    // Columns are added in this order, and Rows.Add below must pass its seven
                    // values in the same order. The first three columns stay hidden and hold the
                    // full URL, the raw source and the entry name.
                    int txtItemPath = dgItems.Columns.Add("txtItemPath", "");
                    int txtItemSource = dgItems.Columns.Add("txtItemSource", "");
                    int txtItemName = dgItems.Columns.Add("txtItemName", "");
                    int txtItemType = dgItems.Columns.Add("txtItemType", Language.Translate("Nom"));
                    int txtTmpPath = dgItems.Columns.Add("txtTmpPath", Language.Translate("Chemin"));
                    int txtItemLastModified = dgItems.Columns.Add("txtItemLastModified", Language.Translate("Modifié"));
                    int txtItemSyncStatus = dgItems.Columns.Add("txtItemSyncStatus", Language.Translate("Synchronisation"));
                    dgItems.Columns[txtItemPath].Visible = false;
                    dgItems.Columns[txtItemSource].Visible = false;
                    dgItems.Columns[txtItemName].Visible = false;
                    // The four visible widths are 35, 30, 20 and 15 percent of the grid width, 100
                    // percent in total.
                    dgItems.Columns[txtItemType].Width = Helper.PercentageToInt(dgItems.Width, 35);
                    dgItems.Columns[txtTmpPath].Width = Helper.PercentageToInt(dgItems.Width, 30);
                    dgItems.Columns[txtItemLastModified].Width = Helper.PercentageToInt(dgItems.Width, 20);
                    dgItems.Columns[txtItemSyncStatus].Width = Helper.PercentageToInt(dgItems.Width, 15);
                    foreach (KeyValuePair<string, string> RemoteItem in remoteItems)
                    {
                        // Skips entries whose text after the last "/" is empty, such as the folder
                        // itself. For example, "home/abc.ics" has its last "/" at index 4, so
                        // Substring(5, 12 - 4 - 1) gives "abc.ics" and the entry is kept, while
                        // "home/" gives "" and is skipped.
                        if (Uri.EscapeDataString(RemoteItem.Key.Substring(RemoteItem.Key.LastIndexOf("/") + 1, RemoteItem.Key.Length - RemoteItem.Key.LastIndexOf("/") - 1)) == "") { continue; }
                        // Full URL of the entry; the delete handlers unescape it before sending.
                        string txtItemPath2 = folderDetail["URL"].ToString() + "/" + RemoteItem.Key;
                        string tmpItem = RemoteItem.Key;
                        // Modification time is taken from the entry's raw data, not from a
                        // separate property request.
                        DateTime tmLastMotified = Helper.GetStringItemLastModified(RemoteItem.Value);
                        string tmpPath = RemoteItem.Key;
                        string itemSource = null;
                        // For any folder type except 3, the row title is the event SUMMARY,
                        // falling back to "Événement"; type 3 uses the contact FN, falling back to
                        // "Contact".
                        if (GlobalVariable.FolderType != 3)
                        {
                            itemSource = Helper.GetStringItemProperty(RemoteItem.Value, "SUMMARY:", true, null, null);
                            if (itemSource == "" || itemSource == null)
                            {
                                itemSource = "Événement";
                            }
                        }
                        else
                        {
                            itemSource = Helper.GetStringItemProperty(RemoteItem.Value, "FN:", true, null, null);
                            if (itemSource == "" || itemSource == null)
                            {
                                itemSource = "Contact";
                            }
                        }
                        string syncStatus = Language.Translate("Non synchronisé");
                        // An entry counts as synchronized when any Item row has eURLName equal to
                        // its file name. A null name is matched as "", and double quotes are
                        // doubled to stay inside the SQL string literal.
                        if (Database.dataCount("Item", "eURLName = \"" + (tmpItem ?? "").Replace("\"", "\"\"") + "\"") > 0)
                        {
                            syncStatus = Language.Translate("Synchronisé");
                        }
                        // Column order: hidden URL, hidden raw source, hidden name, title, name,
                        // modified date, sync status.
                        int n = dgItems.Rows.Add(txtItemPath2, RemoteItem.Value, tmpItem, itemSource, tmpPath, tmLastMotified, syncStatus);
                    }
                }
                catch (Exception err)
                {
                    // An error here stops adding rows but keeps those already added; the worker
                    // still hides the loading picture and shows the grid afterwards.
                    DialogResult dialogResult = MessageBox.Show(err.Message, Language.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            })));
            pbLoading.Visible = false;
            dgItems.Visible = true;
            }
            catch (Exception err)
            {
                // After a failure before or during the Invoke call, the loading picture goes away
                // but the grid stays hidden, as frmServerItems_Load left it.
                pbLoading.Visible = false;
                DialogResult dialogResult = MessageBox.Show(err.Message, Language.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmServerItems_Load(object sender, System.EventArgs e)
        {
            // Width is fixed from the form width before loading starts, and LoadApp's column
            // widths are derived from it.
            dgItems.Width = Helper.PercentageToInt(this.Width, 80);
            dgItems.DefaultCellStyle.SelectionBackColor = Color.LightSkyBlue;
            dgItems.Visible = false;

            LocalTranslate();
            // Must run before the thread starts: LoadApp touches the labels, the loading picture
            // and the grid directly from the worker thread.
            CheckForIllegalCrossThreadCalls = false;
            Thread mythread = new Thread(LoadApp);
            // A background thread does not keep the process alive if the app exits while the
            // request is still pending.
            mythread.IsBackground = true;
            mythread.Start();
        }

        private void LocalTranslate()
        {
            this.Text = Language.Translate("Accueil");
            lblPath1.Text = Language.Translate("Accueil");
            lblPath3.Text = Language.Translate("Accueil");

            cmDeleteItem.Text = Language.Translate("Supprimer l\'élément");
            cmExportItem.Text = Language.Translate("Exporter la source");
            cmdDeleteItemAndLog.Text = Language.Translate("Supprimer et voir les logs");

            // Folder types other than 1, 2 and 3 keep the designer text "Dossiers".
            if (GlobalVariable.FolderType == 1) { lblPath2.Text = Language.Translate("Contacts"); }
            if (GlobalVariable.FolderType == 2) { lblPath2.Text = Language.Translate("Événements"); }
            if (GlobalVariable.FolderType == 3) { lblPath2.Text = Language.Translate("Adresses"); }
        }

        private void dgItems_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    // Saves the previous selection first. Selecting the clicked row then raises
                    // SelectionChanged, which moves dgItemsRow to the clicked row before the menu
                    // opens.
                    if (dgItems.SelectedRows.Count > 0)
                    {
                        dgItemsRow = dgItems.SelectedRows[0];
                    }
                    dgItems.ClearSelection();
                    // A click on the column header gives RowIndex -1; the indexer then throws, the
                    // empty catch swallows it, and no menu is shown.
                    dgItems.Rows[e.RowIndex].Selected = true;
                    cmRight.Show(Control.MousePosition);
                }
                catch { }
            }

        }

        private void cmDeleteItem_Click(object sender, EventArgs e)
        {
            DialogResult drup = MessageBox.Show(Language.Translate("Êtes-vous sûr(e) de bien vouloir supprimer cette donnée ? (cliquez sur 'Oui' pour supprimer ou 'Non' pour annuler)"), Language.Translate("Êtes-vous sûr(e) ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (drup == DialogResult.Yes)
            {
                try
                {
                    // The Boolean result is not used; success is judged from the HTTP status
                    // below.
                    Boolean result = resource.Delete(System.Uri.UnescapeDataString(dgItemsRow.Cells["txtItemPath"].Value.ToString()));
                    // Only 204 No Content or 200 OK counts as success. With any other status, the
                    // row stays in the grid.
                    if (resource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent && resource.HttpWebResponse.StatusCode != HttpStatusCode.OK) { throw new Exception("Erreur inconnue"); }
                    // This menu action removes only the server entry and the grid row; the local
                    // Item rows stay in the database.
                    dgItems.Rows.Remove(dgItemsRow);
                }
                catch (Exception err)
                {
                    DialogResult dialogResult = MessageBox.Show(err.Message, Language.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void cmExportItem_Click(object sender, EventArgs e)
        {
            // Offers .ics for every folder type except 3 and .vcf for type 3, matching the title
            // choice in LoadApp.
            if (GlobalVariable.FolderType != 3)
            {
                svgExport.Filter = "Fichier iCal (*.ics)|*.ics";
            }
            else
            {
                svgExport.Filter = "Fichier vCard (*.vcf)|*.vcf";
            }
            // The proposed file name is the escaped entry name, so "a b.ics" is offered as
            // "a%20b.ics" and any "/" becomes "%2F".
            svgExport.FileName = Uri.EscapeDataString(dgItemsRow.Cells["txtTmpPath"].Value.ToString());
            DialogResult dr = svgExport.ShowDialog();
        }

        private void svgExport_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // Writes the entry's raw data, kept in the hidden source column, to the chosen
                // path.
                System.IO.File.WriteAllText(svgExport.FileName, dgItemsRow.Cells["txtItemSource"].Value.ToString());
            }
            catch (Exception err)
            {
                DialogResult dialogResult = MessageBox.Show(err.Message, Language.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Unlike the menu actions, the Delete key asks for no confirmation and does not
                // check the HTTP status before removing the Item rows and the grid row.
                if (e.KeyCode == Keys.Delete)
                {
                    Boolean result = resource.Delete(System.Uri.UnescapeDataString(dgItemsRow.Cells["txtItemPath"].Value.ToString()));
                    string tableName = "Item";
                    // Double quotes in the name are doubled to stay inside the literal; for the
                    // name a"b.ics and folder 5, this gives eURLName = "a""b.ics" AND folderID =
                    // 5.
                    string where_cond = "eURLName = \"" + dgItemsRow.Cells["txtItemName"].Value.ToString().Replace("\"", "\"\"") + "\" AND folderID = " + GlobalVariable.FolderID;
                    Database.deleteData(tableName, where_cond);
                    dgItems.Rows.Remove(dgItemsRow);
                }
            }
            catch (Exception err)
            {
                DialogResult dialogResult = MessageBox.Show(err.Message, Language.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgItems_SelectionChanged(object sender, EventArgs e)
        {
            // With FullRowSelect, the first selected row is the one the actions use; an empty
            // selection leaves dgItemsRow unchanged.
            if (dgItems.SelectedRows.Count > 0)
            {
                dgItemsRow = dgItems.SelectedRows[0];
            }
        }

        private void cmdDeleteItemAndLog_Click(object sender, EventArgs e)
        {
            DialogResult drup = MessageBox.Show(Language.Translate("Êtes-vous sûr(e) de bien vouloir supprimer cette donnée ? (cliquez sur 'Oui' pour supprimer ou 'Non' pour annuler)"), Language.Translate("Êtes-vous sûr(e) ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (drup == DialogResult.Yes)
            {
                try
                {
                    Boolean result = resource.Delete(System.Uri.UnescapeDataString(dgItemsRow.Cells["txtItemPath"].Value.ToString()));
                    string tableName = "Item";
                    string where_cond = "eURLName = \"" + dgItemsRow.Cells["txtItemName"].Value.ToString().Replace("\"", "\"\"") + "\" AND folderID = " + GlobalVariable.FolderID;
                    // State rows are removed before the status check, so they are gone even when
                    // the server answer is not 204 or 200.
                    Database.deleteData(tableName, where_cond);
                    if (resource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent && resource.HttpWebResponse.StatusCode != HttpStatusCode.OK) { throw new Exception("Erreur inconnue"); }
                    dgItems.Rows.Remove(dgItemsRow);
                }
                catch (Exception err)
                {
                    DialogResult dialogResult = MessageBox.Show(err.Message, Language.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void lblPath2_Click(object sender, EventArgs e)
        {
            // Opens the folder list from the breadcrumb through the main form.
            main.fMain.openForm<frmFolders>(0, 0, false, true);
        }

        private void lblPath1_Click(object sender, EventArgs e)
        {
            // Goes back to the home panel of the main form and closes this form.
            main.fMain.pnlHome.Visible = true;
            this.Close();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.PictureBox pbLoading;
        private System.Windows.Forms.ContextMenuStrip cmRight;
        private System.Windows.Forms.ToolStripMenuItem cmDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem cmExportItem;
        private System.Windows.Forms.SaveFileDialog svgExport;
        private System.Windows.Forms.ToolStripMenuItem cmdDeleteItemAndLog;
        private Label lblPathDel1;
        private Label lblPath3;
        private Label lblPath1;
        private Label lblPath2;
        private Label lblPathDel2;
        private PictureBox pbxFornBg;

    }
}
