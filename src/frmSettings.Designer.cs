namespace nordaren
{
    using System;

    public partial class frmSettings
    {
        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSyncTime = new System.Windows.Forms.Label();
            this.cbSyncTime = new System.Windows.Forms.ComboBox();
            this.chkEnableDebug = new System.Windows.Forms.CheckBox();
            this.chkEnableEventReminder = new System.Windows.Forms.CheckBox();
            this.chkCheckStartupUpdate = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849 = new System.Windows.Forms.MenuStrip();
            this.lblPathDel1 = new System.Windows.Forms.Label();
            this.lblPath2 = new System.Windows.Forms.Label();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.pbxFornBg = new System.Windows.Forms.PictureBox();
            this.btnClearDbLog = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
            // 
            // cbLanguage
            // 
            this.cbLanguage.BackColor = System.Drawing.Color.LightGray;
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLanguage.ForeColor = System.Drawing.Color.Black;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Location = new System.Drawing.Point(106, 107);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(162, 21);
            this.cbLanguage.TabIndex = 18;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(103, 89);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(55, 13);
            this.lblLanguage.TabIndex = 19;
            this.lblLanguage.Text = "Language";
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = ((System.Drawing.Image)(nordaren.Properties.Resources.save));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(104, 327);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(117, 23);
            this.btnSave.TabIndex = 20;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSyncTime
            // 
            this.lblSyncTime.AutoSize = true;
            this.lblSyncTime.Location = new System.Drawing.Point(103, 143);
            this.lblSyncTime.Name = "lblSyncTime";
            this.lblSyncTime.Size = new System.Drawing.Size(82, 13);
            this.lblSyncTime.TabIndex = 22;
            this.lblSyncTime.Text = "Auto Sync Time";
            // 
            // cbSyncTime
            // 
            this.cbSyncTime.BackColor = System.Drawing.Color.LightGray;
            this.cbSyncTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSyncTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSyncTime.ForeColor = System.Drawing.Color.Black;
            this.cbSyncTime.FormattingEnabled = true;
            this.cbSyncTime.Items.AddRange(new object[] {
            "1 Minutes",
            "5 Minutes",
            "15 Minutes",
            "30 Minutes",
            "1 Hours",
            "3 Hours",
            "6 Hours",
            "12 Hours",
            "1 Day",
            "3 Days",
            "7 Days",
            "14 Days"});
            this.cbSyncTime.Location = new System.Drawing.Point(106, 162);
            this.cbSyncTime.Name = "cbSyncTime";
            this.cbSyncTime.Size = new System.Drawing.Size(100, 21);
            this.cbSyncTime.TabIndex = 21;
            // 
            // chkEnableDebug
            // 
            this.chkEnableDebug.AutoSize = true;
            this.chkEnableDebug.Location = new System.Drawing.Point(106, 205);
            this.chkEnableDebug.Name = "chkEnableDebug";
            this.chkEnableDebug.Size = new System.Drawing.Size(94, 17);
            this.chkEnableDebug.TabIndex = 24;
            this.chkEnableDebug.Text = "Enable debug";
            this.chkEnableDebug.UseVisualStyleBackColor = true;
            // 
            // chkEnableEventReminder
            // 
            this.chkEnableEventReminder.AutoSize = true;
            this.chkEnableEventReminder.Location = new System.Drawing.Point(106, 241);
            this.chkEnableEventReminder.Name = "chkEnableEventReminder";
            this.chkEnableEventReminder.Size = new System.Drawing.Size(249, 17);
            this.chkEnableEventReminder.TabIndex = 24;
            this.chkEnableEventReminder.Text = "Enable event reminder (only while event is on progress)";
            this.chkEnableEventReminder.UseVisualStyleBackColor = true;
            // 
            // chkCheckStartupUpdate
            // 
            this.chkCheckStartupUpdate.AutoSize = true;
            this.chkCheckStartupUpdate.Location = new System.Drawing.Point(106, 275);
            this.chkCheckStartupUpdate.Name = "chkCheckStartupUpdate";
            this.chkCheckStartupUpdate.Size = new System.Drawing.Size(163, 17);
            this.chkCheckStartupUpdate.TabIndex = 25;
            this.chkCheckStartupUpdate.Text = "Check the update while startup";
            this.chkCheckStartupUpdate.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(233, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // object_c5946c25_29a3_46cd_996d_8a6060cb9849
            // 
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849.AutoSize = false;
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849.Location = new System.Drawing.Point(0, 0);
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849.Name = "object_c5946c25_29a3_46cd_996d_8a6060cb9849";
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849.Size = new System.Drawing.Size(808, 24);
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849.TabIndex = 47;
            this.object_c5946c25_29a3_46cd_996d_8a6060cb9849.Visible = false;
            // 
            // lblPathDel1
            // 
            this.lblPathDel1.AutoSize = true;
            this.lblPathDel1.BackColor = System.Drawing.Color.Transparent;
            this.lblPathDel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel1.ForeColor = System.Drawing.Color.LightGray;
            this.lblPathDel1.Location = new System.Drawing.Point(142, 27);
            this.lblPathDel1.Name = "lblPathDel1";
            this.lblPathDel1.Size = new System.Drawing.Size(15, 22);
            this.lblPathDel1.TabIndex = 50;
            this.lblPathDel1.Text = "›";
            // 
            // lblPath2
            // 
            this.lblPath2.AutoSize = true;
            this.lblPath2.BackColor = System.Drawing.Color.Transparent;
            this.lblPath2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath2.ForeColor = System.Drawing.Color.LightGray;
            this.lblPath2.Location = new System.Drawing.Point(157, 27);
            this.lblPath2.Name = "lblPath2";
            this.lblPath2.Size = new System.Drawing.Size(79, 22);
            this.lblPath2.TabIndex = 48;
            this.lblPath2.Text = "Settings";
            // 
            // lblPath1
            // 
            this.lblPath1.AutoSize = true;
            this.lblPath1.BackColor = System.Drawing.Color.Transparent;
            this.lblPath1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath1.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblPath1.Location = new System.Drawing.Point(80, 27);
            this.lblPath1.Name = "lblPath1";
            this.lblPath1.Size = new System.Drawing.Size(61, 22);
            this.lblPath1.TabIndex = 49;
            this.lblPath1.Text = "Menu";
            this.lblPath1.Click += new System.EventHandler(this.lblPath1_Click);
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
            // btnClearDbLog
            // 
            this.btnClearDbLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearDbLog.Image = ((System.Drawing.Image)(resources.GetObject("btnClearDbLog.Image")));
            this.btnClearDbLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearDbLog.Location = new System.Drawing.Point(362, 327);
            this.btnClearDbLog.Name = "btnClearDbLog";
            this.btnClearDbLog.Size = new System.Drawing.Size(180, 23);
            this.btnClearDbLog.TabIndex = 83;
            this.btnClearDbLog.TabStop = false;
            this.btnClearDbLog.Text = "Clear DB Log";
            this.btnClearDbLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearDbLog.UseVisualStyleBackColor = true;
            this.btnClearDbLog.Click += new System.EventHandler(this.btnClearDbLog_Click);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(808, 471);
            this.Controls.Add(this.btnClearDbLog);
            this.Controls.Add(this.object_c5946c25_29a3_46cd_996d_8a6060cb9849);
            this.Controls.Add(this.lblPathDel1);
            this.Controls.Add(this.lblPath2);
            this.Controls.Add(this.lblPath1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkCheckStartupUpdate);
            this.Controls.Add(this.chkEnableEventReminder);
            this.Controls.Add(this.chkEnableDebug);
            this.Controls.Add(this.lblSyncTime);
            this.Controls.Add(this.cbSyncTime);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.pbxFornBg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmGeneral_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public System.Windows.Forms.ComboBox cbLanguage;
        public System.Windows.Forms.Label lblLanguage;
        public System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.Label lblSyncTime;
        public System.Windows.Forms.ComboBox cbSyncTime;
        System.Windows.Forms.CheckBox chkEnableDebug;
        System.Windows.Forms.CheckBox chkEnableEventReminder;
        System.Windows.Forms.CheckBox chkCheckStartupUpdate;
        public System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.MenuStrip object_c5946c25_29a3_46cd_996d_8a6060cb9849;
        System.Windows.Forms.Label lblPathDel1;
        System.Windows.Forms.Label lblPath2;
        System.Windows.Forms.Label lblPath1;
        System.Windows.Forms.PictureBox pbxFornBg;
        public System.Windows.Forms.Button btnClearDbLog;
    }
}
