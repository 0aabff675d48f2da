using System.Windows.Forms;
namespace nordaren
{
    public partial class frmFolders : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView dgFolder;
        private ContextMenuStrip cmRight;
        private ToolStripMenuItem cmEdit;
        private ToolStripMenuItem cmDelete;
        private ToolStripMenuItem cmServerItems;
        private ToolStripMenuItem cmImportToServer;
        private OpenFileDialog ofdImportToServer;
        private ToolStripMenuItem cmDownloadAllRemoteItems;
        private FolderBrowserDialog fbdDownload;
        public ProgressBar pbar;
        private Label lblPath1;
        private ToolStripMenuItem cmOutlookItems;
        private ToolStripMenuItem cmImportToOutlook;
        private OpenFileDialog ofdImportToOutlook;
        private PictureBox pbxFornBg;
        private Label lblPath2;
        private Label lblPathDel1;
        public frmFolders()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var gcDataGridViewCellStyle = new DataGridViewCellStyle();
            var gcDataGridViewCellStyle2 = new DataGridViewCellStyle();
            var gcDataGridViewCellStyle3 = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFolders));
            dgFolder = new DataGridView();
            cmRight = new ContextMenuStrip(components);
            cmEdit = new ToolStripMenuItem();
            cmDelete = new ToolStripMenuItem();
            cmOutlookItems = new ToolStripMenuItem();
            cmImportToOutlook = new ToolStripMenuItem();
            cmServerItems = new ToolStripMenuItem();
            cmImportToServer = new ToolStripMenuItem();
            cmDownloadAllRemoteItems = new ToolStripMenuItem();
            ofdImportToServer = new OpenFileDialog();
            pbar = new ProgressBar();
            fbdDownload = new FolderBrowserDialog();
            lblPath1 = new Label();
            ofdImportToOutlook = new OpenFileDialog();
            pbxFornBg = new PictureBox();
            lblPath2 = new Label();
            lblPathDel1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgFolder).BeginInit();
            cmRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbxFornBg).BeginInit();
            SuspendLayout();
            dgFolder.BackgroundColor = System.Drawing.Color.White;
            gcDataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gcDataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            gcDataGridViewCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            gcDataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            gcDataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gcDataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gcDataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            dgFolder.ColumnHeadersDefaultCellStyle = gcDataGridViewCellStyle;
            dgFolder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gcDataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gcDataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            gcDataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            gcDataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            gcDataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gcDataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gcDataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgFolder.DefaultCellStyle = gcDataGridViewCellStyle2;
            dgFolder.GridColor = System.Drawing.Color.LightGray;
            dgFolder.Location = new System.Drawing.Point(103, 89);
            dgFolder.Name = "dgFolder";
            gcDataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gcDataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            gcDataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            gcDataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            gcDataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gcDataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gcDataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dgFolder.RowHeadersDefaultCellStyle = gcDataGridViewCellStyle3;
            dgFolder.Size = new System.Drawing.Size(748, 329);
            dgFolder.TabIndex = 0;
            dgFolder.CellMouseClick += dgFolder_CellMouseClick;
            dgFolder.CellMouseDoubleClick += dgFolder_CellMouseDoubleClick;
            //
            //cmRight
            //
            cmRight.Items.AddRange(new ToolStripItem[] { cmEdit, cmDelete, cmOutlookItems, cmImportToOutlook, cmServerItems, cmImportToServer, cmDownloadAllRemoteItems });
            cmRight.Name = "cmRight";
            cmRight.Size = new System.Drawing.Size(206, 158);
            cmRight.Closed += cmRight_Closed;
            //
            //cmEdit
            //
            cmEdit.Name = "cmEdit";
            cmEdit.Size = new System.Drawing.Size(205, 22);
            cmEdit.Text = "Edit";
            cmEdit.Click += cmEdit_Click;
            //
            //cmDelete
            //
            cmDelete.Name = "cmDelete";
            cmDelete.Size = new System.Drawing.Size(205, 22);
            cmDelete.Text = "Delete";
            cmDelete.Click += cmDelete_Click;
            //
            //cmOutlookItems
            //
            cmOutlookItems.Name = "cmOutlookItems";
            cmOutlookItems.Size = new System.Drawing.Size(205, 22);
            cmOutlookItems.Text = "Outlook items";
            cmOutlookItems.Click += cmOutlookItems_Click;
            //
            //cmImportToOutlook
            //
            cmImportToOutlook.Name = "cmImportToOutlook";
            cmImportToOutlook.Size = new System.Drawing.Size(205, 22);
            cmImportToOutlook.Text = "Import to Outlook";
            cmImportToOutlook.Click += cmImportToOutlook_Click;
            //
            //cmServerItems
            //
            cmServerItems.Name = "cmServerItems";
            cmServerItems.Size = new System.Drawing.Size(205, 22);
            cmServerItems.Text = "Server items";
            cmServerItems.Click += cmServerItems_Click;
            //
            //cmImportToServer
            //
            cmImportToServer.Name = "cmImportToServer";
            cmImportToServer.Size = new System.Drawing.Size(205, 22);
            cmImportToServer.Text = "Import to server";
            cmImportToServer.Click += cmImportToServer_Click;
            //
            //cmDownloadAllRemoteItems
            //
            cmDownloadAllRemoteItems.Name = "cmDownloadAllRemoteItems";
            cmDownloadAllRemoteItems.Size = new System.Drawing.Size(205, 22);
            cmDownloadAllRemoteItems.Text = "Download all remote items";
            cmDownloadAllRemoteItems.Visible = false;
            cmDownloadAllRemoteItems.Click += cmDownloadAllRemoteItems_Click;
            //
            //ofdImportToServer
            //
            ofdImportToServer.FileOk += ofdImportToServer_FileOk;
            //
            //pbar
            //
            pbar.Dock = DockStyle.Bottom;
            pbar.Location = new System.Drawing.Point(0, 422);
            pbar.Name = "pbar";
            pbar.Size = new System.Drawing.Size(903, 23);
            pbar.TabIndex = 1;
            pbar.Visible = false;
            //
            //lblPath1
            //
            lblPath1.AutoSize = true;
            lblPath1.BackColor = System.Drawing.Color.Transparent;
            lblPath1.Cursor = Cursors.Hand;
            lblPath1.Font = new System.Drawing.Font("MS Reference Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            lblPath1.ForeColor = System.Drawing.Color.SkyBlue;
            lblPath1.Location = new System.Drawing.Point(80, 27);
            lblPath1.Name = "lblPath1";
            lblPath1.Size = new System.Drawing.Size(61, 22);
            lblPath1.TabIndex = 44;
            lblPath1.Text = "Home";
            lblPath1.Click += lblPath1_Click;
            //
            //ofdImportToOutlook
            //
            ofdImportToOutlook.FileOk += ofdImportToOutlook_FileOk;
            //
            //pbxFornBg
            //
            pbxFornBg.Image = (System.Drawing.Image)resources.GetObject("pbxFornBg.Image");
            pbxFornBg.Location = new System.Drawing.Point(50, 48);
            pbxFornBg.Name = "pbxFornBg";
            pbxFornBg.Size = new System.Drawing.Size(628, 393);
            pbxFornBg.SizeMode = PictureBoxSizeMode.StretchImage;
            pbxFornBg.TabIndex = 82;
            pbxFornBg.TabStop = false;
            //
            //lblPath2
            //
            lblPath2.AutoSize = true;
            lblPath2.BackColor = System.Drawing.Color.Transparent;
            lblPath2.Font = new System.Drawing.Font("MS Reference Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            lblPath2.ForeColor = System.Drawing.Color.LightGray;
            lblPath2.Location = new System.Drawing.Point(157, 27);
            lblPath2.Name = "lblPath2";
            lblPath2.Size = new System.Drawing.Size(96, 22);
            lblPath2.TabIndex = 44;
            lblPath2.Text = "Connections";
            //
            //lblPathDel1
            //
            lblPathDel1.AutoSize = true;
            lblPathDel1.BackColor = System.Drawing.Color.Transparent;
            lblPathDel1.Font = new System.Drawing.Font("MS Reference Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            lblPathDel1.ForeColor = System.Drawing.Color.LightGray;
            lblPathDel1.Location = new System.Drawing.Point(142, 27);
            lblPathDel1.Name = "lblPathDel1";
            lblPathDel1.Size = new System.Drawing.Size(15, 22);
            lblPathDel1.TabIndex = 46;
            lblPathDel1.Text = ">";
            //
            //frmFolders
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(903, 445);
            Controls.Add(lblPathDel1);
            Controls.Add(lblPath2);
            Controls.Add(lblPath1);
            Controls.Add(pbar);
            Controls.Add(dgFolder);
            Controls.Add(pbxFornBg);
            Name = "frmFolders";
            Load += frmFolders_Load;
            ((System.ComponentModel.ISupportInitialize)dgFolder).EndInit();
            cmRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbxFornBg).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
