/*
 * Runs a three-step wizard that pairs folders on a CalDAV and/or CardDAV server with local folders
 * and stores each pairing as a row in the "pair" table. Step 1 picks a provider, step 2 collects
 * URLs and credentials, and step 3 lists the server's folders in a grid where the user picks a
 * local folder and transfer mode for each. The current step is held in `step`: Next and Previous
 * change it, swap which panel is visible, and call StepPointer to recolor the progress bars.
 * Loading providers, listing folders, testing the connection and saving run on worker threads that
 * set control properties directly, which the Load handler allows by switching off cross-thread
 * call checks. Credentials for each provider can be kept in an encrypted ".sre" file, which
 * RememberMe writes or deletes and Next reads on entering step 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace nordaren
{
    /// <summary>
    /// Maximized wizard form. The designer places the step 2 and step 3 panels far down the form
    /// and hides them; Next and Previous move whichever panel is current to (101, 132), where the
    /// step 1 panel already sits.
    /// </summary>
    public class frmAdvancedConfiguration : Form
    {
        /// <summary>
        /// Designer component container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Step 1 panel holding the provider combo box.
        /// </summary>
        private System.Windows.Forms.GroupBox gbx1nd;
        /// <summary>
        /// First of three thin progress bars above the panels; StepPointer colors each one green or
        /// grey from `step`.
        /// </summary>
        private System.Windows.Forms.Label lbl1nd;
        private System.Windows.Forms.Label lbl2nd;
        private System.Windows.Forms.Label lbl3nd;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.ComboBox cbxDavServer;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Label lblDavServer;
        /// <summary>
        /// Step 2 panel with URLs, username, password and the remember checkbox.
        /// </summary>
        private System.Windows.Forms.GroupBox gbx2nd;
        public System.Windows.Forms.Label lblCalDavBaseUrl;
        public System.Windows.Forms.Button btnPrevious;
        public System.Windows.Forms.TextBox txtCalDavBaseUrl;
        public System.Windows.Forms.TextBox txtPassword;
        public System.Windows.Forms.Label lblPassword;
        public System.Windows.Forms.TextBox txtUsername;
        public System.Windows.Forms.Label lblUsername;
        public System.Windows.Forms.TextBox txtCardDavBaseUrl;
        public System.Windows.Forms.Label lblCardDavBaseUrl;
        public System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Loading overlay, shown and docked to fill the form while FolderList runs, then hidden
        /// again.
        /// </summary>
        private System.Windows.Forms.PictureBox pbLoading;
        public System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Label lblDescription;
        /// <summary>
        /// Step 3 grid, one row per server folder. FolderList rebuilds its columns and rows, and
        /// dgFolder_CellClick and btnSaveProceed read cells by name and by column index.
        /// </summary>
        private System.Windows.Forms.DataGridView dgFolder;
        /// <summary>
        /// Scrolling container for the grid; FolderList can make the grid taller than this panel,
        /// so AutoScroll lets the user reach every row.
        /// </summary>
        private System.Windows.Forms.Panel pnlFolderConfiguration;
        private System.Windows.Forms.CheckBox chkRememberMe;
        private System.Windows.Forms.Label lblPathDel1;
        private System.Windows.Forms.Label lblPath2;
        private System.Windows.Forms.Label lblPath1;
        private System.Windows.Forms.PictureBox pbxFornBg;

        /// <summary>
        /// Current wizard step, 1 to 3. Next and Previous change it, and a failed step 3 check puts
        /// it back to 2.
        /// </summary>
        int step = 1;
        /// <summary>
        /// Set once the form starts closing, so FolderList's error path does no navigation and
        /// shows no message on a form that is going away.
        /// </summary>
        bool formDisposing = false;
        /// <summary>
        /// Provider list in the same order as the combo box items, so combo index i reads
        /// providers[i]. The "Custom" item is appended after the list, at index providers.Count,
        /// and has no entry here.
        /// </summary>
        List<Helper.Provider> providers = new List<Helper.Provider>();

        #region System

        /// <summary>
        /// Only builds the controls; the Load handler and LoadApp do the remaining setup.
        /// </summary>
        public frmAdvancedConfiguration()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer components and then the form; any exception thrown while disposing
        /// is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    if (components != null) {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            } catch {
            }
        }

        /// <summary>
        /// Designer layout. The Next and Save buttons share the same location, and the step logic
        /// keeps only one of them visible at a time.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedConfiguration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbx1nd = new System.Windows.Forms.GroupBox();
            this.lblDavServer = new System.Windows.Forms.Label();
            this.cbxDavServer = new System.Windows.Forms.ComboBox();
            this.lbl1nd = new System.Windows.Forms.Label();
            this.lbl2nd = new System.Windows.Forms.Label();
            this.lbl3nd = new System.Windows.Forms.Label();
            this.gbx2nd = new System.Windows.Forms.GroupBox();
            this.chkRememberMe = new System.Windows.Forms.CheckBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtCardDavBaseUrl = new System.Windows.Forms.TextBox();
            this.lblCardDavBaseUrl = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtCalDavBaseUrl = new System.Windows.Forms.TextBox();
            this.lblCalDavBaseUrl = new System.Windows.Forms.Label();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.dgFolder = new System.Windows.Forms.DataGridView();
            this.pnlFolderConfiguration = new System.Windows.Forms.Panel();
            this.lblPathDel1 = new System.Windows.Forms.Label();
            this.lblPath2 = new System.Windows.Forms.Label();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.pbxFornBg = new System.Windows.Forms.PictureBox();
            this.gbx1nd.SuspendLayout();
            this.gbx2nd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFolder)).BeginInit();
            this.pnlFolderConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
            // 
            // gbx1nd
            // 
            this.gbx1nd.Controls.Add(this.lblDavServer);
            this.gbx1nd.Controls.Add(this.cbxDavServer);
            this.gbx1nd.Location = new System.Drawing.Point(101, 132);
            this.gbx1nd.Name = "gbx1nd";
            this.gbx1nd.Size = new System.Drawing.Size(723, 176);
            this.gbx1nd.TabIndex = 0;
            this.gbx1nd.TabStop = false;
            this.gbx1nd.Text = "Basic Structure";
            // 
            // lblDavServer
            // 
            this.lblDavServer.AutoSize = true;
            this.lblDavServer.Location = new System.Drawing.Point(217, 56);
            this.lblDavServer.Name = "lblDavServer";
            this.lblDavServer.Size = new System.Drawing.Size(63, 13);
            this.lblDavServer.TabIndex = 43;
            this.lblDavServer.Text = "DAV server";
            // 
            // cbxDavServer
            // 
            this.cbxDavServer.BackColor = System.Drawing.Color.Gainsboro;
            this.cbxDavServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDavServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxDavServer.ForeColor = System.Drawing.Color.Black;
            this.cbxDavServer.FormattingEnabled = true;
            this.cbxDavServer.Location = new System.Drawing.Point(220, 78);
            this.cbxDavServer.Name = "cbxDavServer";
            this.cbxDavServer.Size = new System.Drawing.Size(275, 21);
            this.cbxDavServer.TabIndex = 42;
            // 
            // lbl1nd
            // 
            this.lbl1nd.BackColor = System.Drawing.Color.OliveDrab;
            this.lbl1nd.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lbl1nd.ForeColor = System.Drawing.Color.White;
            this.lbl1nd.Location = new System.Drawing.Point(103, 89);
            this.lbl1nd.Name = "lbl1nd";
            this.lbl1nd.Size = new System.Drawing.Size(100, 8);
            this.lbl1nd.TabIndex = 1;
            this.lbl1nd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl2nd
            // 
            this.lbl2nd.BackColor = System.Drawing.Color.SlateGray;
            this.lbl2nd.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lbl2nd.ForeColor = System.Drawing.Color.White;
            this.lbl2nd.Location = new System.Drawing.Point(210, 89);
            this.lbl2nd.Name = "lbl2nd";
            this.lbl2nd.Size = new System.Drawing.Size(100, 8);
            this.lbl2nd.TabIndex = 2;
            this.lbl2nd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl3nd
            // 
            this.lbl3nd.BackColor = System.Drawing.Color.SlateGray;
            this.lbl3nd.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lbl3nd.ForeColor = System.Drawing.Color.White;
            this.lbl3nd.Location = new System.Drawing.Point(318, 89);
            this.lbl3nd.Name = "lbl3nd";
            this.lbl3nd.Size = new System.Drawing.Size(100, 8);
            this.lbl3nd.TabIndex = 3;
            this.lbl3nd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbx2nd
            // 
            this.gbx2nd.Controls.Add(this.chkRememberMe);
            this.gbx2nd.Controls.Add(this.lblDescription);
            this.gbx2nd.Controls.Add(this.txtCardDavBaseUrl);
            this.gbx2nd.Controls.Add(this.lblCardDavBaseUrl);
            this.gbx2nd.Controls.Add(this.txtPassword);
            this.gbx2nd.Controls.Add(this.lblPassword);
            this.gbx2nd.Controls.Add(this.txtUsername);
            this.gbx2nd.Controls.Add(this.lblUsername);
            this.gbx2nd.Controls.Add(this.txtCalDavBaseUrl);
            this.gbx2nd.Controls.Add(this.lblCalDavBaseUrl);
            this.gbx2nd.Location = new System.Drawing.Point(104, 519);
            this.gbx2nd.Name = "gbx2nd";
            this.gbx2nd.Size = new System.Drawing.Size(723, 253);
            this.gbx2nd.TabIndex = 44;
            this.gbx2nd.TabStop = false;
            this.gbx2nd.Text = "Connection parameters";
            this.gbx2nd.Visible = false;
            // 
            // chkRememberMe
            // 
            this.chkRememberMe.AutoSize = true;
            this.chkRememberMe.Location = new System.Drawing.Point(155, 187);
            this.chkRememberMe.Name = "chkRememberMe";
            this.chkRememberMe.Size = new System.Drawing.Size(95, 17);
            this.chkRememberMe.TabIndex = 52;
            this.chkRememberMe.Text = "Remember me";
            this.chkRememberMe.UseVisualStyleBackColor = true;
            this.chkRememberMe.Click += new System.EventHandler(this.chkRememberMe_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblDescription.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblDescription.Location = new System.Drawing.Point(17, 211);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(690, 36);
            this.lblDescription.TabIndex = 51;
            // 
            // txtCardDavBaseUrl
            // 
            this.txtCardDavBaseUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCardDavBaseUrl.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtCardDavBaseUrl.Location = new System.Drawing.Point(155, 69);
            this.txtCardDavBaseUrl.Name = "txtCardDavBaseUrl";
            this.txtCardDavBaseUrl.Size = new System.Drawing.Size(546, 27);
            this.txtCardDavBaseUrl.TabIndex = 45;
            // 
            // lblCardDavBaseUrl
            // 
            this.lblCardDavBaseUrl.AutoSize = true;
            this.lblCardDavBaseUrl.Location = new System.Drawing.Point(17, 78);
            this.lblCardDavBaseUrl.Name = "lblCardDavBaseUrl";
            this.lblCardDavBaseUrl.Size = new System.Drawing.Size(101, 13);
            this.lblCardDavBaseUrl.TabIndex = 49;
            this.lblCardDavBaseUrl.Text = "CardDAV server URL";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtPassword.Location = new System.Drawing.Point(155, 146);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(334, 27);
            this.txtPassword.TabIndex = 48;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(18, 153);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 47;
            this.lblPassword.Text = "Password";
            // 
            // txtUsername
            // 
            this.txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsername.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtUsername.Location = new System.Drawing.Point(155, 108);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(334, 27);
            this.txtUsername.TabIndex = 46;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(17, 116);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(55, 13);
            this.lblUsername.TabIndex = 45;
            this.lblUsername.Text = "Username";
            // 
            // txtCalDavBaseUrl
            // 
            this.txtCalDavBaseUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCalDavBaseUrl.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtCalDavBaseUrl.Location = new System.Drawing.Point(155, 30);
            this.txtCalDavBaseUrl.Name = "txtCalDavBaseUrl";
            this.txtCalDavBaseUrl.Size = new System.Drawing.Size(546, 27);
            this.txtCalDavBaseUrl.TabIndex = 44;
            // 
            // lblCalDavBaseUrl
            // 
            this.lblCalDavBaseUrl.AutoSize = true;
            this.lblCalDavBaseUrl.Location = new System.Drawing.Point(17, 40);
            this.lblCalDavBaseUrl.Name = "lblCalDavBaseUrl";
            this.lblCalDavBaseUrl.Size = new System.Drawing.Size(94, 13);
            this.lblCalDavBaseUrl.TabIndex = 43;
            this.lblCalDavBaseUrl.Text = "CalDAV server URL";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnTestConnection.Image")));
            this.btnTestConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestConnection.Location = new System.Drawing.Point(216, 407);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(124, 23);
            this.btnTestConnection.TabIndex = 48;
            this.btnTestConnection.TabStop = false;
            this.btnTestConnection.Text = "Test Connection";
            this.btnTestConnection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLoading.BackColor = System.Drawing.Color.Gray;
            this.pbLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbLoading.Image = global::nordaren.Properties.Resources.loading_bar;
            this.pbLoading.Location = new System.Drawing.Point(301, 507);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(422, 398);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLoading.TabIndex = 47;
            this.pbLoading.TabStop = false;
            this.pbLoading.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::nordaren.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(617, 407);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 23);
            this.btnSave.TabIndex = 46;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrevious.Location = new System.Drawing.Point(101, 407);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(90, 23);
            this.btnPrevious.TabIndex = 44;
            this.btnPrevious.TabStop = false;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(734, 407);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(617, 407);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 23);
            this.btnNext.TabIndex = 41;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "Next";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // dgFolder
            // 
            this.dgFolder.BackgroundColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgFolder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgFolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgFolder.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgFolder.GridColor = System.Drawing.Color.DarkGray;
            this.dgFolder.Location = new System.Drawing.Point(0, 6);
            this.dgFolder.Name = "dgFolder";
            this.dgFolder.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgFolder.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgFolder.Size = new System.Drawing.Size(707, 213);
            this.dgFolder.TabIndex = 2;
            this.dgFolder.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFolder_CellClick);
            // 
            // pnlFolderConfiguration
            // 
            this.pnlFolderConfiguration.AutoScroll = true;
            this.pnlFolderConfiguration.Controls.Add(this.dgFolder);
            this.pnlFolderConfiguration.Location = new System.Drawing.Point(104, 792);
            this.pnlFolderConfiguration.Name = "pnlFolderConfiguration";
            this.pnlFolderConfiguration.Size = new System.Drawing.Size(723, 231);
            this.pnlFolderConfiguration.TabIndex = 49;
            this.pnlFolderConfiguration.Visible = false;
            // 
            // lblPathDel1
            // 
            this.lblPathDel1.AutoSize = true;
            this.lblPathDel1.BackColor = System.Drawing.Color.Transparent;
            this.lblPathDel1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPathDel1.ForeColor = System.Drawing.Color.LightGray;
            this.lblPathDel1.Location = new System.Drawing.Point(142, 27);
            this.lblPathDel1.Name = "lblPathDel1";
            this.lblPathDel1.Size = new System.Drawing.Size(15, 22);
            this.lblPathDel1.TabIndex = 80;
            this.lblPathDel1.Text = "»";
            // 
            // lblPath2
            // 
            this.lblPath2.AutoSize = true;
            this.lblPath2.BackColor = System.Drawing.Color.Transparent;
            this.lblPath2.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath2.ForeColor = System.Drawing.Color.LightGray;
            this.lblPath2.Location = new System.Drawing.Point(157, 27);
            this.lblPath2.Name = "lblPath2";
            this.lblPath2.Size = new System.Drawing.Size(212, 22);
            this.lblPath2.TabIndex = 79;
            this.lblPath2.Text = "Advanced Configuration";
            // 
            // lblPath1
            // 
            this.lblPath1.AutoSize = true;
            this.lblPath1.BackColor = System.Drawing.Color.Transparent;
            this.lblPath1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPath1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath1.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblPath1.Location = new System.Drawing.Point(80, 27);
            this.lblPath1.Name = "lblPath1";
            this.lblPath1.Size = new System.Drawing.Size(61, 22);
            this.lblPath1.TabIndex = 78;
            this.lblPath1.Text = "Home";
            this.lblPath1.Click += new System.EventHandler(this.lblPath1_Click);
            // 
            // pbxFornBg
            // 
            this.pbxFornBg.Image = ((System.Drawing.Image)(resources.GetObject("pbxFornBg.Image")));
            this.pbxFornBg.Location = new System.Drawing.Point(50, 48);
            this.pbxFornBg.Name = "pbxFornBg";
            this.pbxFornBg.Size = new System.Drawing.Size(628, 393);
            this.pbxFornBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxFornBg.TabIndex = 81;
            this.pbxFornBg.TabStop = false;
            // 
            // frmAdvancedConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(877, 753);
            this.Controls.Add(this.pbLoading);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbx2nd);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lbl3nd);
            this.Controls.Add(this.lbl2nd);
            this.Controls.Add(this.lbl1nd);
            this.Controls.Add(this.gbx1nd);
            this.Controls.Add(this.lblPathDel1);
            this.Controls.Add(this.lblPath2);
            this.Controls.Add(this.lblPath1);
            this.Controls.Add(this.pnlFolderConfiguration);
            this.Controls.Add(this.pbxFornBg);
            this.Name = "frmAdvancedConfiguration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdvancedConfiguration_FormClosing);
            this.Load += new System.EventHandler(this.frmAdvancedConfiguration_Load);
            this.gbx1nd.ResumeLayout(false);
            this.gbx1nd.PerformLayout();
            this.gbx2nd.ResumeLayout(false);
            this.gbx2nd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFolder)).EndInit();
            this.pnlFolderConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// base.OnLoad raises the Load event, so frmAdvancedConfiguration_Load has already started
        /// LoadApp before the control box is hidden and the window is maximized.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            ControlBox = false;
            WindowState = FormWindowState.Maximized;
            BringToFront();
        }

        #endregion

        #region Main

        /// <summary>
        /// Runs on the worker thread started in Load. It puts the form into its step 1 state (only
        /// the provider panel visible, Previous disabled) and then fills the provider combo box.
        /// </summary>
        void LoadApp() {
            try {    
                dgFolder.Parent = pnlFolderConfiguration;
                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, null, null);
                gbx2nd.Visible = false;
                pnlFolderConfiguration.Visible = false;
                btnSave.Visible = false;
                pbLoading.Visible = false;
                btnTestConnection.Visible = false;
                btnPrevious.Enabled = false;

                providers = Helper.Providers();
                // Items are added in list order, which keeps each combo index equal to its index
                // in `providers`.
                foreach (Helper.Provider p in providers) {
                    int x = cbxDavServer.Items.Add(p.ProviderName);
                }
                // The Custom entry always comes last. Next recognises it by its text and then
                // skips the provider defaults.
                int y = cbxDavServer.Items.Add("-- " + Language.Translate("Custom") + " --");
                // Selects the first provider, or Custom when Helper.Providers returned an empty
                // list.
                cbxDavServer.SelectedIndex = 0;
            } catch (Exception ex) {
                // Any failure while loading is shown as a message, and the form stays on step 1.
                MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the designer's texts with translated ones. It runs on the UI thread before
        /// LoadApp starts.
        /// </summary>
        void LocalTranslate() {
            this.Text = Language.Translate("Advanced configuration");
            lblPath1.Text = Language.Translate("Home");
            lblPath2.Text = Language.Translate("Advanced configuration");

            lblDavServer.Text = Language.Translate("DAV server");
            gbx1nd.Text = Language.Translate("Basic structure");
            gbx2nd.Text = Language.Translate("Server information");

            lblCalDavBaseUrl.Text = Language.Translate("CalDAV server URL (optional)");
            lblCardDavBaseUrl.Text = Language.Translate("CardDAV server URL (optional)");
            lblUsername.Text = Language.Translate("Username");
            lblPassword.Text = Language.Translate("Password");

            btnCancel.Text = Language.Translate("Cancel");
            btnNext.Text = Language.Translate("Next");
            btnPrevious.Text = Language.Translate("Previous");
            btnTestConnection.Text = Language.Translate("Test connection");
            btnSave.Text = Language.Translate("Save");

            chkRememberMe.Text = Language.Translate("Remember me");
        }

        /// <summary>
        /// Translates the labels first, then loads providers on a background thread so the form
        /// appears without waiting for Helper.Providers.
        /// </summary>
        void frmAdvancedConfiguration_Load(object sender, EventArgs e) {
            try {
                LocalTranslate();
                // Lets LoadApp, FolderList, btnTestConnectionProceed and btnSaveProceed set
                // control properties from their own threads without an InvalidOperationException.
                CheckForIllegalCrossThreadCalls = false;
                Thread t = new Thread(LoadApp);
                // As a background thread it does not keep the process alive if the application
                // exits while it runs.
                t.IsBackground = true;
                t.Start();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void btnNext_Click(object sender, EventArgs e) {
            Next();
        }

        void btnPrevious_Click(object sender, EventArgs e) {
            Previous();
        }

        /// <summary>
        /// Without an argument it moves one step forward; a nonzero dstStep jumps straight to that
        /// step. For example, from step 1 Next() sets step to 2, and Next(3) sets it to 3 whatever
        /// step was before. The progress bars are recolored before the step 3 checks run.
        /// </summary>
        void Next(int dstStep = 0) {
            step = (dstStep != 0) ? dstStep : step + 1;
            StepPointer();

            // Entering step 2: hide the provider panel, show the connection panel in the same
            // place, and allow going back.
            if (step == 2) {
                gbx1nd.Visible = false;
                gbx2nd.Location = new Point(101, 132);
                gbx2nd.Visible = true;

                btnPrevious.Enabled = true;
                btnTestConnection.Visible = true;

                // The remember file is named after the selected combo text, percent-escaped so it
                // is a valid file name, plus ".sre". For example, "My Server" becomes
                // "My%20Server.sre". The checkbox shows whether that file exists.
                chkRememberMe.Checked = File.Exists(Path.Combine(GlobalVariable.RememberMePath, Uri.EscapeDataString(cbxDavServer.Text) + ".sre"));

                if (File.Exists(Path.Combine(GlobalVariable.RememberMePath, Uri.EscapeDataString(cbxDavServer.Text) + ".sre"))) {
                    try {
                        // The file holds three lines, each encrypted on its own: username,
                        // password, then the CalDAV and CardDAV URLs joined by '^'. This matches
                        // what RememberMe writes.
                        string[] lines = File.ReadAllText(Path.Combine(GlobalVariable.RememberMePath, Uri.EscapeDataString(cbxDavServer.Text) + ".sre")).Split('\n');
                        if (lines.Length > 0) {
                            txtUsername.Text = Crypto.Decrypt(lines[0].ToString(), GlobalVariable.CryptoPaswd);
                            txtPassword.Text = Crypto.Decrypt(lines[1].ToString(), GlobalVariable.CryptoPaswd);

                            // Splitting on '^' gives [CalDAV URL, CardDAV URL]; a URL that was
                            // empty when saved comes back as an empty string.
                            string[] url = Crypto.Decrypt(lines[2].ToString(), GlobalVariable.CryptoPaswd).Split('^');
                            if (url.Length >= 1) {
                                if (url[0] != null) {
                                    txtCalDavBaseUrl.Text = url[0].ToString();
                                }
                                if (url[1] != null) {
                                    txtCardDavBaseUrl.Text = url[1].ToString();
                                }
                            }
                        }
                    } catch {

                    }
                } else {
                    // Without a remember file the URLs are cleared so the provider defaults below
                    // fill them in. Username and password are cleared only when going back to step
                    // 1.
                    txtCalDavBaseUrl.Text = "";
                    txtCardDavBaseUrl.Text = "";
                }
                
                // Custom has no provider entry, so it keeps whatever the user types. For a named
                // provider only empty URL fields get the provider's default, so remembered URLs
                // take priority.
                if (cbxDavServer.Text != "-- " + Language.Translate("Custom") + " --") {
                    if (txtCalDavBaseUrl.Text == "") {
                        txtCalDavBaseUrl.Text = providers[cbxDavServer.SelectedIndex].CalendarBaseURL;
                    }
                    if (txtCardDavBaseUrl.Text == "") {
                        txtCardDavBaseUrl.Text = providers[cbxDavServer.SelectedIndex].AddressBookBaseURL;
                    }
                    lblDescription.Text = providers[cbxDavServer.SelectedIndex].Description;
                }
            }

            // Entering step 3 needs at least one URL plus a username and a password. On each
            // failure `step` is put back to 2 and the step 2 panel stays as it is.
            if (step == 3) {
                if (txtCalDavBaseUrl.Text == "") {
                    if (txtCardDavBaseUrl.Text == "") {
                        MessageBox.Show(Language.Translate("Please enter at least one server URL."), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        step--;
                        return;
                    }
                }
                if (txtUsername.Text == "") {
                    MessageBox.Show(Language.Translate("Please enter a username."), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    step--;
                    return;
                }
                if (txtPassword.Text == "") {
                    MessageBox.Show(Language.Translate("Please enter a password."), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    step--;
                    return;
                }

                // Switch to the folder grid; Save takes the place of Next.
                gbx2nd.Visible = false;
                btnTestConnection.Visible = false;
                pnlFolderConfiguration.Location = new Point(101, 132);
                pnlFolderConfiguration.Visible = true;
                btnSave.Visible = true;
                btnNext.Visible = false;

                // Folder listing talks to the server, so it runs on a worker thread while the
                // loading overlay covers the whole form. FolderList hides the overlay when it
                // finishes.
                Thread t = new Thread(FolderList) { IsBackground = true };
                t.Start();
                pbLoading.Visible = true;
                pbLoading.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Mirror of Next. FolderList calls it with no argument to drop from step 3 back to 2 when
        /// a server check fails.
        /// </summary>
        void Previous(int dstStep = 0) {
            step = (dstStep != 0) ? dstStep : step - 1;
            StepPointer();

            // Back to step 2: hide the grid and Save, and show the connection panel and Next
            // again.
            if (step == 2) {
                pnlFolderConfiguration.Visible = false;
                btnSave.Visible = false;

                gbx2nd.Location = new Point(101, 132);
                gbx2nd.Visible = true;

                btnPrevious.Enabled = true;
                btnNext.Visible = true;
                btnTestConnection.Visible = true;
            }

            // Back to step 1: credentials are cleared so they do not carry over to another
            // provider. URLs are reset on the next entry to step 2.
            if (step == 1) {
                gbx2nd.Visible = false;

                gbx1nd.Location = new Point(101, 132);
                gbx1nd.Visible = true;

                btnPrevious.Enabled = false;
                btnNext.Visible = true;
                btnTestConnection.Visible = false;

                txtUsername.Text = "";
                txtPassword.Text = "";
            }
        }

        /// <summary>
        /// Bar n turns green once step reaches n. For example, step 2 gives bars 1 and 2 green and
        /// bar 3 grey.
        /// </summary>
        void StepPointer() {
            lbl1nd.BackColor = (step >= 1) ? Color.OliveDrab : Color.SlateGray;
            lbl2nd.BackColor = (step >= 2) ? Color.OliveDrab : Color.SlateGray;
            lbl3nd.BackColor = (step == 3) ? Color.OliveDrab : Color.SlateGray;
        }

        /// <summary>
        /// Runs on a worker thread. It checks each non-empty server URL, then rebuilds the grid
        /// with one row per remote folder, marking rows already in the "pair" table as configured.
        /// </summary>
        void FolderList() {
            try {
                if (txtCalDavBaseUrl.Text != "") {
                    if (txtCalDavBaseUrl.Text[txtCalDavBaseUrl.Text.Length - 1].ToString() != "/") {
                        txtCalDavBaseUrl.Text = txtCalDavBaseUrl.Text + "/";
                    }
                    // If a server cannot be reached, the user sees an error and goes back to step
                    // 2 with the overlay hidden.
                    if (!Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, txtCalDavBaseUrl.Text)) {
                        MessageBox.Show("CalDAV server URL " + Language.Translate("connectivity error"), Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        pbLoading.Visible = false;
                        Previous();
                        return;
                    }
                }
                if (txtCardDavBaseUrl.Text != "") {
                    if (txtCardDavBaseUrl.Text[txtCardDavBaseUrl.Text.Length - 1].ToString() != "/") {
                        txtCardDavBaseUrl.Text = txtCardDavBaseUrl.Text + "/";
                    }
                    if (!Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, txtCardDavBaseUrl.Text)) {
                        MessageBox.Show("CardDAV server URL " + Language.Translate("connectivity error"), Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        pbLoading.Visible = false;
                        Previous();
                        return;
                    }
                }

                // The grid is rebuilt from scratch on each entry to step 3, so going back and
                // forward does not duplicate columns or rows.
                dgFolder.Rows.Clear();
                dgFolder.Columns.Clear();
                // Selection colors match the normal colors, so clicking a row does not highlight
                // it; configured rows set their own colors below.
                dgFolder.DefaultCellStyle.SelectionBackColor = dgFolder.DefaultCellStyle.BackColor;
                dgFolder.DefaultCellStyle.SelectionForeColor = dgFolder.DefaultCellStyle.ForeColor;
                dgFolder.AllowUserToAddRows = false;
                dgFolder.RowHeadersVisible = false;
                dgFolder.BorderStyle = BorderStyle.None;

                // This column is named "localFolder" and holds the chosen local folder. It starts
                // with only the Setup placeholder; dgFolder_CellClick fills the real list when the
                // user opens it.
                DataGridViewComboBoxColumn c_remoteFolderType = new DataGridViewComboBoxColumn();
                c_remoteFolderType.HeaderText = Language.Translate("Local folder");
                c_remoteFolderType.Name = "localFolder";
                c_remoteFolderType.MaxDropDownItems = 4;
                int idx = c_remoteFolderType.Items.Add("-- " + Language.Translate("Setup") + " --");

                // Holds the folder kind (Calendar, Tasks or Addressbook). btnSaveProceed turns it
                // into a type ID with FolderTypeToID.
                DataGridViewComboBoxColumn c_transferType = new DataGridViewComboBoxColumn();
                c_transferType.HeaderText = Language.Translate("Direction");
                c_transferType.Name = "c_transferType";
                c_transferType.MaxDropDownItems = 3;
                int ix1tt = c_transferType.Items.Add(Language.Translate("Calendar"));
                int ix2tt = c_transferType.Items.Add(Language.Translate("Tasks"));
                int ix3tt = c_transferType.Items.Add(Language.Translate("Addressbook"));

                // Holds the transfer mode. btnSaveProceed turns it into an ID with
                // TransferTypeToID.
                DataGridViewComboBoxColumn c_syncInterval = new DataGridViewComboBoxColumn();
                c_syncInterval.HeaderText = Language.Translate("Interval");
                c_syncInterval.Name = "c_syncInterval";
                c_syncInterval.MaxDropDownItems = 5;
                int ix1si = c_syncInterval.Items.Add(Language.Translate("Two Way"));
                int ix2si = c_syncInterval.Items.Add(Language.Translate("Export Only"));
                int ix3si = c_syncInterval.Items.Add(Language.Translate("Import Only"));
                int ix4si = c_syncInterval.Items.Add(Language.Translate("Don't Transfer"));

                // Button cell whose text is "Select" on unconfigured rows and "Remove" on
                // configured ones.
                DataGridViewButtonColumn c_btn = new DataGridViewButtonColumn();
                c_btn.HeaderText = Language.Translate("Action");
                c_btn.Name = "removeBtn";
                c_btn.Width = Helper.PercentageToInt(dgFolder.Width, 10);
                c_btn.DefaultCellStyle.BackColor = Color.Black;
                c_btn.DefaultCellStyle.ForeColor = Color.White;
                c_btn.DefaultCellStyle.SelectionBackColor = Color.Black;
                c_btn.DefaultCellStyle.SelectionForeColor = Color.White;

                // Column order fixes the indices: 0 remoteFolderType, 1 localFolderType, 2
                // c_transferType, 3 remoteFolderName, 4 removeBtn, 5 localFolder, 6
                // c_syncInterval, 7 remoteFolderStatus, 8 remoteFolderHidden. dgFolder_CellClick
                // tests columns 2, 4 and 5 by number, and Rows.Add fills cells by position, so
                // this order must not change.
                int idx1 = dgFolder.Columns.Add("remoteFolderType", "");
                int idx2 = dgFolder.Columns.Add("localFolderType", "");
                int idx3 = dgFolder.Columns.Add(c_transferType);
                int idx4 = dgFolder.Columns.Add("remoteFolderName", Language.Translate("Server folder"));
                int idx5 = dgFolder.Columns.Add(c_btn);
                int idx6 = dgFolder.Columns.Add(c_remoteFolderType);
                int idx7 = dgFolder.Columns.Add(c_syncInterval);
                int idx8 = dgFolder.Columns.Add("remoteFolderStatus", Language.Translate("Status"));
                int idx9 = dgFolder.Columns.Add("remoteFolderHidden", "");

                // The hidden columns carry data: the folder type ID, the URL-decoded folder URL
                // (in localFolderType), and the server's read-only flag (in remoteFolderHidden).
                dgFolder.Columns["remoteFolderType"].Visible = false;
                dgFolder.Columns["localFolderType"].Visible = false;
                dgFolder.Columns["remoteFolderHidden"].Visible = false;

                // Widths are percentages of the grid width, adding up to 97% over the six visible
                // columns.
                dgFolder.Columns["c_transferType"].Width = Helper.PercentageToInt(dgFolder.Width, 15);
                dgFolder.Columns["remoteFolderName"].Width = Helper.PercentageToInt(dgFolder.Width, 23);
                dgFolder.Columns["removeBtn"].Width = Helper.PercentageToInt(dgFolder.Width, 10);
                dgFolder.Columns["localFolder"].Width = Helper.PercentageToInt(dgFolder.Width, 23);
                dgFolder.Columns["c_syncInterval"].Width = Helper.PercentageToInt(dgFolder.Width, 16);
                dgFolder.Columns["remoteFolderStatus"].Width = Helper.PercentageToInt(dgFolder.Width, 10);

                dgFolder.Columns["remoteFolderName"].ReadOnly = true;
                dgFolder.Columns["c_transferType"].ReadOnly = false;
                dgFolder.Columns["c_syncInterval"].ReadOnly = false;
                dgFolder.Columns["remoteFolderStatus"].ReadOnly = true;
                // A cell enters edit mode as soon as it is selected, so a combo box opens on a
                // single click.
                dgFolder.EditMode = DataGridViewEditMode.EditOnEnter;

                // Row index of the last added row. It runs on across both loops because rows are
                // only ever appended.
                int i = -1;

                if (txtCalDavBaseUrl.Text != "") {
                    foreach (Helper.DavFolder folder in Helper.RemoteFolders(txtUsername.Text, txtPassword.Text, txtCalDavBaseUrl.Text, 1)) {
                        i++;
                        string folderType = Helper.FolderTypeIDToString(folder.FolderType);
                        // Values in column order: type ID, decoded URL, kind name, display name,
                        // "Select", Setup placeholder, "Two Way", "Not configured", and the
                        // read-only flag.
                        dgFolder.Rows.Add(folder.FolderType, HttpUtility.UrlDecode(folder.FolderURL), folderType, folder.FolderName, Language.Translate("Select"), "-- " + Language.Translate("Setup") + " --", Language.Translate("Two Way"), Language.Translate("Not configured"), folder.ReadOnly);

                        // Read-only server folders can only be imported, so the transfer type is
                        // fixed and locked.
                        if (folder.ReadOnly == true) {
                            dgFolder["c_syncInterval", i].Value = Language.Translate("Import Only");
                            dgFolder["c_syncInterval", i].ReadOnly = true;
                        }

                        // The escaped form of the decoded URL is the key stored in the remotePath
                        // column, the same form btnSaveProceed writes.
                        string remoteFolder = Helper.EscapeRemoteFolder(dgFolder["localFolderType", i].Value.ToString());

                        // A folder already paired with this type is greyed out and locked. Its
                        // status is no longer "Not configured", so a click on its button takes the
                        // remove branch of dgFolder_CellClick.
                        if (Database.dataCount("pair", "WHERE remotePath = '" + remoteFolder.Replace("'", "''") + "' AND folderType = " + folder.FolderType) > 0) {
                            dgFolder.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Gainsboro;
                            dgFolder.Rows[i].DefaultCellStyle.SelectionBackColor = Color.DarkGray;
                            dgFolder.Rows[i].DefaultCellStyle.ForeColor = Color.Gainsboro;
                            dgFolder.Rows[i].DefaultCellStyle.BackColor = Color.DarkGray;

                            dgFolder.Rows[i].Cells["remoteFolderStatus"].Value = Language.Translate("Remove");
                            dgFolder.Rows[i].ReadOnly = true;

                            // Reads back the paired local folder and transfer type. The combo
                            // cell's list is set to the placeholder plus that folder before the
                            // value is assigned, so the value is one of the cell's items.
                            IDataReader folderConfig = Database.getData("pair", "folderName AS local_folder, transferType AS transfer_type", "WHERE remotePath = '" + remoteFolder.Replace("'", "''") + "' LIMIT 1");
                            if (folderConfig.Read()) {
                                DataGridViewComboBoxCell mycombocell = dgFolder["localFolder", i] as DataGridViewComboBoxCell;

                                ArrayList al = new ArrayList();
                                int a1 = al.Add("-- " + Language.Translate("Setup") + " --");
                                int a2 = al.Add(((IDataRecord)folderConfig)["local_folder"].ToString());

                                ArrayList myarraylist = al;
                                mycombocell.DataSource = myarraylist;
                                dgFolder["localFolder", i].Value = ((IDataRecord)folderConfig)["local_folder"].ToString();
                                dgFolder["c_syncInterval", i].Value = Helper.TransferTypeIDToString(Convert.ToInt32(((IDataRecord)folderConfig)["transfer_type"].ToString()));
                            }
                            dgFolder.Rows[i].Cells["removeBtn"].Value = Language.Translate("Remove");
                        }
                    }
                }
                // Address-book folders are always stored as type 3.
                if (txtCardDavBaseUrl.Text != "") {
                    // Same steps as the CalDAV loop. `i` keeps counting from where that loop
                    // stopped, so row indices stay in line with the grid.
                    foreach (Helper.DavFolder folder in Helper.RemoteFolders(txtUsername.Text, txtPassword.Text, txtCardDavBaseUrl.Text, 3)) {
                        i++;

                        dgFolder.Rows.Add(3, HttpUtility.UrlDecode(folder.FolderURL), Language.Translate("Addressbook"), folder.FolderName, Language.Translate("Select"), "-- " + Language.Translate("Setup") + " --", Language.Translate("Two Way"), Language.Translate("Not configured"), folder.ReadOnly);

                        if (folder.ReadOnly == true) {
                            dgFolder["c_syncInterval", i].Value = Language.Translate("Import Only");
                            dgFolder["c_syncInterval", i].ReadOnly = true;
                        }

                        string remoteFolder = Helper.EscapeRemoteFolder(dgFolder["localFolderType", i].Value.ToString());

                        if (Database.dataCount("pair", "WHERE remotePath = '" + remoteFolder.Replace("'", "''") + "' AND folderType = " + folder.FolderType) > 0) {
                            dgFolder.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Gainsboro;
                            dgFolder.Rows[i].DefaultCellStyle.SelectionBackColor = Color.DarkGray;
                            dgFolder.Rows[i].DefaultCellStyle.ForeColor = Color.Gainsboro;
                            dgFolder.Rows[i].DefaultCellStyle.BackColor = Color.DarkGray;

                            dgFolder.Rows[i].Cells["remoteFolderStatus"].Value = Language.Translate("Remove");
                            dgFolder.Rows[i].ReadOnly = true;

                            IDataReader folderConfig = Database.getData("pair", "folderName AS local_folder, transferType AS transfer_type", "WHERE remotePath = '" + remoteFolder.Replace("'", "''") + "' LIMIT 1");
                            if (folderConfig.Read()) {
                                DataGridViewComboBoxCell mycombocell = dgFolder["localFolder", i] as DataGridViewComboBoxCell;

                                ArrayList al = new ArrayList();
                                int a1 = al.Add("-- " + Language.Translate("Setup") + " --");
                                int a2 = al.Add(((IDataRecord)folderConfig)["local_folder"].ToString());

                                ArrayList myarraylist = al;
                                mycombocell.DataSource = myarraylist;
                                dgFolder["localFolder", i].Value = ((IDataRecord)folderConfig)["local_folder"].ToString();
                                dgFolder["c_syncInterval", i].Value = Helper.TransferTypeIDToString(Convert.ToInt32(((IDataRecord)folderConfig)["transfer_type"].ToString()));
                            }
                            dgFolder.Rows[i].Cells["removeBtn"].Value = Language.Translate("Remove");
                        }
                    }
                }
                // The first row's cell began its edit as the row was added, before the row's
                // values were set; that edit is dropped, so the cell keeps its value.
                dgFolder.CancelEdit();
                // Grows the grid to fit every row, allowing 2 pixels per row beyond the template
                // height. For example, 10 rows at a height of 22 need 240 pixels, more than the
                // designer's 213, so the grid becomes 240 high and the panel scrolls.
                if (dgFolder.Rows.Count * (dgFolder.RowTemplate.Height + 2) > dgFolder.Height) {
                    dgFolder.Height = dgFolder.Rows.Count * (dgFolder.RowTemplate.Height + 2);
                }
            } catch {
                // When the form is closing, no navigation is done and no message is shown.
                if (formDisposing == false) {
                    Previous();
                    MessageBox.Show("Unable to complete the request. Please review you connection and settings before retring.", Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reached after success and after a caught error, so the overlay is hidden either way.
            // Early returns on failed checks hide it themselves.
            pbLoading.Visible = false;
        }

        /// <summary>
        /// Each click starts a new thread; btnTestConnectionProceed makes it a background thread as
        /// its first step.
        /// </summary>
        void btnTestConnection_Click(object sender, EventArgs e) {
            new Thread(btnTestConnectionProceed).Start();
        }

        /// <summary>
        /// Shows the home panel on the main form before closing this one, so the main window is not
        /// left empty.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e) {
            main.fMain.pnlHome.Visible = true;
            this.Close();
        }

        /// <summary>
        /// Saving queries and writes the database for each row, so it runs off the UI thread.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e) {
            new Thread(btnSaveProceed).Start();
        }

        /// <summary>
        /// Only rows with status "Not configured" are editable. On those rows, column 4 creates a
        /// local folder, column 5 refreshes the list of free local folders, and column 2 resets the
        /// folder kind. On configured rows, column 4 removes the pairing. Clicks on a header have
        /// row index -1 and throw, and the empty catch ignores them.
        /// </summary>
        void dgFolder_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (dgFolder.Rows[e.RowIndex].Cells["remoteFolderStatus"].Value.ToString() == Language.Translate("Not configured")) {
                    // Column 2 holds the folder kind, which decides the remote type ID used to
                    // list and create local folders.
                    DataGridViewComboBoxCell cb = dgFolder[2, e.RowIndex] as DataGridViewComboBoxCell;
                    int remote_type = Helper.FolderTypeToID(cb.Value.ToString());
                    if (e.ColumnIndex == 4) {
                        string folderName = dgFolder.Rows[e.RowIndex].Cells["remoteFolderName"].Value.ToString();
                        // Asks for a local folder name, offering the server folder's name first;
                        // the user's input comes back through folderName.
                        DialogResult dlgResult = Helper.InputBox(Language.Translate("Set local folder name"), Language.Translate("Local folder"), ref folderName);
                        if (dlgResult == DialogResult.OK) {
                            if (!Helper.CreateLocalFolder(folderName, remote_type)) {
                                MessageBox.Show(Language.Translate("Unable to create local folder"), Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            } else {
                                DataGridViewComboBoxCell mycombocell = dgFolder["localFolder", e.RowIndex] as DataGridViewComboBoxCell;

                                ArrayList al = new ArrayList();
                                int a1 = al.Add("-- " + Language.Translate("Setup") + " --");

                                ArrayList myarraylist = al;
                                foreach (string item in Helper.LocalFolders(remote_type)) {
                                    // Only local folders not yet paired with this type are
                                    // offered, so a local folder cannot be picked for two
                                    // pairings. The folder just created is unpaired, so it is in
                                    // the list.
                                    if (Database.dataCount("pair", "WHERE folderName = '" + item.Replace("'", "''") + "' AND folderType = " + remote_type) < 1) {
                                        int i = myarraylist.Add(item);
                                    }
                                }

                                mycombocell.DataSource = myarraylist;
                                // The new name is in the list just built, so it is a valid value
                                // for the combo cell.
                                dgFolder["localFolder", e.RowIndex].Value = folderName;
                            }
                        }
                    }
                    // The value is reset to the placeholder before the list is replaced, so the
                    // cell never holds a value missing from its new list.
                    if (e.ColumnIndex == 5) {
                        DataGridViewComboBoxCell mycombocell = dgFolder[5, e.RowIndex] as DataGridViewComboBoxCell;
                        dgFolder["localFolder", e.RowIndex].Value = "-- " + Language.Translate("Setup") + " --";

                        ArrayList al = new ArrayList();
                        int a1 = al.Add("-- " + Language.Translate("Setup") + " --");

                        ArrayList myarraylist = al;
                        foreach (string item in Helper.LocalFolders(remote_type)) {
                            if (Database.dataCount("pair", "WHERE folderName = '" + item.Replace("'", "''") + "' AND folderType = " + remote_type) < 1) {
                                int i = myarraylist.Add(item);
                            }
                        }

                        mycombocell.DataSource = myarraylist;
                    }
                    // Changing column 2 resets the chosen local folder, because the local list
                    // depends on the remote type. Type 3 rows (address books) get only "Addressbook".
                    // All others get "Calendar" or "Tasks".
                    if (e.ColumnIndex == 2) {
                        // Changing the kind sets the local folder back to the placeholder, because
                        // the local folder list depends on the kind.
                        dgFolder["localFolder", dgFolder.CurrentRow.Index].Value = "-- " + Language.Translate("Setup") + " --";

                        ArrayList al = new ArrayList();
                        if (dgFolder["remoteFolderType", e.RowIndex].Value.ToString() == "3") {
                            int a2 = al.Add(Language.Translate("Addressbook"));
                        } else {
                            int a1 = al.Add(Language.Translate("Calendar"));
                            int a3 = al.Add(Language.Translate("Tasks"));
                        }
                        cb.DataSource = al;
                    }
                } else if (e.ColumnIndex == 4) {
                    // Remove branch for a configured row: after a Yes, the pairing is deleted and
                    // the row goes back to its unconfigured state.
                    string folderName = dgFolder.Rows[e.RowIndex].Cells["remoteFolderName"].Value.ToString();

                    DialogResult Result = MessageBox.Show(Language.Translate("Do you really want to remove this item from sync scheduling (remote folder\nand its content wont be deleted, you can always resume scheduling anytime you want) ?"), Language.Translate("Remove folder from synchronization"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.Yes) {
                        // The pairing is found by the same escaped URL key used in FolderList,
                        // plus the row's type ID.
                        string sql = "WHERE remotePath = '" + Helper.EscapeRemoteFolder(dgFolder["localFolderType", e.RowIndex].Value.ToString()).Replace("'", "''") + "' AND folderType = " + Convert.ToInt32(dgFolder["remoteFolderType", e.RowIndex].Value.ToString());
                        Database.deleteData("pair", sql);

                        // The row returns to normal colors, while the button cell keeps its
                        // white-on-black style.
                        dgFolder.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.Black;
                        dgFolder.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.White;
                        dgFolder.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                        dgFolder.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;

                        dgFolder.Rows[e.RowIndex].Cells["removeBtn"].Style.SelectionForeColor = Color.White;
                        dgFolder.Rows[e.RowIndex].Cells["removeBtn"].Style.SelectionBackColor = Color.Black;
                        dgFolder.Rows[e.RowIndex].Cells["removeBtn"].Style.ForeColor = Color.White;
                        dgFolder.Rows[e.RowIndex].Cells["removeBtn"].Style.BackColor = Color.Black;

                        dgFolder.Rows[e.RowIndex].Cells["remoteFolderStatus"].Value = Language.Translate("Not configured");
                        dgFolder.Rows[e.RowIndex].Cells["removeBtn"].Value = Language.Translate("Select");
                        dgFolder.Rows[e.RowIndex].Cells["localFolder"].Value = "-- " + Language.Translate("Setup") + " --";
                        dgFolder.Rows[e.RowIndex].ReadOnly = false;

                        // remoteFolderHidden holds the server's read-only flag, so a read-only
                        // folder goes back to a locked Import Only, as FolderList sets it.
                        if ((bool)dgFolder.Rows[e.RowIndex].Cells["remoteFolderHidden"].Value) {
                            dgFolder.Rows[e.RowIndex].Cells["c_syncInterval"].Value = Language.Translate("Import Only");
                            dgFolder.Rows[e.RowIndex].Cells["c_syncInterval"].ReadOnly = true;
                        } else {
                            dgFolder.Rows[e.RowIndex].Cells["c_syncInterval"].Value = Language.Translate("Two Way");
                        }

                        // The main form's status bar is refreshed after each removal.
                        main.fMain.updateStatusBar();
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// The checkbox's new state drives RememberMe, which saves or deletes the remember file.
        /// </summary>
        void chkRememberMe_Click(object sender, EventArgs e) {
            RememberMe();
        }
        
        /// <summary>
        /// When the box is checked, writes the remember file for the selected provider from the
        /// current fields; when unchecked, deletes that file if it exists. btnSaveProceed also
        /// calls it after a save. Any I/O or encryption error is swallowed.
        /// </summary>
        void RememberMe() {
            try {
                if (chkRememberMe.Checked) {
                    string file1 = Path.Combine(GlobalVariable.RememberMePath, Uri.EscapeDataString(cbxDavServer.Text) + ".sre");
                    // The URLs are joined by '^' before encryption, and the three encrypted parts
                    // are joined by '\n'. Next splits the file in the reverse order.
                    string rmText = Crypto.Encrypt(txtUsername.Text, GlobalVariable.CryptoPaswd) + "\n" + Crypto.Encrypt(txtPassword.Text, GlobalVariable.CryptoPaswd) + "\n" + Crypto.Encrypt(txtCalDavBaseUrl.Text + "^" + txtCardDavBaseUrl.Text, GlobalVariable.CryptoPaswd);
                    File.WriteAllText(file1, rmText);
                } else if (File.Exists(Path.Combine(GlobalVariable.RememberMePath, Uri.EscapeDataString(cbxDavServer.Text) + ".sre"))) {
                    File.Delete(Path.Combine(GlobalVariable.RememberMePath, Uri.EscapeDataString(cbxDavServer.Text) + ".sre"));
                }
            } catch {
            }
        }

        /// <summary>
        /// FolderList reads this flag in its error path.
        /// </summary>
        void frmAdvancedConfiguration_FormClosing(object sender, FormClosingEventArgs e) {
            formDisposing = true;
        }

        /// <summary>
        /// The "Home" breadcrumb does the same as Cancel.
        /// </summary>
        void lblPath1_Click(object sender, EventArgs e) {
            main.fMain.pnlHome.Visible = true;
            this.Close();
        }

        /// <summary>
        /// Applies the same checks as entering step 3, then tests each non-empty URL and shows one
        /// message per URL. Navigation is disabled during the test and enabled again afterwards.
        /// </summary>
        void btnTestConnectionProceed() {
            // Marks the thread as background so it does not keep the process alive while the
            // server is slow to answer.
            System.Threading.Thread.CurrentThread.IsBackground = true;
            if (txtCalDavBaseUrl.Text == "") {
                if (txtCardDavBaseUrl.Text == "") {
                    MessageBox.Show(Language.Translate("Please enter at least one server URL."), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            if (txtUsername.Text == "") {
                MessageBox.Show(Language.Translate("Please enter a username."), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (txtPassword.Text == "") {
                MessageBox.Show(Language.Translate("Please enter a password."), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            btnTestConnection.Enabled = false;
            btnNext.Enabled = false;
            btnPrevious.Enabled = false;
            if (txtCalDavBaseUrl.Text != "") {
                // The trailing slash is added as in FolderList, so the tested URL is the same one
                // later used to list folders.
                if (txtCalDavBaseUrl.Text[txtCalDavBaseUrl.Text.Length - 1].ToString() != "/") {
                    txtCalDavBaseUrl.Text = txtCalDavBaseUrl.Text + "/";
                }
                if (Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, txtCalDavBaseUrl.Text)) {
                    MessageBox.Show("CalDAV server URL " + Language.Translate("connectivity confirmed"), Language.Translate("Work successfully completed"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    MessageBox.Show("CalDAV server URL " + Language.Translate("connectivity error"), Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (txtCardDavBaseUrl.Text != "") {
                if (txtCardDavBaseUrl.Text[txtCardDavBaseUrl.Text.Length - 1].ToString() != "/") {
                    txtCardDavBaseUrl.Text = txtCardDavBaseUrl.Text + "/";
                }
                if (Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, txtCardDavBaseUrl.Text)) {
                    MessageBox.Show("CardDAV server URL " + Language.Translate("connectivity confirmed"), Language.Translate("Work successfully completed"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    MessageBox.Show("CardDAV server URL " + Language.Translate("connectivity error"), Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            btnTestConnection.Enabled = true;
            btnNext.Enabled = true;
            btnPrevious.Enabled = true;
        }
        
        /// <summary>
        /// For each row with a local folder chosen, inserts a pairing unless the same remote path,
        /// local folder and type already exist, and builds a summary of what happened. If any row
        /// was handled, it refreshes the remember file, updates the main form and closes.
        /// </summary>
        void btnSaveProceed() {
            try {
                btnSave.Enabled = false;
                System.Threading.Thread.CurrentThread.IsBackground = true;

                string summaryText = null;

                for (int i = 0; i < dgFolder.Rows.Count; i++) {
                    // Rows still on the Setup placeholder are skipped. Configured rows hold their
                    // stored folder name, so they reach the duplicate check and are listed as
                    // "already configured".
                    if (dgFolder["localFolder", i].Value.ToString() != "-- " + Language.Translate("Setup") + " --") {
                        string folderName = Helper.EscapeRemoteFolder(dgFolder["localFolderType", i].Value.ToString());
                        // The type ID comes from the kind name in column 2, so a kind changed in
                        // dgFolder_CellClick is saved as chosen.
                        int folderType = Helper.FolderTypeToID(dgFolder["c_transferType", i].Value.ToString());

                        if (Database.dataCount("pair", "WHERE remotePath = '" + folderName.Replace("'", "''") + "' AND folderName = '" + dgFolder["localFolder", i].Value.ToString().Replace("'", "''") + "' AND folderType = " + folderType) < 1) {
                            string sql1a = "pair";
                            string sql1b = "folderName, remotePath, displayName, username, password, folderType, transferType";
                            // Single quotes in each text value are doubled to form SQL string
                            // literals. The password is stored as the output of Crypto.Encrypt,
                            // and the type and transfer IDs go in unquoted as numbers.
                            string sql1c = "'" + dgFolder["localFolder", i].Value.ToString().Replace("'", "''") + "', '" + folderName.Replace("'", "''") + "', '" + dgFolder["remoteFolderName", i].Value.ToString().Replace("'", "''") + "', '" + txtUsername.Text.Replace("'", "''") + "', '" + Crypto.Encrypt(txtPassword.Text, GlobalVariable.CryptoPaswd).Replace("'", "''") + "', " + folderType + ", " + Helper.TransferTypeToID(dgFolder["c_syncInterval", i].Value.ToString());
                            Database.insertData(sql1a, sql1b, sql1c);

                            summaryText = summaryText + Environment.NewLine + Language.Translate("Added the following folder") + ":\r\n" + Language.Translate("Server folder") + ": " + dgFolder["remoteFolderName", i].Value.ToString() + "\r\n" + Language.Translate("Local folder") + ": " + dgFolder["localFolder", i].Value.ToString() + "\r\n";
                        } else {
                            summaryText = summaryText + Environment.NewLine + Language.Translate("Folder") + " " + Language.Translate("already configured") + ":\r\n" + Language.Translate("Server folder") + ": " + dgFolder["remoteFolderName", i].Value.ToString() + "\r\n" + Language.Translate("Local folder") + ": " + dgFolder["localFolder", i].Value.ToString() + "\r\n";
                        }
                    }
                }

                btnSave.Enabled = true;

                // summaryText stays null only when no row has a local folder chosen.
                if (summaryText == null) {
                    MessageBox.Show(Language.Translate("Nothing to save"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                } else {
                    // Refreshes or deletes the remember file to match the checkbox and the fields
                    // as they are when the save succeeds.
                    RememberMe();
                    MessageBox.Show(summaryText, Language.Translate("Work successfully completed"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    main.fMain.updateStatusBar();
                    main.fMain.pnlHome.Visible = true;
                    this.Close();
                }
            } catch (Exception ex) {
                // Any error during the loop enables Save again; rows already inserted stay in the
                // table.
                btnSave.Enabled = true;
                MessageBox.Show(ex.Message, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
