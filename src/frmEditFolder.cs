/*
 * Edits one sync pairing in the "pair" table. A pairing links a local Outlook folder to a remote
 * URL, together with a username, an encrypted password and a transfer type;
 * GlobalVariable.FolderType picks the folder kind (1 calendar, 2 tasks, otherwise contacts) and
 * GlobalVariable.FolderID picks the row. On load, the labels are translated and a worker thread
 * fills the folder list and the fields from that row. Saving validates the input, rejects a
 * pairing another row already uses, encrypts the password and updates the same row. Other actions
 * test connectivity, delete the row and its items, navigate through the main form, create a local
 * folder, and import one .ics or .vcf file to the remote WebDAV collection or into Outlook through
 * Redemption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using Redemption;
using Independentsoft.Webdav;
using System.Xml.Linq;

namespace nordaren
{
    public partial class frmEditFolder : Form
    {
        public frmEditFolder()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so frmEditFolder_Load has already translated the
            // labels and started the loader thread before the control box is hidden and the window
            // is maximized.
            base.OnLoad(e);
            ControlBox = false;
            WindowState = FormWindowState.Maximized;
            this.BringToFront();
        }

        private void LoadApp()
        {
            try {
                // The breadcrumb labels are laid out first so the header is placed before the
                // slower database reads run.
                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, lblPathDel2, lblPath3);

                fillFolderList();

                int tiType = cbTransferType.Items.Add(Language.Translate("Two Way"));
                int tiBatch = cbTransferType.Items.Add(Language.Translate("Export Only"));
                int tiICalOneFile = cbTransferType.Items.Add(Language.Translate("Import Only"));
                int tiHtmlCustomIcalFieldsIndex = cbTransferType.Items.Add(Language.Translate("Don't Transfer"));

                // Reads the single row whose id is GlobalVariable.FolderID. The columns are
                // aliased so the names below stay the same as in btnDelete_Click and the two
                // import methods.
                IDataReader reader = Database.getData("pair", "folderName AS local_path, remotePath AS remote_url, displayName AS remote_displayname, username AS remote_username, password AS remote_password, transferType AS transfer_type", "WHERE id = " + GlobalVariable.FolderID);
                reader.Read();

                // The folder list was filled just above, and it keeps this row's own folder, so
                // the stored name can match an entry in the drop-down.
                cbLocalFolder.Text = reader["local_path"].ToString();
                txtRemoteUrl.Text = reader["remote_url"].ToString();
                txtRemoteDisplayName.Text = reader["remote_displayname"].ToString();
                txtUsername.Text = reader["remote_username"].ToString();
                // Decrypts with the same GlobalVariable.CryptoPaswd key that UpdateFolder uses for
                // encryption, so a saved password loads back as the text the user typed.
                txtPassword.Text = Crypto.Decrypt(reader["remote_password"].ToString(), GlobalVariable.CryptoPaswd);
                // The stored integer is used directly as the index into the four items added
                // above; for example, a stored 2 selects Import Only.
                cbTransferType.SelectedIndex = Convert.ToInt16(reader["transfer_type"]);
            }
            catch (Exception ex)
            {
                // Any failure in the load, such as a missing row or a bad index, is reported
                // together with its stack trace, and the fields filled before the failure stay as
                // they are.
                DialogResult result = MessageBox.Show(ex.Message + ex.StackTrace, Language.Translate("Fejl"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmEditFolder_Load(object sender, EventArgs e)
        {
            try
            {
                LocalTranslate();

                CheckForIllegalCrossThreadCalls = false;
                // LoadApp runs on its own background thread so the form can show before the folder
                // lookups and the database read finish. Because IsBackground is true, the thread
                // does not keep the process alive if the application exits.
                Thread newThread = new Thread(LoadApp);
                newThread.IsBackground = true;
                newThread.Start();
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, Language.Translate("Fejl"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the common captions first, then picks the type-specific title, breadcrumb and URL
        /// label from GlobalVariable.FolderType. It also stores the confirmation text that
        /// UpdateFolder shows after a save.
        /// </summary>
        private void LocalTranslate()
        {
            lblPath1.Text = Language.Translate("Hjem");
            btnUpdate.Text = Language.Translate("Gem ændringerne");
            lblUsername.Text = Language.Translate("Brugernavn");
            lblPassword.Text = Language.Translate("Adgangskode");
            btnRefresh.Text = Language.Translate("Genindlæs");
            lblRemoteDisplayName.Text = Language.Translate("Eksternt kaldenavn");
            lblTransferType.Text = Language.Translate("Overførselstype");
            btnTestConnection.Text = Language.Translate("Test forbindelsen");
            btnCancel.Text = Language.Translate("Luk");
            btnDelete.Text = Language.Translate("Slet mappe");
            btnCreateFolder.Text = Language.Translate("Ny Mappe");

            // Type 1 is the calendar case, type 2 the tasks case, and every other value falls
            // through to the contacts wording.
            if (GlobalVariable.FolderType == 1)
            {
                Text = Language.Translate("Rediger Kalenderkonto");
                lblPath2.Text = Language.Translate("Mapper");
                lblPath3.Text = Language.Translate("Rediger Kalenderkonto");
                lblLocalFolder.Text = Language.Translate("Lokal kalendermappe");
                lblRemoteUrl.Text = Language.Translate("Eksternt kalender URL");
                updatedMessage = Language.Translate("kalendermappen er opdateret.");
            }
            else if (GlobalVariable.FolderType == 2)
            {
                Text = Language.Translate("Rediger Opgaver Konto");
                lblPath2.Text = Language.Translate("Opgaver");
                lblPath3.Text = Language.Translate("Rediger Opgaver Konto");
                lblLocalFolder.Text = Language.Translate("Lokal opgave mappe");
                lblRemoteUrl.Text = Language.Translate("Eksternt opgaver URL");
                updatedMessage = Language.Translate("Opgaver mappen er opdateret.");
            }
            else
            {
                Text = Language.Translate("Rediger Kontakt konto");
                lblPath2.Text = Language.Translate("Kontakter");
                lblPath3.Text = Language.Translate("Rediger Kontakt konto");
                lblLocalFolder.Text = Language.Translate("Lokal kontaktmappe");
                lblRemoteUrl.Text = Language.Translate("Eksternt kontakter URL");
                updatedMessage = Language.Translate("kontaktmappen er opdateret.");
            }
        }

        /// <summary>
        /// Rebuilds the drop-down from Helper.LocalFolders for the current folder type. The
        /// optional argument lets a caller select a folder once the list is rebuilt.
        /// </summary>
        private void fillFolderList(string selected = null)
        {
            cbLocalFolder.Items.Clear();

            foreach (string folder in Helper.LocalFolders(GlobalVariable.FolderType))
            {
                string command = "pair";
                // Counts other pairings of the same folder type that already use this local
                // folder. Excluding this row's own id keeps the folder it is currently paired with
                // in the list. Single quotes are doubled so a folder name such as O'Brien stays
                // inside the SQL string literal.
                string condition = "WHERE folderName = '" + folder.Replace("'", "''") + "' AND folderType = " + GlobalVariable.FolderType + " AND id != " + GlobalVariable.FolderID;

                // A folder is offered only when no other row of the same type claims it, so one
                // local folder cannot be paired twice.
                if (Database.dataCount(command, condition) < 1)
                {
                    int tmp = cbLocalFolder.Items.Add(folder);
                }        
            }

            // The selection is set only after the list is rebuilt, because Clear at the start
            // removes the old selection.
            if (selected != null) {
                cbLocalFolder.Text = selected;
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The whole form is disabled while UpdateFolder runs on its worker thread.
            // UpdateFolder enables it again at its end on every path.
            Enabled = false;
            Thread newThread = new Thread(UpdateFolder);
            newThread.IsBackground = true;
            newThread.Start();
        }

        /// <summary>
        /// Checks the fields in a fixed order and reports only the first empty one. If all are
        /// filled, it checks for a duplicate pairing, normalizes the URL, then writes every field
        /// back to the row identified by GlobalVariable.FolderID.
        /// </summary>
        private void UpdateFolder()
        {
            if (cbLocalFolder.Text == "") {
                DialogResult result = MessageBox.Show(Language.Translate("Vælg en lokal kalendermappe, som de skal synkroniseres til/fra."), Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (txtRemoteUrl.Text == "") {
                DialogResult result = MessageBox.Show(Language.Translate("Indtast det eksterne kalender url, som de lokale aftaler skal synkroniseres til/fra."), Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (txtUsername.Text == "") {
                DialogResult result = MessageBox.Show(Language.Translate("Indtast de eksterne kalenderbrugernavn."), Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (txtPassword.Text == "") {
                DialogResult result = MessageBox.Show(Language.Translate("Indtast den eksterne kalender kodeord."), Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else {
                string command = "pair";
                // A duplicate is another row of the same folder type with both the same local
                // folder and the same remote URL. The same folder with a different URL does not
                // match this query.
                string condition = "WHERE folderName = '" + cbLocalFolder.Text.Replace("'", "''") + "' AND remotePath = '" + txtRemoteUrl.Text.Replace("'", "''") + "' AND folderType = " + GlobalVariable.FolderType + " AND id != " + GlobalVariable.FolderID;

                if (Database.dataCount(command, condition) > 0)
                {
                    DialogResult result = MessageBox.Show(Language.Translate("De synkroniseringsparametre er allerede i brug og produceret dobbelte synkroniseringssløjfer. Dette kombination er forbudt."), Language.Translate("Fejl"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Indexing the last character is possible here because the branch above has
                    // already rejected an empty URL.
                    char lastchar = txtRemoteUrl.Text[txtRemoteUrl.Text.Length - 1];
                    if (lastchar.ToString() == "/")
                    {
                        // Drops one trailing slash, so "dav/cal/" becomes "dav/cal" and
                        // "dav/cal//" becomes "dav/cal/". Import later joins the URL and a file
                        // name with "/", and this trim keeps a single slash between them. The
                        // duplicate check above uses the URL as typed, before the trim.
                        txtRemoteUrl.Text = txtRemoteUrl.Text.Remove(txtRemoteUrl.Text.Length - 1);
                    }

                    string command2 = "pair";
                    // The password is encrypted before it is quoted, and transferType is stored as
                    // the selected index of the combo box. Every text value has its quotes doubled
                    // for the SQL literal.
                    string condition2 = "folderName = '" + cbLocalFolder.Text.Replace("'", "''") + "', remotePath = '" + txtRemoteUrl.Text.Replace("'", "''") + "', displayName = '" + txtRemoteDisplayName.Text.Replace("'", "''") + "', username = '" + txtUsername.Text.Replace("'", "''") + "', password = '" + Crypto.Encrypt(txtPassword.Text, GlobalVariable.CryptoPaswd).Replace("'", "''") + "', transferType = '" + cbTransferType.SelectedIndex + "'";
                    Database.updateData(command2, condition2, "WHERE id = " + GlobalVariable.FolderID);

                    DialogResult result = MessageBox.Show(updatedMessage, Language.Translate("Meddelelse"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            Enabled = true;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            fillFolderList();
        }

        /// <summary>
        /// Holds the type-specific confirmation text that LocalTranslate sets and UpdateFolder
        /// shows after a successful save.
        /// </summary>
        string updatedMessage;

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            btnTestConnection.Enabled = false;
            // The button stays disabled until TestConnection finishes, which blocks a second
            // concurrent test.
            new Thread(TestConnection).Start();
        }

        void TestConnection()
        {
            // The thread marks itself as background so an unanswered connection attempt does not
            // keep the application running after exit.
            Thread.CurrentThread.IsBackground = true;

            // Tests the values currently in the text boxes, not the stored row, so new credentials
            // can be checked before they are saved.
            if (!Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, txtRemoteUrl.Text))
            {
                DialogResult result = MessageBox.Show(Language.Translate("Forbindelsen mislykkedes. Kontroller dine loginoplysninger og den eksterne adresse og prøv igen. Hvis du bruger en offentlig ikke-SSL-certifikat, skal du komme i kontakt med din IT-afdeling for hjælp."), Language.Translate("Fejl"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DialogResult result = MessageBox.Show(Language.Translate("Forbindelsen var vellykket. Dine eksterne loginoplysninger fungere korrekt."), Language.Translate("Meddelelse"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            btnTestConnection.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Shows the main form's home panel before closing, so the user returns to the home
            // view instead of an empty area.
            main.fMain.pnlHome.Visible = true;
            Close();
        }

        private void lblPath1_Click(object sender, EventArgs e)
        {
            main.fMain.pnlHome.Visible = true;
            Close();
        }

        private void lblPath2_Click(object sender, EventArgs e)
        {
            // Opens the folder list through the main form and leaves this form open.
            main.fMain.openForm<frmFolders>(0, 0, false, true);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult confirmed = MessageBox.Show(Language.Translate("Bemærk: Mappen og alle dets emner, som er blevet synkroniseret, vil også blive slettet."), Language.Translate("Er du sikker på, at du vil slette kalendermappen?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            try
            {
                if (confirmed == DialogResult.Yes)
                {
                    // Looks up the same row as the load, just before the row is removed.
                    IDataReader reader = Database.getData("pair", "folderName AS local_path, remotePath AS remote_url, displayName AS remote_displayname, username AS remote_username, password AS remote_password, transferType AS transfer_type", "WHERE id = " + GlobalVariable.FolderID);
                    reader.Read();
                    
                    // The pairing row is removed first, then every Item row that refers to it by
                    // folderID.
                    Database.deleteData("pair", "WHERE id = " + GlobalVariable.FolderID);
                    Database.deleteData("Item", "WHERE folderID = " + GlobalVariable.FolderID);

                    // The status bar is refreshed after the deletion so its counts no longer
                    // include the removed pairing, and then the view returns to the folder list.
                    main.fMain.updateStatusBar();
                    main.fMain.openForm<frmFolders>(0, 0, false, true);
                }
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, Language.Translate("Fejl"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOutlookItems_Click(object sender, EventArgs e)
        {
            main.fMain.openForm<frmOutlookItems>(0, 0, false, true);
        }

        private void btnServerItems_Click(object sender, EventArgs e)
        {
            main.fMain.openForm<frmServerItems>(0, 0, false, true);
        }

        private void ofdImportToServer_FileOk(object sender, CancelEventArgs e)
        {
            // The upload runs on a new thread so the dialog can close while the network request is
            // in progress.
            new Thread(ImportIcsToServer).Start();
        }

        private void btnImportToOutlook_Click(object sender, EventArgs e)
        {
            // Folder type 3 imports vCard files; every other type imports iCalendar files.
            if (GlobalVariable.FolderType != 3)
            {
                ofdImportToOutlook.Filter = "iCalendar-filer (*.ICS)|*.ICS";
            }
            else
            {
                ofdImportToOutlook.Filter = "vCard-filer (*.VCF)|*.VCF";
            }
            // The import itself starts in the FileOk handler, which fires only when the user
            // confirms a file, so cancelling the dialog imports nothing.
            DialogResult confirmed = ofdImportToOutlook.ShowDialog();
        }

        private void btnImportToServer_Click(object sender, EventArgs e)
        {
            if (GlobalVariable.FolderType != 3)
            {
                ofdImportToServer.Filter = "iCalendar-filer (*.ICS)|*.ICS";
            }
            else
            {
                ofdImportToServer.Filter = "vCard-filer (*.VCF)|*.VCF";
            }
            DialogResult confirmed = ofdImportToServer.ShowDialog();
        }

        private void ofdImportToOutlook_FileOk(object sender, CancelEventArgs e)
        {
            new Thread(ImportIcsToOutlook).Start();
        }

        /// <summary>
        /// Reads the stored URL and credentials rather than the text boxes, so unsaved edits do not
        /// affect the upload. The file goes to remote URL + "/" + local file name.
        /// </summary>
        private void ImportIcsToServer()
        {
            try {

                IDataReader reader = Database.getData("pair", "folderName AS local_path, remotePath AS remote_url, displayName AS remote_displayname, username AS remote_username, password AS remote_password, transferType AS transfer_type", "WHERE id = " + GlobalVariable.FolderID);
                reader.Read();

                // The password is decrypted from the stored row with the same key used when
                // saving.
                NetworkCredential networkCredential = new NetworkCredential(reader["remote_username"].ToString(), Crypto.Decrypt(reader["remote_password"].ToString(), GlobalVariable.CryptoPaswd));

                CredentialCache credentialCache = new CredentialCache();
                // The credentials are registered for both Basic and Digest authentication on the
                // collection URL, so the session can answer either challenge the server sends.
                credentialCache.Add(new Uri(reader["remote_url"].ToString()), "Basic", networkCredential);
                credentialCache.Add(new Uri(reader["remote_url"].ToString()), "Digest", networkCredential);

                WebdavSession webdavSession = new WebdavSession(credentialCache);

                Resource webdavResource = new Resource(webdavSession);
                // The timeout is in milliseconds, so 30000 allows 30 seconds.
                webdavResource.Timeout = 30000;
                webdavResource.UserAgent = GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion;

                // When no resource with this name exists yet, the header If-None-Match: * is
                // added, which under HTTP rules makes the PUT succeed only if it creates a new
                // resource. When a resource already exists, the header is not set and the upload
                // replaces it.
                if (!webdavResource.Exists(reader["remote_url"].ToString() + "/" + Path.GetFileName(ofdImportToServer.FileName)))
                {
                    webdavResource.RequestHeader = new string[] { "If-none-match: *" };
                }

                // The content type follows the same type-3 rule as the file filter: vCard for type
                // 3, iCalendar for the others.
                if (GlobalVariable.FolderType != 3)
                {
                    webdavResource.ContentType = "text/calendar";
                }
                else
                {
                    webdavResource.ContentType = "text/vcard";
                }

                // This replaces the user agent set above, so the upload carries ProductName
                // without the version.
                webdavResource.UserAgent = GlobalVariable.ProductName;

                webdavResource.Upload(reader["remote_url"].ToString() + "/" + Path.GetFileName(ofdImportToServer.FileName), ofdImportToServer.FileName);

                webdavResource.ContentType = null;

                // Only 201 Created or 204 No Content count as success. Any other status throws,
                // and the catch below reports it with the same message flow as a network error.
                if (webdavResource.HttpWebResponse.StatusCode != HttpStatusCode.Created && webdavResource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new Exception("Den eksterne server ikke ville acceptere at tilføje aftalen.");
                }

                DialogResult result = MessageBox.Show(Language.Translate("Den aftale blev importeret til den eksterne server."), Language.Translate("Meddelelse"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Builds a full report with the file name, message and stack trace. The dialog
                // shows only the message, and the full report is used only if the user chooses to
                // copy it.
                string errorMessage = "Der opstod en fejl under forsøget på at oprette den aftale på den eksterne server: " + Path.GetFileName(ofdImportToServer.FileName) + Environment.NewLine + Environment.NewLine + "Fejlmeddelelse: " + ex.Message + Environment.NewLine + "Stack trace: " + ex.StackTrace;
                DialogResult result = MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + Language.Translate("Vil du have denne fejlmeddelelse, samt den problematiske aftale, som skal kopieres til udklipsholderen?"), Language.Translate("Fejl"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (result == DialogResult.Yes)
                {
                    string fileContent = null;
                    // A file that cannot be read leaves fileContent null. Null concatenates as an
                    // empty string, so the report is still copied, just without the file text.
                    try { fileContent = System.IO.File.ReadAllText(ofdImportToServer.FileName); } catch { }
                    // The clipboard is set through Invoke so that it runs on the form's UI thread
                    // and not on this worker thread.
                    Invoke((MethodInvoker)delegate ()
                    {
                        Clipboard.SetText(errorMessage + Environment.NewLine + Environment.NewLine + "iCalendar File Content" + Environment.NewLine + fileContent);
                    });
                }
            }
        }

        /// <summary>
        /// Opens a Redemption session and finds the Outlook folder named in the stored row. It then
        /// adds a new item of the matching kind, imports the selected file into it and saves it.
        /// </summary>
        private void ImportIcsToOutlook()
        {
            try
            {
                IDataReader reader = Database.getData("pair", "folderName AS local_path, remotePath AS remote_url, displayName AS remote_displayname, username AS remote_username, password AS remote_password, transferType AS transfer_type", "WHERE id = " + GlobalVariable.FolderID);
                reader.Read();

                Redemption.RDOSession rdoSession = new Redemption.RDOSession();
                rdoSession.Logon();

                if (GlobalVariable.FolderType == 1)
                {
                    Redemption.RDOFolder rdoRootFolder = rdoSession.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                    Redemption.RDOFolder rdoCalendarFolder;

                    // A row that names the default calendar uses Outlook's default calendar folder
                    // itself. Any other name is looked up as a subfolder of that default folder.
                    if (reader["local_path"].ToString() == GlobalVariable.DefaultCalendar)
                    {
                        rdoCalendarFolder = rdoSession.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                    }
                    else
                    {
                        rdoCalendarFolder = rdoRootFolder.Folders[reader["local_path"]];
                    }

                    RDOAppointmentItem rdoAppointmentItem = (RDOAppointmentItem)rdoCalendarFolder.Items.Add(rdoItemType.olAppointmentItem);
                    // Import fills the new item from the file and Save writes it to the store. An
                    // item added without Save is not kept.
                    rdoAppointmentItem.Import(ofdImportToOutlook.FileName, rdoSaveAsType.olICal);
                    rdoAppointmentItem.Save();
                }
                else if (GlobalVariable.FolderType == 2)
                {
                    Redemption.RDOFolder rdoRootFolder = rdoSession.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                    Redemption.RDOFolder rdoTasksFolder;

                    // The tasks branch uses the same rule: the default task folder for the default
                    // name, otherwise a named subfolder of it.
                    if (reader["local_path"].ToString() == GlobalVariable.DefaultTask)
                    {
                        rdoTasksFolder = rdoSession.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
                    }
                    else
                    {
                        rdoTasksFolder = rdoRootFolder.Folders[reader["local_path"]];
                    }

                    RDOTaskItem rdoTaskItem = (RDOTaskItem)rdoTasksFolder.Items.Add(rdoItemType.olTaskItem);
                    // olVToDo is the iCalendar task format, so task files are read as VTODO
                    // entries instead of appointments.
                    rdoTaskItem.Import(ofdImportToOutlook.FileName, rdoSaveAsType.olVToDo);
                    rdoTaskItem.Save();
                }
                else
                {
                    Redemption.RDOFolder rdoRootFolder = rdoSession.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                    Redemption.RDOFolder rdoContactsFolder;

                    if (reader["local_path"].ToString() == GlobalVariable.DefaultTask)
                    {
                        rdoContactsFolder = rdoSession.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                    }
                    else
                    {
                        rdoContactsFolder = rdoRootFolder.Folders[reader["local_path"]];
                    }

                    RDOContactItem rdoContactItem = (RDOContactItem)rdoContactsFolder.Items.Add(rdoItemType.olContactItem);
                    // Contacts are read as vCard, which matches the .vcf filter set when the
                    // dialog opened.
                    rdoContactItem.Import(ofdImportToOutlook.FileName, rdoSaveAsType.olVCard);
                    rdoContactItem.Save();
                }

                DialogResult result = MessageBox.Show(Language.Translate("Aftalen blev importeret til Outlook."), Language.Translate("Meddelelse"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The report text is translated here, unlike the server import report, and both
                // offer the same clipboard copy.
                string errorMessage = Language.Translate("Der opstod en fejl under forsøget på at oprette den aftale i Outlook: ") + Path.GetFileName(ofdImportToOutlook.FileName) + Environment.NewLine + Environment.NewLine + Language.Translate("Fejlmeddelelse: ") + ex.Message + Environment.NewLine + Language.Translate("Stack trace: ") + ex.StackTrace;
                DialogResult result = MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + Language.Translate("Vil du have denne fejlmeddelelse, samt den problematiske aftale, som skal kopieres til udklipsholderen?"), Language.Translate("Fejl"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (result == DialogResult.Yes)
                {
                    string fileContent = null;
                    try { fileContent = System.IO.File.ReadAllText(ofdImportToOutlook.FileName); } catch { }
                    Invoke((MethodInvoker)delegate ()
                    {
                        Clipboard.SetText(errorMessage + Environment.NewLine + Environment.NewLine + "iCalendar File Content" + Environment.NewLine + fileContent);
                    });
                }
            }
        }

        private void btnCreateFolder_Click(object sender, EventArgs e)
        {
            // This name appears as the default in the input box and is the value used if the user
            // confirms it unchanged.
            string newItem = "MyNewFolder";

            if (Helper.InputBox(Language.Translate("Ny lokal mappe"), Language.Translate("Indtast navnet på mappen"), ref newItem) == DialogResult.OK)
            {
                // CreateLocalFolder returns false when the folder could not be created, and that
                // case is reported as a name that already exists.
                if (!Helper.CreateLocalFolder(newItem, GlobalVariable.FolderType))
                {
                    DialogResult result = MessageBox.Show(Language.Translate("Den lokale mappe eksisterer allerede. Synkronisering er forbudt til en anden sag."), Language.Translate("Fejl"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The list is rebuilt so the new folder appears and is selected, ready to be
                    // paired on the next save.
                    fillFolderList(newItem);
                }
            }
        }
    }
}
