/*
 * Lists local folders of three kinds that are paired with a remote collection, lets the user check
 * some, and writes a timestamped backup directory. Backup Outlook exports each checked folder's
 * items into Data/<folder>, Backup Webdav downloads each paired collection with a REPORT request
 * into Remote/<folder>, and Backup All runs the Outlook pass and then chains into the WebDAV pass
 * with the same path. Both passes append to the shared backupFile string, which each button
 * resets, and whichever pass finishes closes it and writes index.xml. All work runs on worker
 * threads that use the controls directly, which depends on the cross-thread check being switched
 * off in frmBackup_Load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data;
using System.Xml.Serialization;
using Independentsoft.Webdav;
using System.Threading;


namespace nordaren
{
    public partial class frmBackup : Form
    {
        /// <summary>
        /// Index XML built up across passes. A button click resets it to the declaration plus an
        /// open &lt;backup&gt;, each pass adds its own section, and the finishing pass appends
        /// &lt;/backup&gt; before writing it out.
        /// </summary>
        string backupFile;
        public frmBackup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the checklist on a worker thread, both at load and after a finished backup.
        /// Each entry is a one-letter kind in brackets followed by the folder path, the format both
        /// backup passes parse back. Any failure is shown in an error box and leaves the list as
        /// far as it got.
        /// </summary>
        private void LoadApp()
        {
            try
            {
                Helper.PrepareLocalSession();

                //CheckedList
                chkListFolders.Items.Clear();

                // Kind 1 is listed with the [C] prefix, kind 2 with [T] and kind 3 with [V].
                foreach (String folder in Helper.LocalFolders(1))
                {
                    // Single quotes are doubled so a path such as "Team's Calendar" stays one SQL
                    // string literal. Only folders paired with a collection are listed.
                    if (Database.dataCount("pair", "folderType = 1 AND folderName = '" + folder.ToString().Replace("'", "''") + "'") > 0)
                        chkListFolders.Items.Add("[C]" + folder.ToString());
                }

                foreach (String folder in Helper.LocalFolders(2))
                {
                    if (Database.dataCount("pair", "folderType = 2 AND folderName = '" + folder.ToString().Replace("'", "''") + "'") > 0)
                    chkListFolders.Items.Add("[T]" + folder.ToString());
                }

                foreach (String folder in Helper.LocalFolders(3))
                {
                    if (Database.dataCount("pair", "folderType = 3 AND folderName = '" + folder.ToString().Replace("'", "''") + "'") > 0)
                    chkListFolders.Items.Add("[V]" + folder.ToString());
                }
            }
            catch (Exception er)
            {
                DialogResult res = MessageBox.Show(er.Message, Language.Translate("Erro"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Overwrites the designer texts with translated strings. Runs on the UI thread before the
        /// list is filled.
        /// </summary>
        private void LocalTranslate()
        {
            //Translate
            this.Text = Language.Translate("Local Backup");
            btnBackupAll.Text = Language.Translate("Backup all");
            btnBackupDav.Text = Language.Translate("Backup For Webdav Server");
            btnBackupOutlook.Text = Language.Translate("Backup For Outlook Folder");
            btnCancel.Text = Language.Translate("Cancel");
            chkSelectAll.Text = Language.Translate("Select All");
        }

        private void frmBackup_Load(object sender, EventArgs e)
        {
            try
            {
                LocalTranslate();
                // Switched off so LoadApp and both backup threads can read chkListFolders and
                // change the form without marshalling to the UI thread.
                Control.CheckForIllegalCrossThreadCalls = false;
                // The list fills after the form shows; as a background thread it does not keep the
                // process alive on exit.
                new Thread(new ThreadStart(this.LoadApp)){ IsBackground = true }.Start();
            }
            catch(Exception er)
            {
                DialogResult res = MessageBox.Show(er.Message, Language.Translate("Erro"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs at least one checked folder; cancelling the folder dialog does nothing. The form
        /// stays disabled until the pass re-enables it at the end.
        /// </summary>
        private void btnBackupOutlook_Click(object sender, EventArgs e)
        {
            if (chkListFolders.CheckedItems.Count < 1)
            {
                DialogResult res = MessageBox.Show(Language.Translate("Choose a folder"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.fbdBackup.ShowDialog() == DialogResult.OK)
            {
                backupFile = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + "<backup>\r\n";

                this.Enabled = false;
                BackupOutlook(true, backupPath());
            }

        }

        /// <summary>
        /// Every item follows the box, so unchecking it also clears items checked one by one.
        /// LoadApp's callers set this box to false after a backup, which clears all checks that
        /// way.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked)
            {
                for (int i = 0; i < chkListFolders.Items.Count; ++i)
                {
                    chkListFolders.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < chkListFolders.Items.Count; ++i)
                {
                    chkListFolders.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Exports each checked folder's items with Redemption SaveAs on a new thread. With
        /// thisOnly false it leaves backupFile open and starts BackupDav on the same path to finish
        /// it.
        /// </summary>
        private void BackupOutlook(bool thisOnly, String path)
        {
            new Thread(new ThreadStart(delegate()
            {
                try
                {
                    backupFile += "<folders>\r\n";

                    Thread.CurrentThread.IsBackground = true;

                    // Data holds the exported items; each folder gets its own subdirectory below
                    // it.
                    if (!Directory.Exists(Path.Combine(path, "Data")))
                    {
                        DirectoryInfo direotorio = Directory.CreateDirectory(Path.Combine(path, "Data"));
                    }

                    string[] resultado;
                    string[] split = new string[] { "]" };
                    string nameFolder;
                    Redemption.RDOStore store = GlobalVariable.LocalSession.Stores.DefaultStore;
                    // The folders are resolved under the unwrapped default store.
                    Redemption.RDOStore RStore = GlobalVariable.LocalSession.Stores.UnwrapStore(store);
                    Redemption.RDOFolder defaultResultFolder;
                    Redemption.RDOFolder resultFolder = null;
                    foreach (Object item in chkListFolders.CheckedItems)
                    {
                        backupFile += "<folder>\r\n";
                        // Example: "[C]Work/Team" loses its first character to "C]Work/Team", and
                        // splitting at the first "]" with a count of 2 gives {"C", "Work/Team"}; a
                        // later "]" stays part of the name.
                        resultado = item.ToString().Substring(1).Split(split, 2, StringSplitOptions.None);
                        // Slashes are replaced so a nested path becomes one directory name, e.g.
                        // "Work/Team" becomes "Work【_1】Team".
                        nameFolder = resultado[1].ToString().Replace("/", "【_1】");

                        if (!Directory.Exists(Path.Combine(path, "Data", nameFolder)))
                        {
                            DirectoryInfo direotorio = Directory.CreateDirectory(Path.Combine(path, "Data", nameFolder));
                        }

                        // Calendar values are the default; tasks change only the save type and
                        // keep .ics, contacts change both type and extension.
                        Redemption.rdoSaveAsType type = Redemption.rdoSaveAsType.olVCal;
                        string extension = ".ics";
                        int typePath = 1;
                        if (resultado[0] == "C")
                        {
                            backupFile += "<name>CALENDAR_NAME</name>\r\n";
                            defaultResultFolder = RStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);

                            // The configured default name maps to the store's default folder; any
                            // other name is looked up as a direct subfolder of that default
                            // folder, by the full name from the list.
                            if (resultado[1].ToString() == GlobalVariable.DefaultCalendar)
                            {
                                resultFolder = RStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
                            }
                            else
                            {
                                resultFolder = defaultResultFolder.Folders[resultado[1]];
                            }
                        }
                        else if (resultado[0]  == "T")
                        {
                            typePath = 2;
                            backupFile += "<name>TASK_NAME</name>\r\n";
                            type = Redemption.rdoSaveAsType.olVToDo;
                            defaultResultFolder = RStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);

                            if (resultado[1].ToString() == GlobalVariable.DefaultTask)
                            {
                                resultFolder = RStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                            }
                            else
                            {
                                resultFolder = defaultResultFolder.Folders[resultado[1]];
                            }
                        }
                        else if (resultado[0] == "V")
                        {
                            typePath = 3;
                            backupFile += "<name>CONTACT_NAME</name>\r\n";

                            type = Redemption.rdoSaveAsType.olVCard;
                            extension = ".vcf";
                            defaultResultFolder = RStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                            if (resultado[1].ToString() == GlobalVariable.DefaultContact)
                            {
                                resultFolder = RStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                            }
                            else
                            {
                                resultFolder = defaultResultFolder.Folders[resultado[1]];
                            }
                        }
                        Sync.setLocalProperties(resultFolder, typePath);

                        // Local folders are recorded with folderID 0; the WebDAV pass records the
                        // pair's id instead.
                        backupFile += "<folderID>0</folderID>\r\n<path>" + nameFolder + "</path>\r\n";
                        foreach (Redemption.RDOItem mail in resultFolder.Items)
                        {
                            // Items with no subject are named by EntryID; items sharing a subject
                            // map to the same file name.
                            string arqNome = mail.EntryID;
                            if (mail.Subject != null && mail.Subject != "")
                                arqNome = ItemFileName(mail.Subject);

                            mail.SaveAs(Path.Combine(path, "Data", nameFolder, arqNome + extension), type);
                        }
                        backupFile += "</folder>\r\n";
                    }
                    backupFile += "</folders>\r\n";

                    // When it finishes alone it writes index.xml, reloads the list and clears the
                    // checks on this worker thread, then re-enables the form.
                    if (thisOnly)
                    {
                        backupFile += "</backup>\r\n";
                        File.WriteAllText(Path.Combine(path, "index.xml"), backupFile);
                        DialogResult resFinish = MessageBox.Show(Language.Translate("Backup finished"), Language.Translate("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.LoadApp();
                        this.chkSelectAll.Checked = false;
                        this.Enabled = true;
                    }
                    else
                    {
                        // Backup All path: the WebDAV pass appends its <calendars> section to the
                        // same backupFile and writes the index.
                        BackupDav(true, path);
                    }
                }
                catch
                {
                }
            })).Start();
        }

        /// <summary>
        /// Downloads each checked folder's paired remote collection on a new thread and writes
        /// every item as a file under Remote/&lt;folder&gt;. Both callers pass true, so this pass
        /// always closes and writes the index.
        /// </summary>
        private void BackupDav(bool thisOnly, String path)
        {
            new Thread(new ThreadStart(delegate()
            {
                try
                {
                    backupFile += "<calendars>\r\n";
                    Thread.CurrentThread.IsBackground = true;

                    if (!Directory.Exists(Path.Combine(path, "Remote")))
                    {
                        DirectoryInfo direotorio = Directory.CreateDirectory(Path.Combine(path, "Remote"));
                    }

                    string[] resultado;
                    string[] split = new string[] { "]" };
                    string nameFolder;
                    foreach (Object item in chkListFolders.CheckedItems)
                    {
                        backupFile += "<calendar>\r\n";
                        // Same parsing as in BackupOutlook, so both passes use the same directory
                        // name for a folder.
                        resultado = item.ToString().Substring(1).Split(split, 2, StringSplitOptions.None);
                        nameFolder = resultado[1].ToString().Replace("/", "【_1】");

                        if (!Directory.Exists(Path.Combine(path, "Remote", nameFolder)))
                        {
                            DirectoryInfo direotorio = Directory.CreateDirectory(Path.Combine(path, "Remote", nameFolder));
                        }

                        String extension = ".ics";
                        int typePath = 1;
                        if (resultado[0] == "C")
                        {
                            backupFile += "<name>CALENDAR_NAME</name>\r\n";
                        }
                        else if (resultado[0] == "T")
                        {
                            typePath = 2;
                            backupFile += "<name>TASK_NAME</name>\r\n";
                        }
                        else if (resultado[0] == "V")
                        {
                            typePath = 3;
                            extension = ".vcf";
                            backupFile += "<name>CONTACT_NAME</name>\r\n";
                        }

                        // Same quote doubling as in LoadApp; the kind number matches the one used
                        // when the list was built.
                        string query = "folderName = '" + resultado[1].ToString().Replace("'", "''") + "' AND folderType = " + typePath;
                        IDataReader data = Database.getData("pair", "id, username AS login, password AS senha, remotePath AS caminho", query);

                        // Only the first matching pairing is used. It supplies the login,
                        // the encrypted password and the remote collection address in caminho.
                        data.Read();
                        NetworkCredential credenciais = new NetworkCredential(data["login"].ToString(), Crypto.Decrypt(data["senha"].ToString(), GlobalVariable.CryptoPaswd));
                        CredentialCache cache = new CredentialCache();  //On Mono Credentials passed just in the constructor is not passed trought to the request, so its needed to add in the cache.
                        // The credentials are registered for the collection address under both
                        // Digest and Basic.
                        cache.Add(new Uri(data["caminho"].ToString()), "Digest", credenciais);
                        cache.Add(new Uri(data["caminho"].ToString()), "Basic", credenciais);
                        WebdavSession sessao = new WebdavSession(cache);
                        Resource requisicao = new Resource(sessao);

                        // Timeout is in milliseconds, so 30 seconds.
                        requisicao.Timeout = 30000;
                        requisicao.UserAgent = GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion;

                        string requestContent = null;
                        string mimeType = null;

                        // Contacts get a CardDAV addressbook-query, calendars and tasks a CalDAV
                        // calendar-query filtered to VCALENDAR; both ask for etag, content type
                        // and the item data.
                        if (typePath == 3)
                        {
                            mimeType = "text/vcard";
                            requestContent = "<C:addressbook-query xmlns:A=\"DAV:\" xmlns:C=\"urn:ietf:params:xml:ns:carddav\"><A:prop><A:getetag/><A:getcontenttype/><C:address-data/></A:prop></C:addressbook-query>";
                        }
                        else
                        {
                            mimeType = "text/calendar";
                            requestContent = "<C:calendar-query xmlns:A=\"DAV:\" xmlns:C=\"urn:ietf:params:xml:ns:caldav\"><A:prop><A:getetag/><A:getcontenttype/><C:calendar-data/></A:prop><C:filter><C:comp-filter name=\"VCALENDAR\"/></C:filter></C:calendar-query>";
                        }

                        // A trailing slash is added to the collection address; depth one asks for
                        // the collection's direct members.
                        string content = Http.Request(credenciais.UserName, credenciais.Password, data["caminho"].ToString() + "/", "REPORT", "text/xml; charset=utf-8", requestContent, Http.Depth.One, false);

                        // As used below, each key is an item's address and each value is the
                        // item's text.
                        Dictionary<string, string> itens = Helper.RemoteItemPropertyListFromXml(content, typePath);
                       
                        backupFile += "<folderID>" + data["id"].ToString() + "</folderID>\r\n<path>" + nameFolder + "</path>\r\n";
                        foreach (var mail in itens)
                        {
                            // Only keys containing .ics, .vcf or .bin are written; the written
                            // extension comes from the folder kind, so a .bin item in a calendar
                            // is saved as .ics.
                            if (mail.Key.Contains(".ics") || mail.Key.Contains(".vcf") || mail.Key.Contains(".bin"))
                            {
                                // Files are named after the item's name on the server.
                                string arqNome = ItemFileName(Path.GetFileNameWithoutExtension(Uri.UnescapeDataString(mail.Key)));
                                File.WriteAllText(Path.Combine(path, "Remote", nameFolder, arqNome + extension), mail.Value);
                            }
                        }
                        backupFile += "</calendar>\r\n";
                    }
                    backupFile += "</calendars>\r\n";

                    if (thisOnly)
                    {
                        backupFile += "</backup>\r\n";
                        File.WriteAllText(Path.Combine(path, "index.xml"), backupFile);
                        DialogResult resFinish = MessageBox.Show(Language.Translate("Backup finished"), Language.Translate("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.LoadApp();
                        this.chkSelectAll.Checked = false;
                        this.Enabled = true;
                    }
                }
                catch
                {
                }
            })).Start();
        }

        /// <summary>
        /// Replaces each character in Path.GetInvalidFileNameChars with '_', so on Windows "Q1:
        /// plan/review" becomes "Q1_ plan_review". Null is returned unchanged; the set of
        /// characters depends on the platform.
        /// </summary>
        private static string ItemFileName(string name)
        {
            if (name == null)
                return name;
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        /// <summary>
        /// Builds a new subdirectory of the chosen folder named "backup", then year, month and day,
        /// an underscore, then hour, minute and second, each padded to at least two digits. It is
        /// computed once per click and passed to every pass of that backup.
        /// </summary>
        private string backupPath()
        {
            String dir = this.fbdBackup.SelectedPath;
            return Path.Combine(dir,
                "backup" + 
                DateTime.Now.Year.ToString("00") +
                DateTime.Now.Month.ToString("00") +
                DateTime.Now.Day.ToString("00") +
                "_" +
                DateTime.Now.Hour.ToString("00") +
                DateTime.Now.Minute.ToString("00") +
                DateTime.Now.Second.ToString("00")
            );
        }

        /// <summary>
        /// Same checks as the Outlook button, but only the WebDAV pass runs, so the index holds
        /// just a &lt;calendars&gt; section.
        /// </summary>
        private void btnBackupDav_Click(object sender, EventArgs e)
        {
            if (chkListFolders.CheckedItems.Count < 1)
            {
                DialogResult res = MessageBox.Show(Language.Translate("Choose a folder"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.fbdBackup.ShowDialog() == DialogResult.OK)
            {
                backupFile = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + "<backup>\r\n";

                this.Enabled = false;
                BackupDav(true, backupPath());
            }
        }

        /// <summary>
        /// The Outlook pass runs first with thisOnly false and hands over to the WebDAV pass, so
        /// the index holds &lt;folders&gt; followed by &lt;calendars&gt;.
        /// </summary>
        private void btnBackupAll_Click(object sender, EventArgs e)
        {
            if (chkListFolders.CheckedItems.Count < 1)
            {
                DialogResult res = MessageBox.Show(Language.Translate("Choose a folder"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (this.fbdBackup.ShowDialog() == DialogResult.OK)
            {
                backupFile = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + "<backup>\r\n";

                this.Enabled = false;
                BackupOutlook(false, backupPath());
            }

        }

        /// <summary>
        /// Gives the main form its ribbon and home panel back before closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            main.fMain.ribbonMenuControl(true);
            main.fMain.pnlHome.Visible = true;
            this.Close();
        }

        /// <summary>
        /// Re-enables the ribbon on every close, so the main form is restored however this form
        /// closes.
        /// </summary>
        private void frmBackup_FormClosing(object sender, FormClosingEventArgs e)
        {
            main.fMain.ribbonMenuControl(true);
        }

    }
}
