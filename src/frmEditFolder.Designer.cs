namespace nordaren
{
    partial class frmEditFolder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditFolder));
            this.cbLocalFolder = new System.Windows.Forms.ComboBox();
            this.lblLocalFolder = new System.Windows.Forms.Label();
            this.lblRemoteUrl = new System.Windows.Forms.Label();
            this.txtRemoteUrl = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblTransferType = new System.Windows.Forms.Label();
            this.cbTransferType = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.txtRemoteDisplayName = new System.Windows.Forms.TextBox();
            this.lblRemoteDisplayName = new System.Windows.Forms.Label();
            this.lblPathDel2 = new System.Windows.Forms.Label();
            this.lblPath2 = new System.Windows.Forms.Label();
            this.lblPathDel1 = new System.Windows.Forms.Label();
            this.lblPath3 = new System.Windows.Forms.Label();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.btnServerItems = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOutlookItems = new System.Windows.Forms.Button();
            this.btnImportToServer = new System.Windows.Forms.Button();
            this.btnImportToOutlook = new System.Windows.Forms.Button();
            this.ofdImportToServer = new System.Windows.Forms.OpenFileDialog();
            this.ofdImportToOutlook = new System.Windows.Forms.OpenFileDialog();
            this.pbxFornBg = new System.Windows.Forms.PictureBox();
            this.btnCreateFolder = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
            // 
            // cbLocalFolder
            // 
            this.cbLocalFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.cbLocalFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocalFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLocalFolder.ForeColor = System.Drawing.Color.Black;
            this.cbLocalFolder.FormattingEnabled = true;
            this.cbLocalFolder.Location = new System.Drawing.Point(105, 104);
            this.cbLocalFolder.Name = "cbLocalFolder";
            this.cbLocalFolder.Size = new System.Drawing.Size(254, 21);
            this.cbLocalFolder.TabIndex = 16;
            // 
            // lblLocalFolder
            // 
            this.lblLocalFolder.AutoSize = true;
            this.lblLocalFolder.Location = new System.Drawing.Point(102, 88);
            this.lblLocalFolder.Name = "lblLocalFolder";
            this.lblLocalFolder.Size = new System.Drawing.Size(110, 13);
            this.lblLocalFolder.TabIndex = 17;
            this.lblLocalFolder.Text = "Lokale kalendermappe:";
            // 
            // lblRemoteUrl
            // 
            this.lblRemoteUrl.AutoSize = true;
            this.lblRemoteUrl.Location = new System.Drawing.Point(102, 135);
            this.lblRemoteUrl.Name = "lblRemoteUrl";
            this.lblRemoteUrl.Size = new System.Drawing.Size(114, 13);
            this.lblRemoteUrl.TabIndex = 18;
            this.lblRemoteUrl.Text = "Eksternt kalender URL:";
            // 
            // txtRemoteUrl
            // 
            this.txtRemoteUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemoteUrl.Location = new System.Drawing.Point(105, 151);
            this.txtRemoteUrl.Name = "txtRemoteUrl";
            this.txtRemoteUrl.Size = new System.Drawing.Size(367, 20);
            this.txtRemoteUrl.TabIndex = 19;
            // 
            // txtUsername
            // 
            this.txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsername.Location = new System.Drawing.Point(105, 237);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(254, 20);
            this.txtUsername.TabIndex = 21;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(102, 221);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(55, 13);
            this.lblUsername.TabIndex = 20;
            this.lblUsername.Text = "Brugernavn";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Location = new System.Drawing.Point(105, 284);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(254, 20);
            this.txtPassword.TabIndex = 23;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(102, 268);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 22;
            this.lblPassword.Text = "Adgangskode";
            // 
            // lblTransferType
            // 
            this.lblTransferType.AutoSize = true;
            this.lblTransferType.Location = new System.Drawing.Point(102, 315);
            this.lblTransferType.Name = "lblTransferType";
            this.lblTransferType.Size = new System.Drawing.Size(73, 13);
            this.lblTransferType.TabIndex = 36;
            this.lblTransferType.Text = "Overførselstype";
            // 
            // cbTransferType
            // 
            this.cbTransferType.BackColor = System.Drawing.Color.Gainsboro;
            this.cbTransferType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTransferType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTransferType.ForeColor = System.Drawing.Color.Black;
            this.cbTransferType.FormattingEnabled = true;
            this.cbTransferType.Location = new System.Drawing.Point(105, 335);
            this.cbTransferType.Name = "cbTransferType";
            this.cbTransferType.Size = new System.Drawing.Size(367, 21);
            this.cbTransferType.TabIndex = 37;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(511, 375);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 23);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Annuller";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnTestConnection.Image")));
            this.btnTestConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestConnection.Location = new System.Drawing.Point(105, 375);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(136, 23);
            this.btnTestConnection.TabIndex = 39;
            this.btnTestConnection.TabStop = false;
            this.btnTestConnection.Text = "Test forbindelsen";
            this.btnTestConnection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Image = global::nordaren.Properties.Resources.refresh;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(367, 103);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(105, 23);
            this.btnRefresh.TabIndex = 35;
            this.btnRefresh.TabStop = false;
            this.btnRefresh.Text = "Genindlæs";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdate.Image = global::nordaren.Properties.Resources.save;
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdate.Location = new System.Drawing.Point(253, 375);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(117, 23);
            this.btnUpdate.TabIndex = 24;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.Text = "Gem";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // txtRemoteDisplayName
            // 
            this.txtRemoteDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemoteDisplayName.Location = new System.Drawing.Point(105, 195);
            this.txtRemoteDisplayName.Name = "txtRemoteDisplayName";
            this.txtRemoteDisplayName.Size = new System.Drawing.Size(254, 20);
            this.txtRemoteDisplayName.TabIndex = 42;
            // 
            // lblRemoteDisplayName
            // 
            this.lblRemoteDisplayName.AutoSize = true;
            this.lblRemoteDisplayName.Location = new System.Drawing.Point(102, 179);
            this.lblRemoteDisplayName.Name = "lblRemoteDisplayName";
            this.lblRemoteDisplayName.Size = new System.Drawing.Size(72, 13);
            this.lblRemoteDisplayName.TabIndex = 41;
            this.lblRemoteDisplayName.Text = "Eksternt navn";
            // 
            // lblPathDel2
            // 
            this.lblPathDel2.AutoSize = true;
            this.lblPathDel2.BackColor = System.Drawing.Color.Transparent;
            this.lblPathDel2.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel2.ForeColor = System.Drawing.Color.LightGray;
            this.lblPathDel2.Location = new System.Drawing.Point(255, 27);
            this.lblPathDel2.Name = "lblPathDel2";
            this.lblPathDel2.Size = new System.Drawing.Size(15, 22);
            this.lblPathDel2.TabIndex = 56;
            this.lblPathDel2.Text = "/";
            // 
            // lblPath2
            // 
            this.lblPath2.AutoSize = true;
            this.lblPath2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPath2.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath2.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblPath2.Location = new System.Drawing.Point(157, 27);
            this.lblPath2.Name = "lblPath2";
            this.lblPath2.Size = new System.Drawing.Size(96, 22);
            this.lblPath2.TabIndex = 55;
            this.lblPath2.Text = "Mapper";
            this.lblPath2.Click += new System.EventHandler(this.lblPath2_Click);
            // 
            // lblPathDel1
            // 
            this.lblPathDel1.AutoSize = true;
            this.lblPathDel1.BackColor = System.Drawing.Color.Transparent;
            this.lblPathDel1.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel1.ForeColor = System.Drawing.Color.LightGray;
            this.lblPathDel1.Location = new System.Drawing.Point(142, 27);
            this.lblPathDel1.Name = "lblPathDel1";
            this.lblPathDel1.Size = new System.Drawing.Size(15, 22);
            this.lblPathDel1.TabIndex = 54;
            this.lblPathDel1.Text = "/";
            // 
            // lblPath3
            // 
            this.lblPath3.AutoSize = true;
            this.lblPath3.BackColor = System.Drawing.Color.Transparent;
            this.lblPath3.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath3.ForeColor = System.Drawing.Color.LightGray;
            this.lblPath3.Location = new System.Drawing.Point(273, 27);
            this.lblPath3.Name = "lblPath3";
            this.lblPath3.Size = new System.Drawing.Size(124, 22);
            this.lblPath3.TabIndex = 53;
            this.lblPath3.Text = "Tilføj mappe";
            // 
            // lblPath1
            // 
            this.lblPath1.AutoSize = true;
            this.lblPath1.BackColor = System.Drawing.Color.Transparent;
            this.lblPath1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPath1.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath1.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblPath1.Location = new System.Drawing.Point(80, 27);
            this.lblPath1.Name = "lblPath1";
            this.lblPath1.Size = new System.Drawing.Size(61, 22);
            this.lblPath1.TabIndex = 52;
            this.lblPath1.Text = "Hjem";
            this.lblPath1.Click += new System.EventHandler(this.lblPath1_Click);
            // 
            // btnServerItems
            // 
            this.btnServerItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnServerItems.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnServerItems.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btnServerItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServerItems.Image = ((System.Drawing.Image)(resources.GetObject("btnServerItems.Image")));
            this.btnServerItems.Location = new System.Drawing.Point(487, 150);
            this.btnServerItems.Name = "btnServerItems";
            this.btnServerItems.Size = new System.Drawing.Size(23, 23);
            this.btnServerItems.TabIndex = 60;
            this.btnServerItems.TabStop = false;
            this.btnServerItems.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnServerItems.UseVisualStyleBackColor = true;
            this.btnServerItems.Click += new System.EventHandler(this.btnServerItems_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(382, 375);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(117, 23);
            this.btnDelete.TabIndex = 62;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "Slet";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOutlookItems
            // 
            this.btnOutlookItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOutlookItems.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnOutlookItems.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btnOutlookItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOutlookItems.Image = ((System.Drawing.Image)(resources.GetObject("btnOutlookItems.Image")));
            this.btnOutlookItems.Location = new System.Drawing.Point(604, 104);
            this.btnOutlookItems.Name = "btnOutlookItems";
            this.btnOutlookItems.Size = new System.Drawing.Size(23, 23);
            this.btnOutlookItems.TabIndex = 63;
            this.btnOutlookItems.TabStop = false;
            this.btnOutlookItems.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOutlookItems.UseVisualStyleBackColor = true;
            this.btnOutlookItems.Click += new System.EventHandler(this.btnOutlookItems_Click);
            // 
            // btnImportToServer
            // 
            this.btnImportToServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportToServer.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnImportToServer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btnImportToServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportToServer.Image = ((System.Drawing.Image)(resources.GetObject("btnImportToServer.Image")));
            this.btnImportToServer.Location = new System.Drawing.Point(524, 151);
            this.btnImportToServer.Name = "btnImportToServer";
            this.btnImportToServer.Size = new System.Drawing.Size(23, 23);
            this.btnImportToServer.TabIndex = 64;
            this.btnImportToServer.TabStop = false;
            this.btnImportToServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportToServer.UseVisualStyleBackColor = true;
            this.btnImportToServer.Click += new System.EventHandler(this.btnImportToServer_Click);
            // 
            // btnImportToOutlook
            // 
            this.btnImportToOutlook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportToOutlook.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnImportToOutlook.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btnImportToOutlook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportToOutlook.Image = ((System.Drawing.Image)(resources.GetObject("btnImportToOutlook.Image")));
            this.btnImportToOutlook.Location = new System.Drawing.Point(641, 104);
            this.btnImportToOutlook.Name = "btnImportToOutlook";
            this.btnImportToOutlook.Size = new System.Drawing.Size(23, 23);
            this.btnImportToOutlook.TabIndex = 65;
            this.btnImportToOutlook.TabStop = false;
            this.btnImportToOutlook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportToOutlook.UseVisualStyleBackColor = true;
            this.btnImportToOutlook.Click += new System.EventHandler(this.btnImportToOutlook_Click);
            // 
            // ofdImportToServer
            // 
            this.ofdImportToServer.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdImportToServer_FileOk);
            // 
            // ofdImportToOutlook
            // 
            this.ofdImportToOutlook.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdImportToOutlook_FileOk);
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
            // btnCreateFolder
            // 
            this.btnCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateFolder.Image")));
            this.btnCreateFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateFolder.Location = new System.Drawing.Point(486, 103);
            this.btnCreateFolder.Name = "btnCreateFolder";
            this.btnCreateFolder.Size = new System.Drawing.Size(105, 23);
            this.btnCreateFolder.TabIndex = 84;
            this.btnCreateFolder.TabStop = false;
            this.btnCreateFolder.Text = "Ny Mappe";
            this.btnCreateFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateFolder.UseVisualStyleBackColor = true;
            this.btnCreateFolder.Click += new System.EventHandler(this.btnCreateFolder_Click);
            // 
            // frmEditFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(806, 469);
            this.Controls.Add(this.btnCreateFolder);
            this.Controls.Add(this.btnImportToOutlook);
            this.Controls.Add(this.btnImportToServer);
            this.Controls.Add(this.btnOutlookItems);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnServerItems);
            this.Controls.Add(this.lblPathDel2);
            this.Controls.Add(this.lblPath2);
            this.Controls.Add(this.lblPathDel1);
            this.Controls.Add(this.lblPath3);
            this.Controls.Add(this.lblPath1);
            this.Controls.Add(this.txtRemoteDisplayName);
            this.Controls.Add(this.lblRemoteDisplayName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.cbTransferType);
            this.Controls.Add(this.lblTransferType);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtRemoteUrl);
            this.Controls.Add(this.lblRemoteUrl);
            this.Controls.Add(this.lblLocalFolder);
            this.Controls.Add(this.cbLocalFolder);
            this.Controls.Add(this.pbxFornBg);
            this.DoubleBuffered = true;
            this.Name = "frmEditFolder";
            this.Load += new System.EventHandler(this.frmEditFolder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ComboBox cbLocalFolder;
        public System.Windows.Forms.Label lblLocalFolder;
        public System.Windows.Forms.Label lblRemoteUrl;
        public System.Windows.Forms.TextBox txtRemoteUrl;
        public System.Windows.Forms.TextBox txtUsername;
        public System.Windows.Forms.Label lblUsername;
        public System.Windows.Forms.TextBox txtPassword;
        public System.Windows.Forms.Label lblPassword;
        public System.Windows.Forms.Button btnUpdate;
        public System.Windows.Forms.Button btnRefresh;
        public System.Windows.Forms.Label lblTransferType;
        public System.Windows.Forms.ComboBox cbTransferType;
        public System.Windows.Forms.Button btnTestConnection;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.TextBox txtRemoteDisplayName;
        public System.Windows.Forms.Label lblRemoteDisplayName;
        private System.Windows.Forms.Label lblPathDel2;
        private System.Windows.Forms.Label lblPath2;
        private System.Windows.Forms.Label lblPathDel1;
        private System.Windows.Forms.Label lblPath3;
        private System.Windows.Forms.Label lblPath1;
        public System.Windows.Forms.Button btnServerItems;
        public System.Windows.Forms.Button btnDelete;
        public System.Windows.Forms.Button btnOutlookItems;
        public System.Windows.Forms.Button btnImportToServer;
        public System.Windows.Forms.Button btnImportToOutlook;
        private System.Windows.Forms.OpenFileDialog ofdImportToServer;
        private System.Windows.Forms.OpenFileDialog ofdImportToOutlook;
        private System.Windows.Forms.PictureBox pbxFornBg;
        public System.Windows.Forms.Button btnCreateFolder;
    }
}
