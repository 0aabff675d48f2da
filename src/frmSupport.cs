/*
 * Runs a support-request form that collects a user's contact details, their WebDAV server and a
 * message, and sends them to a licensing web service. On load, the labels are translated on the UI
 * thread, then LoadApp runs on a background thread. LoadApp fills the read-only product, license
 * and client-code fields from the activated license and builds the server list. btnSend_Click
 * checks the fields in a fixed order and stops at the first failure. When all checks pass, it puts
 * the chosen server at the top of the message, calls the service, and on success shows the home
 * panel and closes the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using System.Threading;
using System.ServiceModel;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace nordaren
{	
	/// <summary>
	/// Form shown maximized without a control box; it closes itself through the breadcrumb or after
	/// a successful send.
	/// </summary>
	public class frmSupport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.TextBox txtSubject;
		public System.Windows.Forms.Label lblSubject;
		public System.Windows.Forms.TextBox txtEmailAddress;
		public System.Windows.Forms.Label lblReturnAddress;
		public System.Windows.Forms.TextBox txtProductName;
		public System.Windows.Forms.Label lblProductName;
		public System.Windows.Forms.TextBox txtMessage;
		public System.Windows.Forms.Label lblMessage;
		public System.Windows.Forms.TextBox txtProductKey;
		public System.Windows.Forms.Label lblProductKey;
		public System.Windows.Forms.TextBox txtClientCode;
		public System.Windows.Forms.Button btnSend;
		public System.Windows.Forms.TextBox txtName;
		public System.Windows.Forms.Label lblNameSurname;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.LinkLabel llblSupport;
		private System.Windows.Forms.LinkLabel llblWebSite;
		private System.Windows.Forms.Label lblPathDel1;
		private System.Windows.Forms.Label lblPath2;
		private System.Windows.Forms.Label lblPath1;
		private System.Windows.Forms.PictureBox pbxFornBg;
		public ComboBox cbxDavServer;
		public Label lblClientCode;
		public TextBox txtOtherDavServer;
		public Label lblDavServer;
		public Label lblOtherDavServer;

		public frmSupport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// base.OnLoad raises Load first, so frmSupport_Load has already started LoadApp before the
		/// window is maximized and brought forward.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.ControlBox = false;
			this.WindowState = FormWindowState.Maximized ;
			this.BringToFront();
		} 	
		
		/// <summary>
		/// Runs on the worker thread started in frmSupport_Load; apart from the Invoke block, it
		/// writes to controls directly, which the CheckForIllegalCrossThreadCalls setting allows.
		/// If an exception occurs, the fields filled up to that point stay filled.
		/// </summary>
		private void LoadApp()
		{
			try
			{
				Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2);

				// The link labels measure their text while laying out, so they are set on the
				// form's thread.
				Invoke(new Action(() =>
				{
					llblWebSite.Text = GlobalVariable.SupportSite;
					llblSupport.Text = GlobalVariable.SupportEmailAddress;
				}));

				txtProductName.Text = GlobalVariable.ShortProductName + " " + GlobalVariable.ProductVersion + @" (" + GlobalVariable.Revision;
				
				// A null property means there is no activated key, so the free-use notice is shown
				// in the key box instead.
				if (License.LicenseProperty("ProductKey", GlobalVariable.ActivatedLicenseFile) != null)
					txtProductKey.Text = License.ProductKeyFormat(License.LicenseProperty("ProductKey", GlobalVariable.ActivatedLicenseFile));
				else
					txtProductKey.Text = "Uygulama ücretsiz olarak kullanılıyor.";

				txtClientCode.Text = License.ClientCodeFormat(License.GetClientCode());

				if (License.LicenseProperty("EmailAddress", GlobalVariable.ActivatedLicenseFile) != null)
					txtEmailAddress.Text = License.LicenseProperty("EmailAddress", GlobalVariable.ActivatedLicenseFile).ToLower(new CultureInfo("en-US", false));

				if (License.LicenseProperty("Name", GlobalVariable.ActivatedLicenseFile) != null)
					txtName.Text = License.LicenseProperty("Name", GlobalVariable.ActivatedLicenseFile);

				// Choose own dav server / Sunucumu kendim seçeceğim
				cbxDavServer.Items.Add(Language.Translate("Seçim yapın"));

				// Providers go between the placeholder at index 0 and the "other" entry, so
				// "other" is always the last item.
				foreach (Helper.Provider pr in Helper.Providers())
				{
					cbxDavServer.Items.Add(pr.ProviderName);
				}

				// Other / Diğer
				cbxDavServer.Items.Add(Language.Translate("Diğer (Kendi sunucum)"));

				// Selecting the placeholder raises SelectedIndexChanged, which hides the free-text
				// server field.
				cbxDavServer.SelectedIndex = 0;
				
				txtEmailAddress.Focus();
			}
			catch (Exception exc)
			{
				DialogResult diagRes = MessageBox.Show(exc.Message, Language.Translate("Hata"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		void LocalTranslate()
		{
			this.Text = Language.Translate("Destek ve Bilgi Talebi");

			lblPath1.Text = Language.Translate("ANASAYFA");
			lblPath2.Text = Language.Translate("Destek ve Bilgi Talebi");
			
			lblProductName.Text = Language.Translate("Hizmet / Uygulama Adı");
			lblProductKey.Text = Language.Translate("Lisans Numarası");
			lblNameSurname.Text = Language.Translate("Ad Soyad");
			lblReturnAddress.Text = Language.Translate("E-Posta Adresiniz");
			
			lblSubject.Text = Language.Translate("Konu");
			lblMessage.Text = Language.Translate("Mesaj");
			btnSend.Text = Language.Translate("Gönder");

			lblDavServer.Text = Language.Translate("WebDAV Sunucum");
			lblOtherDavServer.Text = Language.Translate("WebDAV Sunucum");
		}
		
		private void frmSupport_Load(object sender, EventArgs e)
		{
			LocalTranslate();

			// Turns off the cross-thread access exception for all controls, so LoadApp can set
			// fields from its worker thread.
			CheckForIllegalCrossThreadCalls = false;
			Thread oThread = new Thread(new ThreadStart(LoadApp));
			// As a background thread, it does not keep the process alive if the app exits while
			// loading.
			oThread.IsBackground = true;
			oThread.Start();
		}
		
		/// <summary>
		/// The button is disabled while the checks and the service call run, then enabled again at
		/// the end on every path, including failure.
		/// </summary>
		void btnSend_Click(object sender, EventArgs e)
		{
			btnSend.Enabled = false;

			// Example: "Al" has length 2 and is rejected; empty or two-letter names never reach
			// the service.
			if (txtName.Text.Length < 3)
			{
				DialogResult diagRes = MessageBox.Show(Language.Translate("Lütfen adınızı ve soyadınızı yazınız."), Language.Translate("Doğrulama"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtName.Focus();
			}
			else if (!Regex.IsMatch(txtEmailAddress.Text, @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
			{
				DialogResult diagRes = MessageBox.Show(Language.Translate("Lütfen e-posta adresinizi doğru yazınız."), Language.Translate("Doğrulama"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtEmailAddress.Focus();
			}
			else if (cbxDavServer.Text == Language.Translate("Seçim yapın"))
			{
				DialogResult diagRes = MessageBox.Show(Language.Translate("Lütfen sunucu adını seçiniz."), Language.Translate("Doğrulama"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cbxDavServer.Focus();
			}
			else if (cbxDavServer.Text == Language.Translate("Diğer (Kendi sunucum)") && txtOtherDavServer.Text == "")
			{
				DialogResult diagRes = MessageBox.Show(Language.Translate("Lütfen sunucu adını yazınız."), Language.Translate("Doğrulama"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtOtherDavServer.Focus();
			}
			else if (txtSubject.Text.Length < 3)
			{
				DialogResult diagRes = MessageBox.Show(Language.Translate("Lütfen konu alanını yazınız."), Language.Translate("Doğrulama"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtSubject.Focus();
			}
			else if (txtMessage.Text.Length < 3)
			{
				DialogResult diagRes = MessageBox.Show(Language.Translate("Lütfen ileteceğiniz mesajı yazınız."), Language.Translate("Doğrulama"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtMessage.Focus();
			}
			else
			{
				try
				{
					string Message = txtMessage.Text;

					// The server name is sent as an HTML h3 heading at the start of the message
					// body.
					if (cbxDavServer.Text == Language.Translate("Diğer (Kendi sunucum)"))
					{
						Message = @"<h3>WebDAV Sunucum: " + txtOtherDavServer.Text + @"</h3>" + Message; 
					}
					else
					{
						Message = @"<h3>WebDAV Sunucum: " + cbxDavServer.Text + @"</h3>" + Message;
					}

					// Sets a process-wide certificate callback that accepts a server certificate
					// only when there are no SSL policy errors; it also affects any later
					// ServicePointManager-based requests.
					ServicePointManager.ServerCertificateValidationCallback = (certSender, certificate, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };

					// The API key sent in the header comes from License.GenerateApiKey for each
					// send.
					LicenseClient.AuthHeader AuthHeader = new LicenseClient.AuthHeader { ApiKey = License.GenerateApiKey() };
					var VarH = new LicenseClient.SendSupportEmail() { AuthHeader = AuthHeader, ProductName = txtProductName.Text, ProductKey = txtProductKey.Text, ClientCode = txtClientCode.Text, Hostname = Environment.MachineName, Name = txtName.Text, EmailAddress = txtEmailAddress.Text, Subject = txtSubject.Text, Message = new XCData(Message).Value };
					
					LicenseClient.ClientPointService requestService = new LicenseClient.ClientPointServiceClient();
					LicenseClient.SendSupportEmailResponse xmlResponse = requestService.SendSupportEmail(VarH);
					
					DialogResult diagRes = MessageBox.Show(Language.Translate("İletiniz başarıyla gönderildi."), Language.Translate("Bilgilendirme"), MessageBoxButtons.OK, MessageBoxIcon.Information);

					main.fMain.pnlHome.Visible = true;

					this.Close();
				}
				catch
				{
					DialogResult diagRes = MessageBox.Show(Language.Translate("Bu istek şu anda isteğe bağlı olarak gerçekleştirilemiyor. Lütfen daha sonra deneyiniz."), Language.Translate("Hata"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			btnSend.Enabled = true;
		}
		
		void llblWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the support site address with the shell's default handler.
			Process.Start(GlobalVariable.SupportSite);
		}
		
		void llblSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The mailto: prefix makes the shell open the default mail client addressed to the
			// support mailbox.
			Process.Start("mailto:" + GlobalVariable.SupportEmailAddress);
		}

		/// <summary>
		/// The breadcrumb's home link shows the main window's home panel before closing, as a
		/// successful send does.
		/// </summary>
		void lblPath1_Click(object sender, EventArgs e)
		{
			main.fMain.pnlHome.Visible = true;

			this.Close();
		}

		/// <summary>
		/// Shows the free-text server field only for the "other" entry. Otherwise it hides the
		/// field and moves focus to the e-mail box; a value already typed there stays but is not
		/// used by btnSend_Click.
		/// </summary>
		private void cbxDavServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbxDavServer.Text == Language.Translate("Diğer (Kendi sunucum)"))
			{
				lblOtherDavServer.Visible = true;
				txtOtherDavServer.Visible = true;
				txtOtherDavServer.Focus();
			}
			else
			{
				lblOtherDavServer.Visible = false;
				txtOtherDavServer.Visible = false;
				txtEmailAddress.Focus();
			}
		}

		/// <summary>
		/// Disposes the designer components only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the other-server label and box start hidden, and btnSend has TabStop
		/// off, so it is reached by click, not by Tab.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSupport));
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtEmailAddress = new System.Windows.Forms.TextBox();
			this.lblReturnAddress = new System.Windows.Forms.Label();
			this.txtProductName = new System.Windows.Forms.TextBox();
			this.lblProductName = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtProductKey = new System.Windows.Forms.TextBox();
			this.lblProductKey = new System.Windows.Forms.Label();
			this.txtClientCode = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblNameSurname = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.llblSupport = new System.Windows.Forms.LinkLabel();
			this.llblWebSite = new System.Windows.Forms.LinkLabel();
			this.lblPathDel1 = new System.Windows.Forms.Label();
			this.lblPath2 = new System.Windows.Forms.Label();
			this.lblPath1 = new System.Windows.Forms.Label();
			this.pbxFornBg = new System.Windows.Forms.PictureBox();
			this.cbxDavServer = new System.Windows.Forms.ComboBox();
			this.lblClientCode = new System.Windows.Forms.Label();
			this.lblDavServer = new System.Windows.Forms.Label();
			this.lblOtherDavServer = new System.Windows.Forms.Label();
			this.txtOtherDavServer = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).BeginInit();
			this.SuspendLayout();
			// 
			// txtSubject
			// 
			this.txtSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSubject.Location = new System.Drawing.Point(104, 244);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(537, 20);
			this.txtSubject.TabIndex = 42;
			// 
			// lblSubject
			// 
			this.lblSubject.AutoSize = true;
			this.lblSubject.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblSubject.Location = new System.Drawing.Point(103, 226);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(48, 15);
			this.lblSubject.TabIndex = 43;
			this.lblSubject.Text = "Konu";
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmailAddress.Location = new System.Drawing.Point(380, 148);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(261, 20);
			this.txtEmailAddress.TabIndex = 41;
			// 
			// lblReturnAddress
			// 
			this.lblReturnAddress.AutoSize = true;
			this.lblReturnAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblReturnAddress.Location = new System.Drawing.Point(378, 129);
			this.lblReturnAddress.Name = "lblReturnAddress";
			this.lblReturnAddress.Size = new System.Drawing.Size(86, 15);
			this.lblReturnAddress.TabIndex = 41;
			this.lblReturnAddress.Text = "E-Posta Adresiniz";
			// 
			// txtProductName
			// 
			this.txtProductName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProductName.ForeColor = System.Drawing.Color.Black;
			this.txtProductName.Location = new System.Drawing.Point(105, 99);
			this.txtProductName.Name = "txtProductName";
			this.txtProductName.ReadOnly = true;
			this.txtProductName.Size = new System.Drawing.Size(255, 20);
			this.txtProductName.TabIndex = 50;
			// 
			// lblProductName
			// 
			this.lblProductName.AutoSize = true;
			this.lblProductName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblProductName.Location = new System.Drawing.Point(105, 80);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(86, 15);
			this.lblProductName.TabIndex = 39;
			this.lblProductName.Text = "Hizmet / Uygulama Adı";
			// 
			// txtMessage
			// 
			this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtMessage.Location = new System.Drawing.Point(104, 290);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.Size = new System.Drawing.Size(538, 80);
			this.txtMessage.TabIndex = 43;
			this.txtMessage.UseSystemPasswordChar = false;
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblMessage.Location = new System.Drawing.Point(104, 271);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(58, 15);
			this.lblMessage.TabIndex = 45;
			this.lblMessage.Text = "Mesaj";
			// 
			// txtProductKey
			// 
			this.txtProductKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProductKey.Location = new System.Drawing.Point(380, 99);
			this.txtProductKey.Name = "txtProductKey";
			this.txtProductKey.ReadOnly = true;
			this.txtProductKey.Size = new System.Drawing.Size(136, 20);
			this.txtProductKey.TabIndex = 51;
			// 
			// lblProductKey
			// 
			this.lblProductKey.AutoSize = true;
			this.lblProductKey.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblProductKey.Location = new System.Drawing.Point(378, 79);
			this.lblProductKey.Name = "lblProductKey";
			this.lblProductKey.Size = new System.Drawing.Size(72, 15);
			this.lblProductKey.TabIndex = 47;
			this.lblProductKey.Text = "Lisans Numarası";
			// 
			// txtClientCode
			// 
			this.txtClientCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtClientCode.Location = new System.Drawing.Point(533, 99);
			this.txtClientCode.Name = "txtClientCode";
			this.txtClientCode.ReadOnly = true;
			this.txtClientCode.Size = new System.Drawing.Size(242, 20);
			this.txtClientCode.TabIndex = 52;
			// 
			// btnSend
			// 
			this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSend.Image = ((System.Drawing.Image)(resources.GetObject("btnSend.Image")));
			this.btnSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSend.Location = new System.Drawing.Point(104, 384);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(89, 25);
			this.btnSend.TabIndex = 44;
			this.btnSend.TabStop = false;
			this.btnSend.Text = "Gönder";
			this.btnSend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// txtName
			// 
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(105, 148);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(255, 20);
			this.txtName.TabIndex = 40;
			// 
			// lblNameSurname
			// 
			this.lblNameSurname.AutoSize = true;
			this.lblNameSurname.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblNameSurname.Location = new System.Drawing.Point(104, 129);
			this.lblNameSurname.Name = "lblNameSurname";
			this.lblNameSurname.Size = new System.Drawing.Size(41, 15);
			this.lblNameSurname.TabIndex = 53;
			this.lblNameSurname.Text = "Ad Soyad";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightGray;
			this.panel1.Controls.Add(this.llblSupport);
			this.panel1.Controls.Add(this.llblWebSite);
			this.panel1.Location = new System.Drawing.Point(220, 384);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(422, 25);
			this.panel1.TabIndex = 54;
			// 
			// llblSupport
			// 
			this.llblSupport.Location = new System.Drawing.Point(247, 6);
			this.llblSupport.Name = "llblSupport";
			this.llblSupport.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.llblSupport.Size = new System.Drawing.Size(167, 13);
			this.llblSupport.TabIndex = 28;
			this.llblSupport.TabStop = true;
			this.llblSupport.Text = "Destek ve Bilgi Talebi";
			this.llblSupport.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSupport_LinkClicked);
			// 
			// llblWebSite
			// 
			this.llblWebSite.AutoSize = true;
			this.llblWebSite.Location = new System.Drawing.Point(3, 5);
			this.llblWebSite.Name = "llblWebSite";
			this.llblWebSite.Size = new System.Drawing.Size(51, 13);
			this.llblWebSite.TabIndex = 26;
			this.llblWebSite.TabStop = true;
			this.llblWebSite.Text = "Web Site";
			this.llblWebSite.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblWebSite_LinkClicked);
			// 
			// lblPathDel1
			// 
			this.lblPathDel1.AutoSize = true;
			this.lblPathDel1.BackColor = System.Drawing.Color.Transparent;
			this.lblPathDel1.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblPathDel1.ForeColor = System.Drawing.Color.LightGray;
			this.lblPathDel1.Location = new System.Drawing.Point(142, 27);
			this.lblPathDel1.Name = "lblPathDel1";
			this.lblPathDel1.Size = new System.Drawing.Size(15, 22);
			this.lblPathDel1.TabIndex = 59;
			this.lblPathDel1.Text = ">";
			// 
			// lblPath2
			// 
			this.lblPath2.AutoSize = true;
			this.lblPath2.BackColor = System.Drawing.Color.Transparent;
			this.lblPath2.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblPath2.ForeColor = System.Drawing.Color.LightGray;
			this.lblPath2.Location = new System.Drawing.Point(157, 27);
			this.lblPath2.Name = "lblPath2";
			this.lblPath2.Size = new System.Drawing.Size(77, 22);
			this.lblPath2.TabIndex = 57;
			this.lblPath2.Text = "Destek ve Bilgi Talebi";
			// 
			// lblPath1
			// 
			this.lblPath1.AutoSize = true;
			this.lblPath1.BackColor = System.Drawing.Color.Transparent;
			this.lblPath1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPath1.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblPath1.ForeColor = System.Drawing.Color.SkyBlue;
			this.lblPath1.Location = new System.Drawing.Point(80, 27);
			this.lblPath1.Name = "lblPath1";
			this.lblPath1.Size = new System.Drawing.Size(61, 22);
			this.lblPath1.TabIndex = 58;
			this.lblPath1.Text = "ANASAYFA";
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
			// cbxDavServer
			// 
			this.cbxDavServer.BackColor = System.Drawing.Color.Gainsboro;
			this.cbxDavServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDavServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbxDavServer.ForeColor = System.Drawing.Color.Black;
			this.cbxDavServer.FormattingEnabled = true;
			this.cbxDavServer.Location = new System.Drawing.Point(104, 200);
			this.cbxDavServer.Name = "cbxDavServer";
			this.cbxDavServer.Size = new System.Drawing.Size(256, 21);
			this.cbxDavServer.TabIndex = 83;
			this.cbxDavServer.SelectedIndexChanged += new System.EventHandler(this.cbxDavServer_SelectedIndexChanged);
			// 
			// lblClientCode
			// 
			this.lblClientCode.AutoSize = true;
			this.lblClientCode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblClientCode.Location = new System.Drawing.Point(530, 79);
			this.lblClientCode.Name = "lblClientCode";
			this.lblClientCode.Size = new System.Drawing.Size(70, 15);
			this.lblClientCode.TabIndex = 84;
			this.lblClientCode.Text = "Müşteri Kodu";
			// 
			// lblDavServer
			// 
			this.lblDavServer.AutoSize = true;
			this.lblDavServer.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblDavServer.Location = new System.Drawing.Point(105, 178);
			this.lblDavServer.Name = "lblDavServer";
			this.lblDavServer.Size = new System.Drawing.Size(68, 15);
			this.lblDavServer.TabIndex = 85;
			this.lblDavServer.Text = "WebDAV Sunucum";
			// 
			// lblOtherDavServer
			// 
			this.lblOtherDavServer.AutoSize = true;
			this.lblOtherDavServer.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.lblOtherDavServer.Location = new System.Drawing.Point(378, 178);
			this.lblOtherDavServer.Name = "lblOtherDavServer";
			this.lblOtherDavServer.Size = new System.Drawing.Size(109, 15);
			this.lblOtherDavServer.TabIndex = 86;
			this.lblOtherDavServer.Text = "WebDAV Sunucum";
			this.lblOtherDavServer.Visible = false;
			// 
			// txtOtherDavServer
			// 
			this.txtOtherDavServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOtherDavServer.Location = new System.Drawing.Point(381, 201);
			this.txtOtherDavServer.Name = "txtOtherDavServer";
			this.txtOtherDavServer.Size = new System.Drawing.Size(261, 20);
			this.txtOtherDavServer.TabIndex = 87;
			this.txtOtherDavServer.Visible = false;
			// 
			// frmSupport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(806, 469);
			this.Controls.Add(this.txtOtherDavServer);
			this.Controls.Add(this.lblOtherDavServer);
			this.Controls.Add(this.lblDavServer);
			this.Controls.Add(this.lblClientCode);
			this.Controls.Add(this.cbxDavServer);
			this.Controls.Add(this.lblPathDel1);
			this.Controls.Add(this.lblPath2);
			this.Controls.Add(this.lblPath1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblNameSurname);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.txtClientCode);
			this.Controls.Add(this.txtProductKey);
			this.Controls.Add(this.lblProductKey);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.txtEmailAddress);
			this.Controls.Add(this.lblReturnAddress);
			this.Controls.Add(this.txtProductName);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.pbxFornBg);
			this.Name = "frmSupport";
			this.Load += new System.EventHandler(this.frmSupport_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxFornBg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
