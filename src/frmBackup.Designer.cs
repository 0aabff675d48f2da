namespace nordaren
{
    partial class frmBackup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBackup));
            this.chkListFolders = new System.Windows.Forms.CheckedListBox();
            this.btnBackupOutlook = new System.Windows.Forms.Button();
            this.btnBackupDav = new System.Windows.Forms.Button();
            this.btnBackupAll = new System.Windows.Forms.Button();
            this.fbdBackup = new System.Windows.Forms.FolderBrowserDialog();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkListFolders
            // 
            this.chkListFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chkListFolders.FormattingEnabled = true;
            this.chkListFolders.Location = new System.Drawing.Point(12, 12);
            this.chkListFolders.Name = "chkListFolders";
            this.chkListFolders.Size = new System.Drawing.Size(313, 167);
            this.chkListFolders.TabIndex = 0;
            // 
            // btnBackupOutlook
            // 
            this.btnBackupOutlook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackupOutlook.Image = ((System.Drawing.Image)(resources.GetObject("btnBackupOutlook.Image")));
            this.btnBackupOutlook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackupOutlook.Location = new System.Drawing.Point(347, 12);
            this.btnBackupOutlook.Name = "btnBackupOutlook";
            this.btnBackupOutlook.Size = new System.Drawing.Size(152, 23);
            this.btnBackupOutlook.TabIndex = 72;
            this.btnBackupOutlook.TabStop = false;
            this.btnBackupOutlook.Text = "Backup Outlook";
            this.btnBackupOutlook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackupOutlook.UseVisualStyleBackColor = true;
            this.btnBackupOutlook.Click += new System.EventHandler(this.btnBackupOutlook_Click);
            // 
            // btnBackupDav
            // 
            this.btnBackupDav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackupDav.Image = ((System.Drawing.Image)(resources.GetObject("btnBackupDav.Image")));
            this.btnBackupDav.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackupDav.Location = new System.Drawing.Point(347, 50);
            this.btnBackupDav.Name = "btnBackupDav";
            this.btnBackupDav.Size = new System.Drawing.Size(152, 23);
            this.btnBackupDav.TabIndex = 73;
            this.btnBackupDav.TabStop = false;
            this.btnBackupDav.Text = "Backup Webdav";
            this.btnBackupDav.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackupDav.UseVisualStyleBackColor = true;
            this.btnBackupDav.Click += new System.EventHandler(this.btnBackupDav_Click);
            // 
            // btnBackupAll
            // 
            this.btnBackupAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackupAll.Image = ((System.Drawing.Image)(resources.GetObject("btnBackupAll.Image")));
            this.btnBackupAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackupAll.Location = new System.Drawing.Point(347, 88);
            this.btnBackupAll.Name = "btnBackupAll";
            this.btnBackupAll.Size = new System.Drawing.Size(152, 23);
            this.btnBackupAll.TabIndex = 74;
            this.btnBackupAll.TabStop = false;
            this.btnBackupAll.Text = "Backup All";
            this.btnBackupAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackupAll.UseVisualStyleBackColor = true;
            this.btnBackupAll.Click += new System.EventHandler(this.btnBackupAll_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(14, 188);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(70, 17);
            this.chkSelectAll.TabIndex = 75;
            this.chkSelectAll.Text = "Select all";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(347, 126);
            this.btnCancel.MaximumSize = new System.Drawing.Size(152, 23);
            this.btnCancel.MinimumSize = new System.Drawing.Size(152, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(152, 23);
            this.btnCancel.TabIndex = 76;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(518, 215);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.btnBackupAll);
            this.Controls.Add(this.btnBackupDav);
            this.Controls.Add(this.btnBackupOutlook);
            this.Controls.Add(this.chkListFolders);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(579, 254);
            this.Name = "frmBackup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Local Backup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBackup_FormClosing);
            this.Load += new System.EventHandler(this.frmBackup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckedListBox chkListFolders;
        public System.Windows.Forms.Button btnBackupOutlook;
        public System.Windows.Forms.Button btnBackupDav;
        public System.Windows.Forms.Button btnBackupAll;
        private System.Windows.Forms.FolderBrowserDialog fbdBackup;
        private System.Windows.Forms.CheckBox chkSelectAll;
        public System.Windows.Forms.Button btnCancel;
    }
}
