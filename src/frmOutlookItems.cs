/*
 * Lists the items of one local Outlook calendar, task or contact folder in a grid, shows whether
 * each has a backup record in the database, and lets the user delete, export or delete-and-log an
 * item. The Load handler hides the grid and runs LoadApp on a background thread. LoadApp resolves
 * the folder through Redemption, keeps its item collection in localItems, and fills the grid
 * through Invoke. Selection events keep dgItemsRow current, and every action looks up its item
 * from that row's first cell. FormClosing releases localItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace nordaren
{
    public class frmOutlookItems : Form
    {
        IContainer components;
        Label lblPathDel2;
        Label lblPath2;
        Label lblPathDel1;
        Label lblPath3;
        Label lblPath1;
        SaveFileDialog svgExport;
        ContextMenuStrip cmRight;
        ToolStripMenuItem cmDeleteItem;
        ToolStripMenuItem cmdDeleteItemAndLog;
        ToolStripMenuItem cmExportItem;
        DataGridView dgItems;
        PictureBox pbLoading;
        PictureBox pbxFornBg;

        /// <summary>
        /// Row that the context-menu actions, the Delete key and export act on; it is null until a
        /// row has been selected.
        /// </summary>
        DataGridViewRow dgItemsRow;
        /// <summary>
        /// Item collection of the shown folder, set by LoadApp and released in FormClosing; every
        /// Find call in this form goes through it.
        /// </summary>
        Redemption.RDOItems localItems;

        public frmOutlookItems()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the breadcrumb labels, the context menu, the grid and the two picture boxes, and
        /// wires their events. The grid gets its columns at runtime in LoadApp, not here.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOutlookItems));
            this.lblPathDel2 = new Label();
            this.lblPath2 = new Label();
            this.lblPathDel1 = new Label();
            this.lblPath3 = new Label();
            this.lblPath1 = new Label();
            this.svgExport = new SaveFileDialog();
            this.cmRight = new ContextMenuStrip(this.components);
            this.cmDeleteItem = new ToolStripMenuItem();
            this.cmdDeleteItemAndLog = new ToolStripMenuItem();
            this.cmExportItem = new ToolStripMenuItem();
            this.dgItems = new DataGridView();
            this.pbLoading = new PictureBox();
            this.pbxFornBg = new PictureBox();
            this.cmRight.SuspendLayout();
            ((ISupportInitialize)(this.dgItems)).BeginInit();
            ((ISupportInitialize)(this.pbLoading)).BeginInit();
            ((ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPathDel2
            // 
            this.lblPathDel2.AutoSize = true;
            this.lblPathDel2.BackColor = Color.Transparent;
            this.lblPathDel2.Font = new Font(Control.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel2.ForeColor = Color.LightGray;
            this.lblPathDel2.Location = new Point(255, 27);
            this.lblPathDel2.Name = "lblPathDel2";
            this.lblPathDel2.Size = new Size(15, 22);
            this.lblPathDel2.TabIndex = 56;
            this.lblPathDel2.Text = "/";
            // 
            // lblPath2
            // 
            this.lblPath2.AutoSize = true;
            this.lblPath2.BackColor = Color.Transparent;
            this.lblPath2.Cursor = Cursors.Hand;
            this.lblPath2.Font = new Font(Control.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblPath2.ForeColor = Color.SkyBlue;
            this.lblPath2.Location = new Point(157, 27);
            this.lblPath2.Name = "lblPath2";
            this.lblPath2.Size = new Size(96, 22);
            this.lblPath2.TabIndex = 55;
            this.lblPath2.Text = "Calendars";
            this.lblPath2.Click += new EventHandler(this.lblPath2_Click);
            // 
            // lblPathDel1
            // 
            this.lblPathDel1.AutoSize = true;
            this.lblPathDel1.BackColor = Color.Transparent;
            this.lblPathDel1.Font = new Font(Control.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel1.ForeColor = Color.LightGray;
            this.lblPathDel1.Location = new Point(142, 27);
            this.lblPathDel1.Name = "lblPathDel1";
            this.lblPathDel1.Size = new Size(15, 22);
            this.lblPathDel1.TabIndex = 54;
            this.lblPathDel1.Text = "/";
            // 
            // lblPath3
            // 
            this.lblPath3.AutoSize = true;
            this.lblPath3.BackColor = Color.Transparent;
            this.lblPath3.Font = new Font(Control.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblPath3.ForeColor = Color.LightGray;
            this.lblPath3.Location = new Point(273, 27);
            this.lblPath3.Name = "lblPath3";
            this.lblPath3.Size = new Size(128, 22);
            this.lblPath3.TabIndex = 53;
            this.lblPath3.Text = "Local Items";
            // 
            // lblPath1
            // 
            this.lblPath1.AutoSize = true;
            this.lblPath1.BackColor = Color.Transparent;
            this.lblPath1.Font = new Font(Control.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblPath1.ForeColor = Color.SkyBlue;
            this.lblPath1.Location = new Point(80, 27);
            this.lblPath1.Name = "lblPath1";
            this.lblPath1.Size = new Size(61, 22);
            this.lblPath1.TabIndex = 52;
            this.lblPath1.Text = "Folders";
            this.lblPath1.Click += new EventHandler(this.lblPath1_Click);
            // 
            // svgExport
            // 
            this.svgExport.FileOk += new CancelEventHandler(this.svgExport_FileOk);
            // 
            // cmRight
            // 
            this.cmRight.Items.AddRange(new ToolStripItem[] {
            this.cmDeleteItem,
            this.cmdDeleteItemAndLog,
            this.cmExportItem});
            this.cmRight.Name = "cmRight";
            this.cmRight.Size = new Size(172, 70);
            // 
            // cmDeleteItem
            // 
            this.cmDeleteItem.Name = "cmDeleteItem";
            this.cmDeleteItem.Size = new Size(171, 22);
            this.cmDeleteItem.Text = "Delete";
            this.cmDeleteItem.Click += new EventHandler(this.cmDeleteItem_Click);
            // 
            // cmdDeleteItemAndLog
            // 
            this.cmdDeleteItemAndLog.Name = "cmdDeleteItemAndLog";
            this.cmdDeleteItemAndLog.Size = new Size(171, 22);
            this.cmdDeleteItemAndLog.Text = "Delete and log";
            this.cmdDeleteItemAndLog.Click += new EventHandler(this.cmdDeleteItemAndLog_Click);
            // 
            // cmExportItem
            // 
            this.cmExportItem.Name = "cmExportItem";
            this.cmExportItem.Size = new Size(171, 22);
            this.cmExportItem.Text = "Export";
            this.cmExportItem.Click += new EventHandler(this.cmExportItem_Click);
            // 
            // dgItems
            // 
            this.dgItems.BackgroundColor = Color.White;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font(Control.DefaultFont.FontFamily, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgItems.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font(Control.DefaultFont.FontFamily, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgItems.DefaultCellStyle = cellStyle;
            this.dgItems.GridColor = Color.LightGray;
            this.dgItems.Location = new Point(103, 89);
            this.dgItems.Name = "dgItems";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font(Control.DefaultFont.FontFamily, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgItems.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgItems.Size = new Size(643, 273);
            this.dgItems.TabIndex = 59;
            this.dgItems.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgItems_CellMouseClick);
            this.dgItems.SelectionChanged += new EventHandler(this.dgItems_SelectionChanged);
            this.dgItems.KeyDown += new KeyEventHandler(this.dgItems_KeyDown);
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pbLoading.BackColor = Color.Gray;
            this.pbLoading.BackgroundImageLayout = ImageLayout.Center;
            this.pbLoading.Image = global::nordaren.Properties.Resources.loading_bar;
            this.pbLoading.Location = new Point(199, 151);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new Size(683, 295);
            this.pbLoading.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbLoading.TabIndex = 60;
            this.pbLoading.TabStop = false;
            // 
            // pbxFornBg
            // 
            this.pbxFornBg.Image = ((Image)(resources.GetObject("pbxFornBg.Image")));
            this.pbxFornBg.Location = new Point(50, 48);
            this.pbxFornBg.Name = "pbxFornBg";
            this.pbxFornBg.Size = new Size(628, 393);
            this.pbxFornBg.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbxFornBg.TabIndex = 82;
            this.pbxFornBg.TabStop = false;
            // 
            // frmOutlookItems
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(885, 446);
            this.Controls.Add(this.pbLoading);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.lblPathDel2);
            this.Controls.Add(this.lblPath2);
            this.Controls.Add(this.lblPathDel1);
            this.Controls.Add(this.lblPath3);
            this.Controls.Add(this.lblPath1);
            this.Controls.Add(this.pbxFornBg);
            this.Name = "frmOutlookItems";
            this.FormClosing += new FormClosingEventHandler(this.frmOutlookItems_FormClosing);
            this.Load += new EventHandler(this.frmOutlookItems_Load);
            this.cmRight.ResumeLayout(false);
            ((ISupportInitialize)(this.dgItems)).EndInit();
            ((ISupportInitialize)(this.pbLoading)).EndInit();
            ((ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// base.OnLoad raises Load first, so the worker thread is already started when the form
        /// maximizes and the loading picture is docked to fill it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ControlBox = false;
            WindowState = FormWindowState.Maximized;
            this.BringToFront();

            pbLoading.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Runs on a background thread. It reads the folder name for GlobalVariable.FolderID, opens
        /// the matching Redemption folder, and then fills the grid on the UI thread.
        /// </summary>
        void LoadApp()
        {
            Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, lblPathDel2, lblPath3);

            // Read is called once, so only the first matching row's fullname is used below.
            IDataReader frd = Database.getData(Database.tbl_folders, "folderName AS fullname", "id=" + GlobalVariable.FolderID);
            bool fRead = frd.Read();

            Helper.PrepareLocalSession();

            Redemption.RDOFolder tmpFolder = null;
            Redemption.RDOStore defStore = GlobalVariable.LocalSession.Stores.DefaultStore;
            // The folders are taken from the unwrapped default store, not from the store object
            // itself.
            Redemption.RDOStore unwrStore = GlobalVariable.LocalSession.Stores.UnwrapStore(defStore);
            Redemption.RDOFolder fold;
            // FolderType 1 picks calendars and 2 picks tasks. Any other value, not only 3, falls
            // through to contacts.
            if (GlobalVariable.FolderType == 1)
            {
                fold = unwrStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
                // If the stored name equals the configured default name, the default folder itself
                // is used. Otherwise the name is looked up among that default folder's subfolders.
                if (frd["fullname"].ToString() == GlobalVariable.DefaultCalendar)
                {
                    tmpFolder = unwrStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
                }
                else
                {
                    tmpFolder = fold.Folders[frd["fullname"]];
                }
            }
            else if (GlobalVariable.FolderType == 2)
            {
                fold = unwrStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                if (frd["fullname"].ToString() == GlobalVariable.DefaultTask)
                {
                    tmpFolder = unwrStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                }
                else
                {
                    tmpFolder = fold.Folders[frd["fullname"]];
                }
            }
            else
            {
                fold = unwrStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                if (frd["fullname"].ToString() == GlobalVariable.DefaultContact)
                {
                    tmpFolder = unwrStore.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                }
                else
                {
                    tmpFolder = fold.Folders[frd["fullname"]];
                }
            }
            localItems = tmpFolder.Items;

            // Invoke runs the delegate on the UI thread and blocks this worker until it finishes,
            // so the rows exist before the loading picture is hidden.
            object dgItemsObj = dgItems.Invoke(new Action(delegate
            {
                try
                {
                    dgItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgItems.AllowUserToAddRows = false;
                    dgItems.ReadOnly = true;
                    dgItems.RowHeadersVisible = false;
                    dgItems.BorderStyle = BorderStyle.None;
                    dgItems.Columns.Add("colNames", Language.Translate("Item Name"));
                    dgItems.Columns.Add("colPath", Language.Translate("Location"));
                    dgItems.Columns.Add("colPathDel", Language.Translate("Backup"));
                    dgItems.Columns.Add("colFileName", Language.Translate("Modified"));
                    // The four widths are 30, 35, 20 and 15 percent of the grid width, which adds
                    // up to the full width.
                    dgItems.Columns["colNames"].Width = Helper.PercentageToInt(dgItems.Width, 30);
                    dgItems.Columns["colPath"].Width = Helper.PercentageToInt(dgItems.Width, 35);
                    dgItems.Columns["colPathDel"].Width = Helper.PercentageToInt(dgItems.Width, 20);
                    dgItems.Columns["colFileName"].Width = Helper.PercentageToInt(dgItems.Width, 15);

                    foreach (dynamic item in localItems)
                    {
                        // A non-null but empty ID still gets the star, so the star does not by
                        // itself mean the key is an ID.
                        // Only appointments have a GlobalAppointmentID; tasks and contacts have none.
                        string globalAppointmentID = (item is Redemption.RDOAppointmentItem) ? item.GlobalAppointmentID : null;
                        string mark = (globalAppointmentID != null) ? "*" : "";
                        string path = item.Subject;
                        string location = "-";
                        dynamic modified = item.LastModificationTime;
                        // Subtracts the milliseconds and converts the value to text. For example,
                        // 10:15:30.450 becomes 10:15:30 in the current culture's format.
                        modified = modified.AddMilliseconds(-modified.Millisecond).ToString();
                        // The first column holds the GlobalAppointmentID when it is non-empty and
                        // the Subject otherwise. For that reason, every action below searches by
                        // ID first and then by Subject.
                        if (globalAppointmentID != null && globalAppointmentID != "")
                        {
                            path = globalAppointmentID;
                        }
                        // Contacts (type 3) keep "-" as location. Other items show Categories
                        // first, then SenderName.
                        if (GlobalVariable.FolderType != 3)
                        {
                            if (item.Categories != null && item.Categories != "")
                            {
                                location = item.Categories;
                            }
                            else if (item.SenderName != null && item.SenderName != "")
                            {
                                location = item.SenderName;
                            }
                        }

                        string hdef = Language.Translate("Not Backed up");
                        // Quotes are doubled for the SQL text, so O'Brien becomes O''Brien. An
                        // item counts as backed up when any Item row has that eEntryID, in any
                        // folder.
                        if (Database.dataCount("Item", "eEntryID='" + (path ?? "").Replace("'", "''") + "'") > 0)
                        {
                            hdef = Language.Translate("Backed up");
                        }

                        // The values fill the columns in the order they were added: key, location,
                        // star plus backup state, modified time.
                        dgItems.Rows.Add(path, location, mark + hdef, modified);
                    }
                }
                catch (Exception ex)
                {
                    DialogResult rs = MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }));

            try
            {
                int releaseComObject = Marshal.ReleaseComObject(tmpFolder.Items);
            }
            catch { }

            // This runs on the worker thread after Invoke returns; the Load handler turned off the
            // cross-thread check.
            pbLoading.Visible = false;
            dgItems.Visible = true;
        }

        void frmOutlookItems_Load(object sender, EventArgs e)
        {
            // The grid is set to 80 percent of the form width and stays hidden until LoadApp
            // finishes.
            dgItems.Width = Helper.PercentageToInt(this.Width, 80);
            dgItems.DefaultCellStyle.SelectionBackColor = Color.LightSkyBlue;
            dgItems.Visible = false;

            LocalTranslate();
            Control.CheckForIllegalCrossThreadCalls = false;
            Thread tr = new Thread(new ThreadStart(LoadApp)) { IsBackground = true };
            tr.Start();
        }

        /// <summary>
        /// Sets the visible texts in the current language. A FolderType outside 1 to 3 leaves
        /// lblPath2 at its designer text.
        /// </summary>
        void LocalTranslate()
        {
            this.Text = Language.Translate("Local Items");
            lblPath1.Text = Language.Translate("Folders");
            lblPath3.Text = Language.Translate("Local Items");
            cmDeleteItem.Text = Language.Translate("Delete");
            cmExportItem.Text = Language.Translate("Export");
            cmdDeleteItemAndLog.Text = Language.Translate("Delete and log");

            if (GlobalVariable.FolderType == 1)
            {
                lblPath2.Text = Language.Translate("Calendars");
            }
            if (GlobalVariable.FolderType == 2)
            {
                lblPath2.Text = Language.Translate("Tasks");
            }
            if (GlobalVariable.FolderType == 3)
            {
                lblPath2.Text = Language.Translate("Contacts");
            }
        }

        /// <summary>
        /// Deletes from Outlook only after a Yes, and leaves any backup record in the database. If
        /// neither search finds the item, the cast null's Delete throws, the error is shown, and
        /// the row stays in the grid.
        /// </summary>
        void cmDeleteItem_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(Language.Translate("Delete this item from Outlook?"), Language.Translate("Confirm actions"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                try
                {
                    Redemption.RDOMail itemToDel = localItems.Find("GlobalAppointmentID = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'");
                    if (itemToDel != null)
                    {
                        itemToDel.Delete();
                    }
                    else
                    {
                        ((Redemption.IRDOMail)localItems.Find("Subject = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'")).Delete();
                    }
                    // The row is removed only after the Outlook delete has succeeded.
                    dgItems.Rows.Remove(dgItemsRow);
                }
                catch (Exception ex)
                {
                    DialogResult rs = MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Unlike plain Delete, this asks for no confirmation. It also deletes the Item rows with
        /// this key for the current folder.
        /// </summary>
        void cmdDeleteItemAndLog_Click(object sender, EventArgs e)
        {
            try
            {
                Redemption.RDOMail itemToDel = localItems.Find("GlobalAppointmentID = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'");
                if (itemToDel != null)
                {
                    itemToDel.Delete();
                }
                else
                {
                    ((Redemption.IRDOMail)localItems.Find("Subject = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'")).Delete();
                }
                // The database delete runs only after the Outlook delete succeeds. If that delete
                // throws, the catch shows the error and no database row is deleted.
                Database.deleteData("Item", "eEntryID='" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "' AND folderID=" + GlobalVariable.FolderID);
                dgItems.Rows.Remove(dgItemsRow);
            }
            catch (Exception ex)
            {
                DialogResult rs = MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Tasks use the ICS filter too, even though svgExport_FileOk saves them as VToDo. The
        /// export itself happens in svgExport_FileOk, not here.
        /// </summary>
        void cmExportItem_Click(object sender, EventArgs e)
        {
            if (GlobalVariable.FolderType != 3)
            {
                svgExport.Filter = "(*.ics) ICS|*.ics";
            }
            else
            {
                svgExport.Filter = "(*.vcf) VCF|*.vcf";
            }
            // The key is percent-escaped to make a file name. For example, "Team meeting" becomes
            // "Team%20meeting".
            svgExport.FileName = Uri.EscapeDataString(dgItemsRow.Cells["colNames"].Value.ToString());
            DialogResult rs = svgExport.ShowDialog();
        }

        /// <summary>
        /// Runs when the user confirms a file in the save dialog. The format is vCard by default,
        /// iCal for type 1 and VToDo for type 2.
        /// </summary>
        void svgExport_FileOk(object sender, CancelEventArgs e)
        {
            Redemption.rdoSaveAsType saveAs = Redemption.rdoSaveAsType.olVCard;
            if (GlobalVariable.FolderType == 1)
            {
                saveAs = Redemption.rdoSaveAsType.olICal;
            }
            if (GlobalVariable.FolderType == 2)
            {
                saveAs = Redemption.rdoSaveAsType.olVToDo;
            }
            Redemption.RDOMail itemToDel = localItems.Find("GlobalAppointmentID = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'");
            if (itemToDel != null)
            {
                itemToDel.SaveAs(svgExport.FileName, saveAs);
            }
            else
            {
                ((Redemption.IRDOMail)localItems.Find("Subject = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'")).SaveAs(svgExport.FileName, saveAs);
            }
        }

        /// <summary>
        /// Asks the main form to open the folders form.
        /// </summary>
        void lblPath2_Click(object sender, EventArgs e)
        {
            main.fMain.openForm<frmFolders>(0, 0, false, true);
        }

        /// <summary>
        /// Shows the main form's home panel and closes this form, which runs the FormClosing
        /// release.
        /// </summary>
        void lblPath1_Click(object sender, EventArgs e)
        {
            main.fMain.pnlHome.Visible = true;
            this.Close();
        }

        /// <summary>
        /// The Delete key does the same as "Delete and log", again without confirmation. The error
        /// box also appears if no row was ever selected.
        /// </summary>
        void dgItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    Redemption.RDOMail itemToDel = localItems.Find("GlobalAppointmentID = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'");
                    if (itemToDel != null)
                    {
                        itemToDel.Delete();
                    }
                    else
                    {
                        ((Redemption.IRDOMail)localItems.Find("Subject = '" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "'")).Delete();
                    }
                    Database.deleteData("Item", "eEntryID='" + dgItemsRow.Cells["colNames"].Value.ToString().Replace("'", "''") + "' AND folderID=" + GlobalVariable.FolderID);
                    dgItems.Rows.Remove(dgItemsRow);
                }
            }
            catch (Exception ex)
            {
                DialogResult rs = MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the selection becomes empty, the previous row is kept in dgItemsRow.
        /// </summary>
        void dgItems_SelectionChanged(object sender, EventArgs e)
        {
            if (dgItems.SelectedRows.Count > 0)
            {
                dgItemsRow = dgItems.SelectedRows[0];
            }
        }

        /// <summary>
        /// A right-click selects the clicked row, and the SelectionChanged this raises points
        /// dgItemsRow at it. On a header click RowIndex is -1, so the indexer throws and the menu
        /// is not shown.
        /// </summary>
        void dgItems_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    if (dgItems.SelectedRows.Count > 0)
                    {
                        dgItemsRow = dgItems.SelectedRows[0];
                    }

                    dgItems.ClearSelection();
                    dgItems.Rows[e.RowIndex].Selected = true;

                    cmRight.Show(Control.MousePosition);
                }
                catch { }
            }
        }

        /// <summary>
        /// Releases the item collection and forces a collection, so released COM wrappers can be
        /// finalized. A release failure is ignored.
        /// </summary>
        void frmOutlookItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                int releaseComObject = Marshal.ReleaseComObject(localItems);
            }
            catch { }
            GC.Collect();
        } 
    }
}
