/*
 * Shows an About page that fills a read-only text box with product, support and license details.
 * On Load, the form translates its title and breadcrumb labels, then starts LoadApp on a
 * background thread. LoadApp re-enters itself on the form's thread through Invoke before it
 * touches any control. It writes a header, then one line per product field, then an activation
 * section whose content depends on License.CheckLicense. Clicking the first breadcrumb label shows
 * the main form's home panel and closes this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace nordaren
{
    public class frmAbout : Form
    {
        /// <summary>
        /// Released in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public frmAbout()
        {
            InitializeComponent();

        }
        /// <summary>
        /// base.OnLoad raises Load, so frmAbout_Load runs before the control box is hidden and the
        /// window is maximized.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ControlBox = false;
            WindowState = FormWindowState.Maximized;
            this.BringToFront();
        }
        private void LoadApp()
        {
            // Mono places the text box's caret, and measures the labels, only safely on the
            // form's thread.
            if (InvokeRequired) { Invoke(new Action(LoadApp)); return; }
            // Any exception here stops the remaining lines, leaving whatever text was already
            // appended.
            try
            {
                //Breadcrumb
                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, null, null);

                // Shown when the activated license file yields no key property; otherwise replaced
                // by the formatted key.
                string ProductKey = "Activation Key Not Found!";
                if (License.LicenseProperty("key", GlobalVariable.ActivatedLicenseFile) != null)
                {
                    ProductKey = License.ProductKeyFormat(License.LicenseProperty("key", GlobalVariable.ActivatedLicenseFile));
                }

                // Assigning Text rather than appending clears earlier content, so this must come
                // before the AppendText calls.
                txtProductData.Text = System.Environment.NewLine
                    + "Product Info:" + System.Environment.NewLine
                    + System.Environment.NewLine;
                txtProductData.AppendText("Product Name" + ": " + GlobalVariable.ShortProductName + " v" + GlobalVariable.ProductVersion + " rev " + GlobalVariable.Revision + System.Environment.NewLine);
                txtProductData.AppendText("Product Key" + ": " + ProductKey + System.Environment.NewLine);
                txtProductData.AppendText("Client Code" + ": " + License.ClientCodeFormat(License.GetClientCode()) + System.Environment.NewLine);
                txtProductData.AppendText("Product Site" + ": " + GlobalVariable.ProductWebSite + System.Environment.NewLine);
                txtProductData.AppendText("Support E-mail Address" + ": " + GlobalVariable.SupportEmailAddress + System.Environment.NewLine);
                txtProductData.AppendText("Support Website" + ": " + GlobalVariable.SupportSite + System.Environment.NewLine + System.Environment.NewLine);

                txtProductData.AppendText("Activation Info:" + System.Environment.NewLine + System.Environment.NewLine);

                // The license details below are read only after CheckLicense returns true;
                // otherwise a single message line ends the text.
                if (License.CheckLicense())
                {
                    string RenewableLicense = "Non-renewable";
                    // Only the exact string "1" counts as renewable; any other value, including
                    // null, gives Non-renewable.
                    if (License.LicenseProperty("renewable", GlobalVariable.ActivatedLicenseFile) == "1")
                    {
                        RenewableLicense = "Renewable";
                    }

                    txtProductData.AppendText("Licensed To" + ": " + License.LicenseProperty("to", GlobalVariable.ActivatedLicenseFile) + System.Environment.NewLine);
                    // Lowercasing with en-US and user overrides off gives the same result
                    // regardless of the user's regional settings.
                    txtProductData.AppendText("Licensed For" + ": " + License.LicenseProperty("for", GlobalVariable.ActivatedLicenseFile).ToLower(new System.Globalization.CultureInfo("en-US", false)) + System.Environment.NewLine);
                    txtProductData.AppendText("License Type" + ": " + RenewableLicense + System.Environment.NewLine);
                    // The expires value must match the exact pattern shown under the invariant
                    // culture, or ParseExact throws and the catch below reports it; only the date
                    // part is shown, in the current culture's short format.
                    txtProductData.AppendText("Expiration Date" + ": " + System.DateTime.ParseExact(License.LicenseProperty("expires", GlobalVariable.ActivatedLicenseFile), "yyyyMMddHHmmmss", System.Globalization.CultureInfo.InvariantCulture).Date.ToShortDateString() + System.Environment.NewLine);
                }
                else
                {
                    txtProductData.AppendText("Activation file not found or is invalid!");
                }
            }
            catch (Exception ex)
            {
                // The dialog result is unused; returning leaves the partly built text in place.
                var dlgAffirm = MessageBox.Show(ex.Message, Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Sets the title and both breadcrumb labels from translated keys, replacing the designer's
        /// default texts.
        /// </summary>
        private void LocalTranslate()
        {
            this.Text = Language.Translate("About");

            lblPath1.Text = Language.Translate("Information");
            lblPath2.Text = Language.Translate("About");
        }
        /// <summary>
        /// Translation runs on the form's thread before the loader thread starts, so the labels are
        /// set before LoadApp measures them.
        /// </summary>
        private void frmAbout_Load(object sender, EventArgs e)
        {
            LocalTranslate();

            // LoadApp starts on a background thread and hands its control writes to the form's
            // thread; this check is turned off before the thread starts.
            CheckForIllegalCrossThreadCalls = false;
            // A background thread does not keep the process alive if the application exits first.
            var tLoadApp = new Thread(LoadApp) { IsBackground = true };
            tLoadApp.Start();
        }
        private void txtProductData_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Acts as a back link: the home panel is made visible before this form closes.
        /// </summary>
        private void lblPath1_Click(object sender, EventArgs e)
        {
            main.fMain.pnlHome.Visible = true;
            Close();
        }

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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.lblPathDel1 = new System.Windows.Forms.Label();
            this.lblPath2 = new System.Windows.Forms.Label();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.pbxFornBg = new System.Windows.Forms.PictureBox();
            this.txtProductData = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
            this.SuspendLayout();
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
            this.lblPathDel1.TabIndex = 80;
            this.lblPathDel1.Text = ">";
            // 
            // lblPath2
            // 
            this.lblPath2.AutoSize = true;
            this.lblPath2.BackColor = System.Drawing.Color.Transparent;
            this.lblPath2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPath2.ForeColor = System.Drawing.Color.LightGray;
            this.lblPath2.Location = new System.Drawing.Point(157, 27);
            this.lblPath2.Name = "lblPath2";
            this.lblPath2.Size = new System.Drawing.Size(60, 22);
            this.lblPath2.TabIndex = 79;
            this.lblPath2.Text = "About";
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
            this.lblPath1.TabIndex = 78;
            this.lblPath1.Text = "Information";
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
            // txtProductData
            // 
            this.txtProductData.BackColor = System.Drawing.Color.White;
            this.txtProductData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductData.Location = new System.Drawing.Point(84, 90);
            this.txtProductData.Multiline = true;
            this.txtProductData.Name = "txtProductData";
            this.txtProductData.ReadOnly = true;
            this.txtProductData.Size = new System.Drawing.Size(574, 333);
            this.txtProductData.TabIndex = 83;
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(711, 470);
            this.Controls.Add(this.txtProductData);
            this.Controls.Add(this.lblPathDel1);
            this.Controls.Add(this.lblPath2);
            this.Controls.Add(this.lblPath1);
            this.Controls.Add(this.pbxFornBg);
            this.Name = "frmAbout";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPathDel1;
        private System.Windows.Forms.Label lblPath1;
        private System.Windows.Forms.Label lblPath2;
        private System.Windows.Forms.TextBox txtProductData;
        private System.Windows.Forms.PictureBox pbxFornBg;
        
        #endregion
    }
}
