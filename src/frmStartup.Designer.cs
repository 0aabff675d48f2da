namespace nordaren
{
    partial class frmStartup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStartup));
            this.btnTryItDemo = new System.Windows.Forms.Button();
            this.btnBrowseLicense = new System.Windows.Forms.Button();
            this.ofdBrowseLicense = new System.Windows.Forms.OpenFileDialog();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.txtFirmName = new System.Windows.Forms.TextBox();
            this.lblFirmName = new System.Windows.Forms.Label();
            this.pbxMain = new System.Windows.Forms.PictureBox();
            this.pnlRegister = new System.Windows.Forms.Panel();
            this.btnRegister = new System.Windows.Forms.Button();
            this.pbxClose = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnBuyNow = new System.Windows.Forms.Button();
            this.lblClientCode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMain)).BeginInit();
            this.pnlRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTryItDemo
            // 
            this.btnTryItDemo.BackColor = System.Drawing.Color.White;
            this.btnTryItDemo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTryItDemo.Location = new System.Drawing.Point(434, 360);
            this.btnTryItDemo.Name = "btnTryItDemo";
            this.btnTryItDemo.Size = new System.Drawing.Size(125, 23);
            this.btnTryItDemo.TabIndex = 21;
            this.btnTryItDemo.TabStop = false;
            this.btnTryItDemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTryItDemo.UseVisualStyleBackColor = false;
            this.btnTryItDemo.Visible = false;
            this.btnTryItDemo.Click += new System.EventHandler(this.btnTryItDemo_Click);
            // 
            // btnBrowseLicense
            // 
            this.btnBrowseLicense.BackColor = System.Drawing.Color.White;
            this.btnBrowseLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseLicense.Location = new System.Drawing.Point(583, 360);
            this.btnBrowseLicense.Name = "btnBrowseLicense";
            this.btnBrowseLicense.Size = new System.Drawing.Size(125, 23);
            this.btnBrowseLicense.TabIndex = 24;
            this.btnBrowseLicense.TabStop = false;
            this.btnBrowseLicense.Text = "Activate Lisence";
            this.btnBrowseLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowseLicense.UseVisualStyleBackColor = false;
            this.btnBrowseLicense.Visible = false;
            this.btnBrowseLicense.Click += new System.EventHandler(this.btnBrowseLicense_Click);
            // 
            // ofdBrowseLicense
            // 
            this.ofdBrowseLicense.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdBrowseLicense_FileOk);
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmailAddress.Location = new System.Drawing.Point(19, 75);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(236, 20);
            this.txtEmailAddress.TabIndex = 29;
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(16, 59);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(73, 13);
            this.lblEmailAddress.TabIndex = 28;
            this.lblEmailAddress.Text = "Email Address";
            // 
            // txtFirmName
            // 
            this.txtFirmName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFirmName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFirmName.Location = new System.Drawing.Point(19, 26);
            this.txtFirmName.Name = "txtFirmName";
            this.txtFirmName.Size = new System.Drawing.Size(236, 20);
            this.txtFirmName.TabIndex = 27;
            // 
            // lblFirmName
            // 
            this.lblFirmName.AutoSize = true;
            this.lblFirmName.Location = new System.Drawing.Point(16, 10);
            this.lblFirmName.Name = "lblFirmName";
            this.lblFirmName.Size = new System.Drawing.Size(112, 13);
            this.lblFirmName.TabIndex = 26;
            this.lblFirmName.Text = "Company Name or ID";
            // 
            // pbxMain
            // 
            this.pbxMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxMain.Image = ((System.Drawing.Image)(resources.GetObject("pbxMain.Image")));
            this.pbxMain.Location = new System.Drawing.Point(0, 0);
            this.pbxMain.Name = "pbxMain";
            this.pbxMain.Size = new System.Drawing.Size(728, 400);
            this.pbxMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxMain.TabIndex = 30;
            this.pbxMain.TabStop = false;
            // 
            // pnlRegister
            // 
            this.pnlRegister.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlRegister.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRegister.Controls.Add(this.btnRegister);
            this.pnlRegister.Controls.Add(this.lblFirmName);
            this.pnlRegister.Controls.Add(this.txtEmailAddress);
            this.pnlRegister.Controls.Add(this.lblEmailAddress);
            this.pnlRegister.Controls.Add(this.txtFirmName);
            this.pnlRegister.Location = new System.Drawing.Point(434, 183);
            this.pnlRegister.Name = "pnlRegister";
            this.pnlRegister.Size = new System.Drawing.Size(274, 151);
            this.pnlRegister.TabIndex = 31;
            this.pnlRegister.Visible = false;
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.Gainsboro;
            this.btnRegister.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRegister.BackgroundImage")));
            this.btnRegister.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRegister.FlatAppearance.BorderSize = 0;
            this.btnRegister.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnRegister.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegister.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(103, 104);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnRegister.Size = new System.Drawing.Size(156, 40);
            this.btnRegister.TabIndex = 30;
            this.btnRegister.TabStop = false;
            this.btnRegister.Text = "Make Trial";
            this.btnRegister.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // pbxClose
            // 
            this.pbxClose.BackColor = System.Drawing.Color.Transparent;
            this.pbxClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbxClose.Image = ((System.Drawing.Image)(resources.GetObject("pbxClose.Image")));
            this.pbxClose.Location = new System.Drawing.Point(686, 10);
            this.pbxClose.Name = "pbxClose";
            this.pbxClose.Size = new System.Drawing.Size(24, 24);
            this.pbxClose.TabIndex = 32;
            this.pbxClose.TabStop = false;
            this.pbxClose.Click += new System.EventHandler(this.pbxClose_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(293, 360);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(418, 23);
            this.lblStatus.TabIndex = 33;
            this.lblStatus.Text = "STATUS";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(12, 10);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(23, 13);
            this.lblVersion.TabIndex = 34;
            this.lblVersion.Text = "Build";
            // 
            // btnBuyNow
            // 
            this.btnBuyNow.BackColor = System.Drawing.Color.White;
            this.btnBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuyNow.Location = new System.Drawing.Point(321, 360);
            this.btnBuyNow.Name = "btnBuyNow";
            this.btnBuyNow.Size = new System.Drawing.Size(88, 23);
            this.btnBuyNow.TabIndex = 35;
            this.btnBuyNow.TabStop = false;
            this.btnBuyNow.Text = "Buy Lisence";
            this.btnBuyNow.UseVisualStyleBackColor = false;
            this.btnBuyNow.Visible = false;
            this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
            // 
            // lblClientCode
            // 
            this.lblClientCode.AutoSize = true;
            this.lblClientCode.BackColor = System.Drawing.Color.Transparent;
            this.lblClientCode.ForeColor = System.Drawing.Color.White;
            this.lblClientCode.Location = new System.Drawing.Point(12, 35);
            this.lblClientCode.Name = "lblClientCode";
            this.lblClientCode.Size = new System.Drawing.Size(61, 13);
            this.lblClientCode.TabIndex = 36;
            this.lblClientCode.Text = "ClientCode";
            // 
            // frmStartup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(728, 400);
            this.Controls.Add(this.lblClientCode);
            this.Controls.Add(this.btnBuyNow);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnBrowseLicense);
            this.Controls.Add(this.btnTryItDemo);
            this.Controls.Add(this.pbxClose);
            this.Controls.Add(this.pnlRegister);
            this.Controls.Add(this.pbxMain);
            this.Controls.Add(this.lblStatus);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStartup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmStartup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMain)).EndInit();
            this.pnlRegister.ResumeLayout(false);
            this.pnlRegister.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button btnTryItDemo;
        public System.Windows.Forms.Button btnBrowseLicense;
        private System.Windows.Forms.OpenFileDialog ofdBrowseLicense;
        public System.Windows.Forms.TextBox txtEmailAddress;
        public System.Windows.Forms.Label lblEmailAddress;
        public System.Windows.Forms.TextBox txtFirmName;
        public System.Windows.Forms.Label lblFirmName;
        private System.Windows.Forms.PictureBox pbxMain;
        private System.Windows.Forms.Panel pnlRegister;
        private System.Windows.Forms.PictureBox pbxClose;
        public System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblVersion;
        public System.Windows.Forms.Button btnBuyNow;
        private System.Windows.Forms.Label lblClientCode;
    }
}
