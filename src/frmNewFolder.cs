/*
 * Pairs a local folder of the current folder type (GlobalVariable.FolderType) with a remote folder
 * URL, display name, username, password and transfer type, and stores each pairing through
 * Database.insertData. On load, LocalTranslate sets all texts synchronously, then LoadApp runs on
 * a worker thread to fill the breadcrumb, the local folder list and the transfer type choices.
 * Save and Test Connection also do their work on new threads that read and write controls
 * directly. fillFolderList is shared by load, refresh, folder creation and save, and lists only
 * local folders that Database.dataCount finds no entry for under the current folder type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Strings = A.c302bc44e0a60370a761590187985e86c;

namespace nordaren
{
    public partial class frmNewFolder : Form
    {
        /// <summary>
        /// Success text shown by NewFolder after an insert; it is set per folder type in
        /// LocalTranslate, which the Load handler runs before any save can happen.
        /// </summary>
        private string addedMessage;

        public frmNewFolder()
        {
            InitializeComponent();
        }

        #region Init function
        /// <summary>
        /// base.OnLoad raises the Load event, so frmNewFolder_Load (and the worker thread it
        /// starts) runs before the control box is hidden and the window is maximized.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ControlBox = false;
            WindowState = FormWindowState.Maximized;
            BringToFront();
        }

        /// <summary>
        /// Runs on the worker thread started by frmNewFolder_Load and touches controls directly.
        /// Any exception shows its message in a box and skips the remaining steps, so a failure in
        /// fillFolderList leaves the transfer type list empty.
        /// </summary>
        private void LoadApp()
        {
            try
            {
                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, lblPathDel2, lblPath3);

                fillFolderList();

                cbTransferType.Items.Add(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1193)));
                cbTransferType.Items.Add(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1250)));
                cbTransferType.Items.Add(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1299)));
                cbTransferType.Items.Add(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1320)));
                // NewFolder stores SelectedIndex itself, so the order of the four Add calls fixes
                // the stored values 0 to 3; the default is the third entry, stored as 2.
                cbTransferType.SelectedIndex = 2;


                // Setting SelectedIndex to 0 on an empty ComboBox throws, so the first entry is
                // selected only when fillFolderList found at least one unpaired folder.
                if (cbOutlookFolder.Items.Count > 0)
                {
                    cbOutlookFolder.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                DialogResult dr = MessageBox.Show(ex.Message, Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1335)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Sets the fixed button and label texts, then the title, labels, breadcrumb parts and
        /// addedMessage for the current folder type.
        /// </summary>
        private void LocalTranslate()
        {
            lblPath1.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1346));

            btnTestConnection.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1355));
            btnCancel.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1384));
            btnSave.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1397));

            lblUsername.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1406));
            lblPassword.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1423));
            lblTransferType.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1440));
            btnRefresh.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1465));
            btnCreateFolder.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1480));
            lblRemoteDisplayName.Text= Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1493));


            // Only 1 and 2 have their own texts; every other value, including 0, takes the last
            // branch.
            if (GlobalVariable.FolderType == 1)
            {
                this.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1534));
                lblLocalFolder.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1557));
                lblRemoteUrl.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1600));
                addedMessage = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1641));
                lblPath2.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1668));
                lblPath3.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1534));
            }
            else if (GlobalVariable.FolderType == 2)
            {
                this.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1687));
                lblLocalFolder.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1702));
                lblRemoteUrl.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1737));
                addedMessage = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1770));
                lblPath2.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1789));
                lblPath3.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1687));
            }
            else
            {
                this.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1800));
                lblLocalFolder.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1821));
                lblRemoteUrl.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1862));
                addedMessage = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1901));
                lblPath2.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1926));
                lblPath3.Text = Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1800));
            }
        }
        #endregion

        /// <summary>
        /// Texts are translated here on the UI thread before the worker starts, so LoadApp only has
        /// to fill lists.
        /// </summary>
        private void frmNewFolder_Load(object sender, EventArgs e)
        {
            try
            {
                LocalTranslate();

                // This is a static setting, so it turns off cross-thread checks for every control
                // in the process, not only this form; LoadApp, NewFolder and TestConnection depend
                // on it to touch controls from worker threads.
                Control.CheckForIllegalCrossThreadCalls = false;
                Thread bgThread = new Thread(new ThreadStart(LoadApp));
                // A background thread does not keep the process alive if the application exits
                // while LoadApp is still running.
                bgThread.IsBackground = true;
                bgThread.Start();
            }
            catch (Exception ex)
            {
                DialogResult dr = MessageBox.Show(ex.Message, Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1335)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region Additional functions
        /// <summary>
        /// Rebuilds the list from scratch, so entries removed or paired since the last call
        /// disappear. Each local folder costs one Database.dataCount call; for example, five
        /// folders of which two are already paired under this type leave three entries.
        /// </summary>
        private void fillFolderList(string selected = null)
        {
            cbOutlookFolder.Items.Clear();
            foreach(string item in Helper.LocalFolders(GlobalVariable.FolderType))
            {
                string select = Strings.c260b1a763343106e608a7fc827a7ce19(708);
                // The same Replace pair is applied to every user value that this form concatenates
                // into query text, so the lookup here matches the values written by NewFolder.
                string where = Strings.c260b1a763343106e608a7fc827a7ce19(1943) + item.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(1982) + GlobalVariable.FolderType;
                if (Database.dataCount(select, where) < 1)
                {
                    cbOutlookFolder.Items.Add(item);
                }
            }
            // Only btnCreateFolder_Click passes a name, so the folder it just created becomes the
            // shown entry.
            if(selected != null)
            {
                cbOutlookFolder.Text = selected;
            }
        }
        #endregion

        #region Event functions
        /// <summary>
        /// Disabling the whole form blocks edits and a second save while NewFolder runs; NewFolder
        /// sets Enabled back to true on each of its return paths.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Enabled = false;
            Thread bgThread = new Thread(new ThreadStart(NewFolder));
            bgThread.IsBackground = true;
            bgThread.Start();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            fillFolderList();
        }
        /// <summary>
        /// Only the button is disabled, so the fields stay editable during the test; TestConnection
        /// re-enables the button and marks its own thread as background.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            btnTestConnection.Enabled = false;
            Thread bgThread = new Thread(new ThreadStart(TestConnection));
            bgThread.Start();
        }
        /// <summary>
        /// Shows the home panel of the main form before closing this one; the first breadcrumb part
        /// does the same.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            main.fMain.pnlHome.Visible = true;
            Close();
        }
        #endregion

        private void lblPath1_Click(object sender, EventArgs e)
        {
            main.fMain.pnlHome.Visible = true;
            Close();
        }

        /// <summary>
        /// Opens the folders form through the main form without closing this one.
        /// </summary>
        private void lblPath2_Click(object sender, EventArgs e)
        {
            main.fMain.openForm<frmFolders>(0, 0, false, true);
        }

        /// <summary>
        /// Asks for a folder name with a default text prefilled. On OK the local folder is created
        /// for the current type; on failure an error box is shown and the list is left as it was,
        /// on success the list is rebuilt with the new folder selected. Cancel does nothing.
        /// </summary>
        private void btnCreateFolder_Click(object sender, EventArgs e)
        {
            string folder = Strings.c260b1a763343106e608a7fc827a7ce19(2394);
            DialogResult dr = Helper.InputBox(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2431)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2456)), ref folder);
            if(dr == DialogResult.OK)
            {
                if(!Helper.CreateLocalFolder(folder, GlobalVariable.FolderType))
                {
                    DialogResult dr2 = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2319)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1335)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                fillFolderList(folder);
            }
        }

        #region Thread functions
        /// <summary>
        /// Runs on the worker thread from btnSave_Click. The local folder, URL, username and
        /// password are checked in that order, and the first empty one shows a warning and stops;
        /// the display name may be empty.
        /// </summary>
        private void NewFolder()
        {
            if(cbOutlookFolder.Text == "")
            {
                DialogResult dr = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2019)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2066)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Enabled = true;
                return;
            }
            if (txtDavFolderUrl.Text == "")
            {
                DialogResult dr = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2081)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2066)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Enabled = true;
                return;
            }
            if (txtUsername.Text == "")
            {
                DialogResult dr = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2126)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2066)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Enabled = true;
                return;
            }
            if (txtPassword.Text == "")
            {
                DialogResult dr = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2163)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2066)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Enabled = true;
                return;
            }
            // Refuses a second entry with the same local folder, URL and folder type, so the same
            // folder may still be paired with a different URL through other code paths.
            string querySelect = Strings.c260b1a763343106e608a7fc827a7ce19(2200) + cbOutlookFolder.Text.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(2241) + txtDavFolderUrl.Text.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(2280) + GlobalVariable.FolderType;
            if (Database.dataCount(Strings.c260b1a763343106e608a7fc827a7ce19(708), querySelect) > 0)
            {
                DialogResult drSelectError = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2319)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1335)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Enabled = true;
                return;
            }
            // Indexing Length-1 cannot fail here because an empty URL was rejected above.
            char lastDavFolderChar = txtDavFolderUrl.Text[txtDavFolderUrl.Text.Length-1];
            // Removes one trailing character when it equals the breadcrumb separator text; a URL
            // ending in two of them keeps one.
            if(lastDavFolderChar.ToString() == Strings.c260b1a763343106e608a7fc827a7ce19(2368))
            {
                txtDavFolderUrl.Text = txtDavFolderUrl.Text.Remove(txtDavFolderUrl.Text.Length - 1);
            }
            // Values go in the order local folder, URL, display name, username, password, then
            // folder type and transfer index; the password is encrypted with
            // GlobalVariable.CryptoPaswd before the Replace, so the stored text is the escaped
            // ciphertext.
            Database.insertData(Strings.c260b1a763343106e608a7fc827a7ce19(708), Strings.c260b1a763343106e608a7fc827a7ce19(735), Strings.c260b1a763343106e608a7fc827a7ce19(931) + cbOutlookFolder.Text.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(958) + txtDavFolderUrl.Text.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(958) + txtDavFolderDisplayName.Text.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(958) + txtUsername.Text.Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(958) + Crypto.Encrypt(txtPassword.Text, GlobalVariable.CryptoPaswd).Replace(Strings.c260b1a763343106e608a7fc827a7ce19(931), Strings.c260b1a763343106e608a7fc827a7ce19(953)) + Strings.c260b1a763343106e608a7fc827a7ce19(1057) + GlobalVariable.FolderType + Strings.c260b1a763343106e608a7fc827a7ce19(1062) + cbTransferType.SelectedIndex);
            main.fMain.updateStatusBar();
            DialogResult drInsert = MessageBox.Show(addedMessage, Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2371)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The folder just saved now has a matching entry, so the rebuilt list no longer offers
            // it.
            fillFolderList();
            txtDavFolderUrl.Text = "";
            txtUsername.Text = "";
            txtPassword.Text = "";
            
            Enabled = true;
        }
        /// <summary>
        /// Reads the current username, password and URL without validation, so empty fields are
        /// passed on as they are; the button is re-enabled after either message box closes.
        /// </summary>
        private void TestConnection()
        {
            Thread.CurrentThread.IsBackground = true;
            if (Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, txtDavFolderUrl.Text))
            {
                DialogResult drSelectError = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(3507)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(2371)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                DialogResult drSelectError = MessageBox.Show(Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(3474)), Language.Translate(Strings.c260b1a763343106e608a7fc827a7ce19(1335)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            btnTestConnection.Enabled = true;
        }
        #endregion
    }
}
