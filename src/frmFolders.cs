/*
 * Lists the folder pairings of one kind, chosen by GlobalVariable.FolderType, from the local
 * database in a grid. A right-click menu on a row can edit or delete the pairing, open its item
 * lists, import one .ics or .vcf file into the WebDAV server or the Outlook folder, or download
 * all remote items to disk. frmFolders_Load hides the grid and starts LoadApp on a background
 * thread, which reads the table and binds it on the UI thread. Clicking a row stores its id in
 * GlobalVariable.FolderID, and the delete, import and download actions look up the pairing by that
 * id. Network and Outlook work runs on separate threads, and clipboard and progress-bar updates go
 * back to the UI thread through Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Data.SQLite;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace nordaren
{
    public partial class frmFolders : Form
    {

        // Folder pairings (table pair) and their item sync state (table Item).
        private const string FoldersTable = "pair";
        /// <summary>
        /// Column names of the pair table; the grid columns are looked up by these same names after
        /// binding.
        /// </summary>
        private const string IdColumn = "id";
        private const string OutlookFolderColumn = "folderName";
        private const string DisplayNameColumn = "displayName";
        private const string UrlColumn = "remotePath";
        private const string TypeColumn = "transferType";
        private const string AuxiliaryColumn = "folderType";
        private const string DescriptionColumn = "Description";
        private const string UserNameColumn = "username";
        private const string PasswordColumn = "password";
        /// <summary>
        /// id must stay first: the click handlers read the pairing id from Cells[0] of the clicked
        /// row.
        /// </summary>
        private const string FolderListColumns = IdColumn + ", " + OutlookFolderColumn + ", " + DisplayNameColumn + ", " + UrlColumn + ", " + TypeColumn + ", " + AuxiliaryColumn;
        private const string DeleteSelectColumns = IdColumn;
        /// <summary>
        /// Columns the import and download actions need to reach the server and locate the Outlook
        /// folder for one pairing.
        /// </summary>
        private const string FolderSelectColumns = UserNameColumn + ", " + PasswordColumn + ", " + UrlColumn + ", " + OutlookFolderColumn;
        /// <summary>
        /// Filters are built by appending the numeric FolderID, so for pairing 7 the pair delete
        /// uses "id=7" and the item delete uses "folderID=7".
        /// </summary>
        private const string FolderIdFilter = "id=";
        private const string ItemsTable = "Item";
        private const string ItemsFolderIdFilter = "folderID=";
        // Transfer types as stored, and their names.
        private const string TypeValue1 = "0";
        /// <summary>
        /// Compared against the transferType column's ToString(); a stored value outside "0" to "3"
        /// gets no description.
        /// </summary>
        private const string TypeValue2 = "1";
        private const string TypeValue3 = "2";
        private const string TypeValue4 = "3";
        private const string TypeDescription1 = "Two Way";
        private const string TypeDescription2 = "Export Only";
        private const string TypeDescription3 = "Import Only";
        private const string TypeDescription4 = "Don't Transfer";
        // Texts.
        private const string OutlookFolderHeader = "Outlook folder";
        private const string DisplayNameHeader = "Display name";
        private const string UrlHeader = "URL";
        private const string DescriptionHeader = "Transfer type";
        private const string TaskFoldersTitle = "Tasks";
        private const string ContactFoldersTitle = "Address book";
        private const string ImportToServerCaption = "Import to server";
        private const string ImportToOutlookCaption = "Import to Outlook";
        private const string ServerItemsCaption = "Server items";
        private const string OutlookItemsCaption = "Outlook items";
        private const string ErrorTitle = "Service | Error";
        private const string InformationTitle = "Service | Information";
        private const string DeleteConfirmText = "Delete this folder pairing and its sync state?";
        private const string DeleteConfirmTitle = "Service | Delete";
        private const string ImportDoneText = "The file was imported.";
        private const string UploadFailedMessage = "The server did not store the file.";
        private const string CopyErrorQuestion = "Copy the error details to the clipboard?";
        private const string ErrorFileLabel = "File: ";
        private const string ErrorMessageLabel = "Error: ";
        private const string StackTraceLabel = "Stack trace: ";
        private const string FileContentLabel = "File content:";
        private const string CalendarFileFilter = "iCalendar (*.ics)|*.ics";
        private const string ContactFileFilter = "vCard (*.vcf)|*.vcf";
        // WebDAV.
        private const string PrimaryAuthScheme = "Basic";
        private const string SecondaryAuthScheme = "Digest";
        private const string PathSeparator = "/";
        /// <summary>
        /// Under HTTP conditional-request rules, If-None-Match: * makes the server refuse the PUT
        /// if a resource already exists at that URL, so the upload can only create.
        /// </summary>
        private const string NewResourceHeader = "If-None-Match: *";
        private const string CalendarContentType = "text/calendar; charset=utf-8";
        private const string ContactContentType = "text/vcard; charset=utf-8";
        private const string ReportMethod = "REPORT";
        private const string CalendarReportType = "application/xml; charset=utf-8";
        private const string ContactReportType = "application/xml; charset=utf-8";
        /// <summary>
        /// CalDAV REPORT body asking for each calendar object's ETag and calendar data, filtered on
        /// the VCALENDAR component.
        /// </summary>
        private const string CalendarReportBody = @"<?xml version=""1.0"" encoding=""utf-8""?><c:calendar-query xmlns:d=""DAV:"" xmlns:c=""urn:ietf:params:xml:ns:caldav""><d:prop><d:getetag/><c:calendar-data/></d:prop><c:filter><c:comp-filter name=""VCALENDAR""/></c:filter></c:calendar-query>";
        /// <summary>
        /// CardDAV REPORT body asking for each address object's ETag and vCard data.
        /// </summary>
        private const string ContactReportBody = @"<?xml version=""1.0"" encoding=""utf-8""?><card:addressbook-query xmlns:d=""DAV:"" xmlns:card=""urn:ietf:params:xml:ns:carddav""><d:prop><d:getetag/><card:address-data/></d:prop></card:addressbook-query>";
        /// <summary>
        /// The download keeps only items whose key contains one of these two extensions anywhere in
        /// it.
        /// </summary>
        private const string CalendarExtension = ".ics";
        private const string ContactExtension = ".vcf";

        /// <summary>
        /// Runs before the Load event handler; the form shows without its control box and fills its
        /// parent maximized.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            this.BringToFront();
        }

        /// <summary>
        /// Runs on the background thread started by frmFolders_Load, and again on the UI thread
        /// after a delete. Any failure is swallowed, which leaves the grid hidden on first load.
        /// </summary>
        private void LoadApp()
        {
            try
            {
                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2);

                // The filter is built from the current kind, so with FolderType 2 it is
                // "FolderType=2".
                var dr = Database.getData(FoldersTable, FolderListColumns, "FolderType=" + GlobalVariable.FolderType);
                var dtFolder = new DataTable();
                dtFolder.Load(dr);
                // Binding and column setup must run on the UI thread; when LoadApp is already on
                // that thread, as after a delete, Invoke runs the delegate directly.
                dgFolder.Invoke(new Action(delegate
                    {
                        dgFolder.BorderStyle = BorderStyle.None;
                        dgFolder.RowHeadersVisible = false;
                        // The Description column is added to the table before it is bound, so the
                        // grid creates a visible column for it that the loop below fills.
                        DataColumn colDescription = dtFolder.Columns.Add(DescriptionColumn, typeof(string));
                        dgFolder.DataSource = dtFolder;
                        dgFolder.AllowUserToAddRows = false;
                        dgFolder.ReadOnly = true;
                        dgFolder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dgFolder.Columns[IdColumn].Visible = false;
                        // Each visible column gets a share of the grid's width from
                        // Helper.PercentageToInt: 30, 29, 20 and 20, which total 99.
                        dgFolder.Columns[OutlookFolderColumn].Width = Helper.PercentageToInt(dgFolder.Width, 30);
                        dgFolder.Columns[DisplayNameColumn].Width = Helper.PercentageToInt(dgFolder.Width, 29);
                        dgFolder.Columns[UrlColumn].Width = Helper.PercentageToInt(dgFolder.Width, 20);
                        dgFolder.Columns[DescriptionColumn].Width = Helper.PercentageToInt(dgFolder.Width, 20);
                        dgFolder.Columns[OutlookFolderColumn].HeaderText = Language.Translate(OutlookFolderHeader);
                        dgFolder.Columns[DisplayNameColumn].HeaderText = Language.Translate(DisplayNameHeader);
                        dgFolder.Columns[UrlColumn].HeaderText = Language.Translate(UrlHeader);
                        dgFolder.Columns[DescriptionColumn].HeaderText = Language.Translate(DescriptionHeader);
                        // Turns each stored transfer type into its translated name: "0" Two Way,
                        // "1" Export Only, "2" Import Only, "3" Don't Transfer.
                        foreach (DataRow row in dtFolder.Rows)
                        {
                            if (row[TypeColumn].ToString() == TypeValue1)
                            {
                                row[DescriptionColumn] = Language.Translate(TypeDescription1);
                            }
                            if (row[TypeColumn].ToString() == TypeValue2)
                            {
                                row[DescriptionColumn] = Language.Translate(TypeDescription2);
                            }
                            if (row[TypeColumn].ToString() == TypeValue3)
                            {
                                row[DescriptionColumn] = Language.Translate(TypeDescription3);
                            }
                            if (row[TypeColumn].ToString() == TypeValue4)
                            {
                                row[DescriptionColumn] = Language.Translate(TypeDescription4);
                            }
                        }
                    }));
                // The type columns are hidden only after the loop above has read them. (Removing
                // them from the bound table leaves Mono's grid painting columns that are gone.)
                dgFolder.Columns[AuxiliaryColumn].Visible = false;
                dgFolder.Columns[TypeColumn].Visible = false;
                dgFolder.Visible = true;
            }
            catch
            {
            }
        }

        private void frmFolders_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid stays hidden until LoadApp has bound and formatted it, so the raw table
                // columns are never shown.
                dgFolder.Visible = false;
                dgFolder.DefaultCellStyle.SelectionBackColor = Color.LightSkyBlue;
                LocalTranslate();
                // Cross-thread checks are turned off for the form, so the worker threads below set
                // control properties such as Visible and Enabled directly.
                CheckForIllegalCrossThreadCalls = false;
                // The grid is sized to 80 percent of the form width before LoadApp divides that
                // width among the columns.
                dgFolder.Width = Helper.PercentageToInt(this.Width, 80);

                // Background thread, so the process can exit even if the database read is still
                // running.
                new Thread(LoadApp) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                var dialogResult = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #region LocalTranslate
        /// <summary>
        /// Sets the breadcrumb and window title for FolderType 1, 2 or 3; any other value keeps the
        /// designer text "Connections". The menu captions are translated on every call.
        /// </summary>
        void LocalTranslate()
        {
            lblPath1.Text = Language.Translate("Home");
            if (GlobalVariable.FolderType == 1)
            {
                lblPath2.Text = Language.Translate("Connections");
                this.Text = Language.Translate("Connections");
            }
            if (GlobalVariable.FolderType == 2)
            {
                lblPath2.Text = Language.Translate(TaskFoldersTitle);
                this.Text = Language.Translate(TaskFoldersTitle);
            }
            if (GlobalVariable.FolderType == 3)
            {
                lblPath2.Text = Language.Translate(ContactFoldersTitle);
                this.Text = Language.Translate(ContactFoldersTitle);
            }
            cmImportToServer.Text = Language.Translate(ImportToServerCaption);
            cmImportToOutlook.Text = Language.Translate(ImportToOutlookCaption);
            cmEdit.Text = Language.Translate("Edit");
            cmDelete.Text = Language.Translate("Delete");
            cmServerItems.Text = Language.Translate(ServerItemsCaption);
            cmOutlookItems.Text = Language.Translate(OutlookItemsCaption);
        }
        #endregion
        /// <summary>
        /// Double-clicking a row with the left button stores its id and opens the edit form for
        /// that pairing.
        /// </summary>
        private void dgFolder_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {

                    // Cells[0] is the hidden id column; a header double-click gives RowIndex -1,
                    // the indexer throws, and the empty catch ignores it.
                    GlobalVariable.FolderID = Convert.ToInt32(dgFolder.Rows[e.RowIndex].Cells[0].Value);
                    main.fMain.openForm<frmEditFolder>();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Right-clicking a row selects only that row, shows the menu at the cursor and records the
        /// row's id for the menu actions.
        /// </summary>
        private void dgFolder_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    dgFolder.ClearSelection();
                    dgFolder.Rows[e.RowIndex].Selected = true;
                    cmRight.Show(MousePosition);
                    // The menu is not modal, so FolderID is set before the user can pick an item
                    // even though it is assigned after Show.
                    GlobalVariable.FolderID = Convert.ToInt32(dgFolder.Rows[e.RowIndex].Cells[0].Value);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Clears the highlight from the right-click whether or not a menu item was chosen.
        /// </summary>
        private void cmRight_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            dgFolder.ClearSelection();
        }

        /// <summary>
        /// The edit form is opened for whichever pairing FolderID last held.
        /// </summary>
        private void cmEdit_Click(object sender, EventArgs e)
        {
            main.fMain.openForm<frmEditFolder>();
        }

        /// <summary>
        /// Deletes only after the user answers Yes; the confirmation is shown outside the try, so
        /// only the database steps and the reload are covered by the error box.
        /// </summary>
        private void cmDelete_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show(Language.Translate(DeleteConfirmText), Language.Translate(DeleteConfirmTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            try
            {

                if (dialogResult == DialogResult.Yes)
                {
                    var dr = Database.getData(FoldersTable, DeleteSelectColumns, FolderIdFilter + GlobalVariable.FolderID);
                    var folder = dr.Read();
                    // The pairing row is removed first, then every Item row with the same
                    // folderID, so no sync state is left for a deleted pairing.
                    Database.deleteData(FoldersTable, FolderIdFilter + GlobalVariable.FolderID);
                    Database.deleteData(ItemsTable, ItemsFolderIdFilter + GlobalVariable.FolderID);
                    main.fMain.updateStatusBar();
                    // Reloads the grid on the UI thread so the deleted row disappears, after the
                    // status bar has been refreshed.
                    LoadApp();
                }

            }
            catch (Exception ex)
            {
                var dialogResult1 = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the server item list for the pairing in FolderID; failures opening the form are
        /// shown as an error box.
        /// </summary>
        private void cmServerItems_Click(object sender, EventArgs e)
        {
            try
            {
                main.fMain.openForm<frmServerItems>();
            }
            catch (Exception ex)
            {
                var dialogResult = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Calendar and task folders import .ics files; only the address book, FolderType 3,
        /// imports .vcf.
        /// </summary>
        private void cmImportToServer_Click(object sender, EventArgs e)
        {
            if (GlobalVariable.FolderType != 3)
            {
                ofdImportToServer.Filter = CalendarFileFilter;
            }
            else
            {
                ofdImportToServer.Filter = ContactFileFilter;
            }
            DialogResult openFileDialogResult = ofdImportToServer.ShowDialog();
        }

        /// <summary>
        /// FileOk fires once a file is chosen; the upload then runs on a new foreground thread, so
        /// the dialog closes at once and the process waits for the upload to end.
        /// </summary>
        private void ofdImportToServer_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                new Thread(delegate()
                {
                    try
                    {
                        var dr = Database.getData(FoldersTable, FolderSelectColumns, FolderIdFilter + GlobalVariable.FolderID);
                        var folder = dr.Read();
                        // The stored password is decrypted with GlobalVariable.CryptoPaswd; the
                        // same credential is registered for Basic and Digest on the folder URL so
                        // either challenge from the server is answered.
                        NetworkCredential _NetworkCredential = new NetworkCredential(dr[UserNameColumn].ToString(), Crypto.Decrypt(dr[PasswordColumn].ToString(), GlobalVariable.CryptoPaswd));
                        CredentialCache _CredentialCache = new CredentialCache();
                        _CredentialCache.Add(new Uri(dr[UrlColumn].ToString()), PrimaryAuthScheme, _NetworkCredential);
                        _CredentialCache.Add(new Uri(dr[UrlColumn].ToString()), SecondaryAuthScheme, _NetworkCredential);
                        Independentsoft.Webdav.WebdavSession wdSession = new Independentsoft.Webdav.WebdavSession(_CredentialCache);
                        Independentsoft.Webdav.Resource wdResource = new Independentsoft.Webdav.Resource(wdSession);

                        // Timeout is 30000 ms, so each request waits up to 30 seconds.
                        wdResource.Timeout = 30000;
                        wdResource.UserAgent = GlobalVariable.ProductName + PathSeparator + GlobalVariable.ProductVersion;
                        if (!wdResource.Exists(dr[UrlColumn].ToString() + PathSeparator + Path.GetFileName(ofdImportToServer.FileName)))
                        {
                            string[] newHeader = { NewResourceHeader };
                            wdResource.RequestHeader = newHeader;
                        }
                        // The content type follows the same rule as the file filter: vCard only
                        // for the address book.
                        if (GlobalVariable.FolderType != 3)
                        {
                            wdResource.ContentType = CalendarContentType;
                        }
                        else
                        {
                            wdResource.ContentType = ContactContentType;
                        }
                        wdResource.UserAgent = GlobalVariable.ProductName;
                        // Uploads the local file's bytes to the target URL built above.
                        wdResource.Upload(dr[UrlColumn].ToString() + PathSeparator + Path.GetFileName(ofdImportToServer.FileName), ofdImportToServer.FileName);
                        wdResource.ContentType = null;
                        // Only 201 Created or 204 No Content count as stored; any other status
                        // throws, which leads to the error dialog below.
                        if(wdResource.HttpWebResponse.StatusCode != HttpStatusCode.Created)
                        {
                            if(wdResource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent)
                            {
                                throw new Exception(UploadFailedMessage);
                            }
                        }
                        
                        var dialogResult = MessageBox.Show(Language.Translate(ImportDoneText), Language.Translate(InformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    catch (Exception ex)
                    {
                        // Generate error message to the user.
                        var errorMessage = ErrorFileLabel + Path.GetFileName(ofdImportToServer.FileName) + Environment.NewLine + Environment.NewLine + ErrorMessageLabel + ex.Message + Environment.NewLine + StackTraceLabel + ex.StackTrace;
                        // The dialog shows the message; on Yes the clipboard gets the file name,
                        // message, stack trace and the file text.
                        var dialogResult = MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + Language.Translate(CopyErrorQuestion), Language.Translate(ErrorTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                        if (dialogResult == DialogResult.Yes)
                        {
                            string fileContent = null;
                            try
                            {
                                // A failed read is ignored and fileContent stays null, so the
                                // clipboard text ends with the label and nothing after it.
                                fileContent = File.ReadAllText(ofdImportToServer.FileName);
                            }
                            catch
                            {

                            }
                            // The clipboard needs an STA thread, and a new Thread is MTA by
                            // default, so the copy is done on the form's UI thread.
                            Invoke(new Action(() =>
                            {
                                string messageerror = errorMessage + Environment.NewLine + Environment.NewLine + FileContentLabel + Environment.NewLine + fileContent;
                                Clipboard.SetText(messageerror);
                            }));
                        }
                    }

                }).Start();

            }
            catch (Exception ex)
            {
                var dialogResult = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Asks for a target folder, locks the menu and shows the progress bar, then downloads on a
        /// background thread; the menu item starts hidden in the designer.
        /// </summary>
        private void cmDownloadAllRemoteItems_Click(object sender, EventArgs e)
        {
            if (fbdDownload.ShowDialog() == DialogResult.OK)
            {
                cmRight.Enabled = false;
                pbar.Visible = true;
                pbar.Minimum = 0;
                // Maximum stays 0 until the number of remote items is known.
                pbar.Maximum = 0;
                pbar.Value = 0;
                pbar.Update();
                new Thread(DownloadAllRemoteItems) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Fetches every item of the selected pairing with one REPORT request and writes each
        /// calendar or vCard item as a file in the chosen folder.
        /// </summary>
        private void DownloadAllRemoteItems()
        {
            try
            {
                var dr = Database.getData(FoldersTable, FolderSelectColumns, FolderIdFilter + GlobalVariable.FolderID);
                var folder = dr.Read();
                NetworkCredential _NetworkCredential = new NetworkCredential(dr[UserNameColumn].ToString(), Crypto.Decrypt(dr[PasswordColumn].ToString(), GlobalVariable.CryptoPaswd));
                Independentsoft.Webdav.WebdavSession Session = new Independentsoft.Webdav.WebdavSession(new CredentialCache { { new Uri(dr[UrlColumn].ToString()), PrimaryAuthScheme, _NetworkCredential },{ new Uri(dr[UrlColumn].ToString()), SecondaryAuthScheme, _NetworkCredential } });
                string mimetype = null;
                string xmlBody = null;
                // FolderType 3 uses the CardDAV address-book query; every other kind uses the
                // CalDAV calendar query.
                if (GlobalVariable.FolderType != 3)
                {
                    mimetype = CalendarReportType;
                    xmlBody = CalendarReportBody;
                }
                else
                {
                    //CardDav
                    mimetype = ContactReportType;
                    xmlBody = ContactReportBody;
                }
                // REPORT with Depth 1 on the folder URL, so the server answers for the folder's
                // direct members.
                string response = Http.Request(dr[UserNameColumn].ToString(), Crypto.Decrypt(dr[PasswordColumn].ToString(), GlobalVariable.CryptoPaswd), dr[UrlColumn].ToString(), ReportMethod, mimetype, xmlBody, Http.Depth.One, false);
                // Parses the multistatus reply into key/value pairs; the key becomes the file name
                // and the value the file text.
                var remoteItems = Helper.RemoteItemPropertyListFromXml(response, GlobalVariable.FolderType);
                // File writing and progress updates run inside Invoke on the UI thread, so the
                // form does not respond to input until all files are written.
                Invoke(new Action(() =>
                {
                    pbar.Maximum = remoteItems.Count;
                    int i = 0;
                    foreach (KeyValuePair<string, string> item in remoteItems)
                    {
                        // The counter rises for every item, skipped ones included, so pbar.Value
                        // tracks position in the list and never exceeds Maximum, the item count.
                        i++;
                        if (!item.Key.Contains(CalendarExtension))
                        {
                            if (!item.Key.Contains(ContactExtension))
                            {
                                continue;
                            }
                        }
                        // An item key holding a rooted path would make Path.Combine return that
                        // path alone, and one with ".." would leave the folder; IsInsideFolder
                        // rejects both before any write.
                        string targetPath = Path.Combine(fbdDownload.SelectedPath, item.Key);
                        if (!IsInsideFolder(fbdDownload.SelectedPath, targetPath))
                        {
                            continue;
                        }
                        // An existing file of the same name in the folder is overwritten.
                        File.WriteAllText(targetPath, item.Value);
                        pbar.Value = i;
                    }
                    // The UI thread pauses one second with the filled bar shown, then hides it.
                    Thread.Sleep(1000);
                    pbar.Visible = false;
                }));
            }
            catch (Exception ex)
            {
                var dialogResult = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Reached after success and after the error box alike, so the menu is always unlocked.
            cmRight.Enabled = true;
        }

        /// <summary>
        /// True only if path resolves to baseFolder or something below it. With base C:\dl the root
        /// is C:\dl\; C:\dl\a.ics passes, while C:\dl\..\a.ics resolves to C:\a.ics and fails.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder);
            // Adding the separator keeps a sibling such as C:\dl2\a.ics from matching the prefix
            // C:\dl.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // Ordinal and case-insensitive, so C:\DL\a.ics and C:\dl\a.ics are treated as the same
            // folder.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Clicking the Home breadcrumb shows the main form's home panel and closes this form.
        /// </summary>
        private void lblPath1_Click(object sender, EventArgs e)
        {
            main.fMain.pnlHome.Visible = true;
            this.Close();
        }

        /// <summary>
        /// Opens the Outlook item list for the pairing in FolderID; errors opening it are shown as
        /// a message box.
        /// </summary>
        private void cmOutlookItems_Click(object sender, EventArgs e)
        {
            try
            {
                main.fMain.openForm<frmOutlookItems>();
            }
            catch (Exception ex)
            {
                var dialogResult = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Uses the same extension rule as the server import: .vcf only for the address book, .ics
        /// otherwise.
        /// </summary>
        private void cmImportToOutlook_Click(object sender, EventArgs e)
        {
            if (GlobalVariable.FolderType != 3)
            {
                ofdImportToOutlook.Filter = CalendarFileFilter;
            }
            else
            {
                ofdImportToOutlook.Filter = ContactFileFilter;
            }

            DialogResult openFileDialogResult = ofdImportToOutlook.ShowDialog();
        }

        /// <summary>
        /// Imports the chosen file as one new Outlook item on a new foreground thread; the item
        /// kind and import format follow FolderType.
        /// </summary>
        private void ofdImportToOutlook_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                new Thread(delegate()
                {
                    try
                    {
                        var dr = Database.getData(FoldersTable, FolderSelectColumns, FolderIdFilter + GlobalVariable.FolderID);
                        var folder = dr.Read();

                        // Logon with no arguments opens the profile's session before any folder is
                        // looked up.
                        Redemption.RDOSession Outlook = new Redemption.RDOSession();
                        Outlook.Logon();
                        Redemption.RDOFolder folderOutlookHead;
                        Redemption.RDOFolder folderOutlook = null;
                        // FolderType 1 writes an appointment, 2 a task, and any other value a
                        // contact.
                        if (GlobalVariable.FolderType == 1)
                        {
                            folderOutlookHead = Outlook.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
                            // A pairing whose stored folder name matches the default calendar name
                            // uses the default folder; any other name is looked up as a subfolder
                            // of it by name.
                            if (dr[OutlookFolderColumn].ToString() == GlobalVariable.DefaultCalendar)
                            {
                                folderOutlook = Outlook.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
                            }
                            else
                                folderOutlook = folderOutlookHead.Folders[dr[OutlookFolderColumn]];
                            // A new appointment is added to the folder, filled from the .ics file
                            // as iCalendar, then saved.
                            Redemption.RDOAppointmentItem newItemCal = (Redemption.RDOAppointmentItem)folderOutlook.Items.Add(Redemption.rdoItemType.olAppointmentItem);
                            newItemCal.Import(ofdImportToOutlook.FileName, Redemption.rdoSaveAsType.olICal);
                            newItemCal.Save();
                        }
                        else if (GlobalVariable.FolderType == 2)
                        {
                            folderOutlookHead = Outlook.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                            if (dr[OutlookFolderColumn].ToString() == GlobalVariable.DefaultTask)
                            {
                                folderOutlook = Outlook.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                            }
                            else
                                folderOutlook = folderOutlookHead.Folders[dr[OutlookFolderColumn]];
                            // Task import reads the file as a VTODO, so a .ics file holding only
                            // events fails here and reaches the error dialog.
                            Redemption.RDOTaskItem newItemTask = (Redemption.RDOTaskItem)folderOutlook.Items.Add(Redemption.rdoItemType.olTaskItem);
                            newItemTask.Import(ofdImportToOutlook.FileName, Redemption.rdoSaveAsType.olVToDo);
                            newItemTask.Save();
                        }
                        else
                        {
                            // Contacts use the default contacts folder as the parent for a named
                            // subfolder, as the other two kinds do.
                            folderOutlookHead = Outlook.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                            if (dr[OutlookFolderColumn].ToString() == GlobalVariable.DefaultTask)
                            {
                                folderOutlook = Outlook.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                            }
                            else
                                folderOutlook = folderOutlookHead.Folders[dr[OutlookFolderColumn]];
                            // The new contact is filled from the vCard file and saved.
                            Redemption.RDOContactItem newItemContact = (Redemption.RDOContactItem)folderOutlook.Items.Add(Redemption.rdoItemType.olContactItem);
                            newItemContact.Import(ofdImportToOutlook.FileName, Redemption.rdoSaveAsType.olVCard);
                            newItemContact.Save();
                        }

                        // Reached only if the Outlook steps threw no exception.
                        var dialogResult = MessageBox.Show(Language.Translate(ImportDoneText), Language.Translate(InformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    catch (Exception ex)
                    {
                        // Generate error message to the user.
                        var errorMessage = ErrorFileLabel + Path.GetFileName(ofdImportToOutlook.FileName) + Environment.NewLine + Environment.NewLine + ErrorMessageLabel + ex.Message + Environment.NewLine + StackTraceLabel + ex.StackTrace;
                        // Same error flow as the server import: on Yes the clipboard gets the
                        // details plus the file text.
                        var dialogResult = MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + Language.Translate(CopyErrorQuestion), Language.Translate(ErrorTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                        if (dialogResult == DialogResult.Yes)
                        {
                            string fileContent = null;
                            try
                            {
                                // A read failure is ignored and the clipboard text is sent without
                                // file content.
                                fileContent = File.ReadAllText(ofdImportToOutlook.FileName);
                            }
                            catch
                            {

                            }
                            // The clipboard needs an STA thread, so the copy is done on the form's
                            // UI thread.
                            Invoke(new Action(() =>
                            {
                                string messageerror = errorMessage + Environment.NewLine + Environment.NewLine + FileContentLabel + Environment.NewLine + fileContent;
                                Clipboard.SetText(messageerror);
                            }));
                        }
                    }
                }).Start();

            }
            catch (Exception ex)
            {
                var dialogResult = MessageBox.Show(ex.Message, Language.Translate(ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

    }

}
