/*
 * Runs a two-step auto-setup wizard that pairs remote calendar and address book folders with local
 * folders. Step one collects the server, port, SSL flag and credentials, which can be restored
 * from and saved to an encrypted remember-me file. btnConnect_Click checks them, swaps in the
 * folder panel and starts DetectFolders on a worker thread. DetectFolders probes the candidate
 * paths that LoadPaths read from XML, stores the first reachable calendar and address book base
 * URLs in fields, and hands off to FolderList on another thread. FolderList fills dgFolder with
 * the remote folders and marks those already in the pair table. dgFolder_CellClick lets the user
 * create or pick a local folder per row or delete an existing pair, and SaveFolders, on its own
 * thread, inserts a pair row for each row that has a chosen local folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Independentsoft.Webdav;

namespace nordaren
{
	public class frmBasicConfiguration : Form
	{
		/// <summary>
		/// Written by DetectFolders and read by FolderList; null means no candidate path answered,
		/// and FolderList then lists no folders of that kind.
		/// </summary>
		private string calendarBaseUrl;
		private string addressbookBaseUrl;
		/// <summary>
		/// Set when the form starts closing and cleared at the start of FolderList, so a failure
		/// caused by closing mid-load shows no error and does not switch the wizard back.
		/// </summary>
		private bool formDisposing;
		private IContainer components;
		private CheckBox chkRememberMe;
		public TextBox txtServer;
		public Label lblServer;
		public TextBox txtPassword;
		public Label lblPassword;
		public TextBox txtUsername;
		public Label lblUsername;
		public TextBox txtPort;
		private CheckBox chkUseSSL;
		public Label lblPort;
		public Button btnConnect;
		public Button btnCancel;
		private Label lbl2nd;
		private Label lbl1nd;
		private GroupBox gbxConfiguration;
		private PictureBox pbLoading;
		private Panel pnlFolderConfiguration;
		private DataGridView dgFolder;
		public Button btnPrevious;
		public Button btnSave;
		private Label lblPathDel1;
		private Label lblPath2;
		private Label lblPath1;
		private PictureBox pbxFormBg;
		/// <summary>
		/// Candidate path suffixes in the order they appear in the paths XML; the
		/// detectedCalendarPath and detectedAddressbookPath probes try them in this order and stop
		/// at the first hit.
		/// </summary>
		private List<string> calendarPaths = new List<string>();
		private List<string> addressbookPaths = new List<string>();

		public frmBasicConfiguration()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides the window's control box, so the wizard can be left only through its own buttons
		/// or the HOME breadcrumb.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			base.ControlBox = false;
			base.WindowState = FormWindowState.Maximized;
			BringToFront();
		}

		/// <summary>
		/// Runs on the thread started in frmBasicConfiguration_Load and immediately re-enters on
		/// the UI thread. It resets step one's visibility, loads the candidate paths and fills the
		/// server fields from the remember-me file when that file exists.
		/// </summary>
		private void LoadApp()
		{
			// Mono lays out the text boxes and places their carets safely only on the form's thread.
			if (InvokeRequired) { Invoke(new Action(LoadApp)); return; }
			try
			{
				dgFolder.Parent = pnlFolderConfiguration;
				Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2, null, null);
				LoadPaths();
				pnlFolderConfiguration.Visible = false;
				btnSave.Visible = false;
				pbLoading.Visible = false;
				btnPrevious.Visible = false;
				// RememberMe is wired to Click, not CheckedChanged, so setting Checked here
				// neither rewrites nor deletes the file.
				chkRememberMe.Checked = File.Exists(Path.Combine(GlobalVariable.RememberMePath, GlobalVariable.AutoWizardRememberMeFile + "."));
				if (File.Exists(Path.Combine(GlobalVariable.RememberMePath, GlobalVariable.AutoWizardRememberMeFile + ".")))
				{
					try
					{
						// The file holds five encrypted values in the order SSL, server, port,
						// username, password, each followed by '\n', so Split yields six entries
						// with an empty last one. If a line is missing, the index read throws into
						// the empty catch and the remaining fields keep their current text.
						string[] value = File.ReadAllText(Path.Combine(GlobalVariable.RememberMePath, GlobalVariable.AutoWizardRememberMeFile + ".")).Split('\n');
						string[] array = value;
						if (array.Length != 0)
						{
							// Order matters: setting the SSL box fires chkUseSSL_CheckedChanged,
							// which overwrites the port with 80 or 443, and the next lines then
							// put the saved port back.
							chkUseSSL.Checked = (Crypto.Decrypt(array[0], GlobalVariable.CryptoPaswd) == "True");
							txtServer.Text = Crypto.Decrypt(array[1], GlobalVariable.CryptoPaswd);
							txtPort.Text = Crypto.Decrypt(array[2], GlobalVariable.CryptoPaswd);
							txtUsername.Text = Crypto.Decrypt(array[3], GlobalVariable.CryptoPaswd);
							txtPassword.Text = Crypto.Decrypt(array[4], GlobalVariable.CryptoPaswd);
						}
					}
					catch
					{
					}
				}
				else
				{
					// Same ordering as above: clearing SSL may reset the port, and then 80 is set
					// explicitly.
					chkUseSSL.Checked = false;
					txtServer.Text = "";
					txtPort.Text = "80";
					txtUsername.Text = "";
					txtPassword.Text = "";
				}
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(ex.Message, Language.Translate("Basic configure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Replaces the designer's English captions with Language.Translate results; it runs before
		/// LoadApp, so the translated captions are in place when step one is shown.
		/// </summary>
		private void LocalTranslate()
		{
			Text = Language.Translate("AutoSetup");
			lblPath1.Text = Language.Translate("HOME");
			lblPath2.Text = Language.Translate("AutoSetup");
			gbxConfiguration.Text = Language.Translate("Please enter the server details correctly");
			lblUsername.Text = Language.Translate("Username");
			lblPassword.Text = Language.Translate("Password");
			btnSave.Text = Language.Translate("Save");
			btnPrevious.Text = Language.Translate("Previous");
			btnCancel.Text = Language.Translate("Cancel");
			chkRememberMe.Text = Language.Translate("Remember me");
			btnConnect.Text = Language.Translate("Test Connection");
			lblServer.Text = Language.Translate("Hostname");
			lblPort.Text = Language.Translate("Port");
			chkUseSSL.Text = Language.Translate("Use SSL");
		}

		private void frmBasicConfiguration_Load(object sender, EventArgs e)
		{
			try
			{
				LocalTranslate();
				// Turned off before any worker starts, because DetectFolders, FolderList and
				// SaveFolders set control properties from non-UI threads (LoadApp hands itself
				// to the form's thread).
				Control.CheckForIllegalCrossThreadCalls = false;
				Thread thread = new Thread(LoadApp);
				thread.IsBackground = true;
				thread.Start();
			}
			catch (Exception ex)
			{
				DialogResult dialogResult = MessageBox.Show(ex.Message + ex.StackTrace, Language.Translate("Basic configure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Throws if the paths file is missing or malformed; the exception then reaches LoadApp's
		/// catch and is shown in a message box. The XPath "//" matches these elements at any depth,
		/// and each call appends, so the lists are expected to be filled once per form.
		/// </summary>
		private void LoadPaths()
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(GlobalVariable.AutoWizardPathsFile);
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//calendarPaths/path");
			XmlNodeList xmlNodeList2 = xmlDocument.SelectNodes("//addressbookPaths/path");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				calendarPaths.Add(xmlNodeList[i].InnerText);
			}
			for (int j = 0; j < xmlNodeList2.Count; j++)
			{
				addressbookPaths.Add(xmlNodeList2[j].InnerText);
			}
		}

		/// <summary>
		/// Validates step one in order (host, port, username, password), stopping at the first
		/// failure and focusing that box; only when everything passes does it switch to the folder
		/// step and start detection.
		/// </summary>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			Regex regex = new Regex("([\\d]{1,3}\\.){3}[\\d]{1,3}");
			Regex regex2 = new Regex("^([a-zA-Z0-9_\\-])([a-zA-Z0-9_\\-]\\.?)*[a-zA-Z0-9_\\-]\\.([a-zA-Z0-9_\\-]{2,40})$");
			Regex regex3 = new Regex("^((?!-)[a-zA-Z0-9-]{1,63}(?<!-)\\.)+(m|[a-zA-Z]{2,63})$");
			int num = 0;
			// A non-numeric or empty port leaves num at 0, which fails the 1 to 65535 range check
			// below; a text of "65536" parses but is also rejected.
			int.TryParse(txtPort.Text, out num);
			if (!regex.IsMatch(txtServer.Text) && !regex2.IsMatch(txtServer.Text) && !regex3.IsMatch(txtServer.Text))
			{
				DialogResult dialogResult = MessageBox.Show(Language.Translate("Please enter the server correctly"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtServer.Focus();
			}
			else if (num > 65535 || num < 1)
			{
				DialogResult dialogResult2 = MessageBox.Show(Language.Translate("Please enter the port number correctly"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtPort.Focus();
			}
			else if (txtUsername.Text == "")
			{
				DialogResult dialogResult3 = MessageBox.Show(Language.Translate("Empty Username"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtUsername.Focus();
			}
			else if (txtPassword.Text == "")
			{
				DialogResult dialogResult4 = MessageBox.Show(Language.Translate("Empty Password"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtPassword.Focus();
			}
			else
			{
				gbxConfiguration.Visible = false;
				btnConnect.Visible = false;
				// The panel sits elsewhere in the designer layout; moving it to the group box's
				// position makes step two appear where step one was.
				pnlFolderConfiguration.Location = new System.Drawing.Point(105, 121);
				pnlFolderConfiguration.Visible = true;
				btnSave.Visible = true;
				btnPrevious.Visible = true;
				pbLoading.Visible = true;
				pbLoading.Dock = DockStyle.Fill;
				// This thread starts as a foreground thread; DetectFolders marks itself background
				// on its first line.
				new Thread(DetectFolders).Start();
				// Colours the second progress bar segment to show step two; Previous restores
				// SlateGray.
				lbl2nd.BackColor = Color.OliveDrab;
			}
		}

		private void chkUseSSL_CheckedChanged(object sender, EventArgs e)
		{
			// Runs on every change of the box, including changes made in code, so any custom port
			// is replaced with 80 or 443.
			txtPort.Text = ((chkUseSSL.Checked == false) ? "80" : "443");
		}

		/// <summary>
		/// Appends each candidate suffix directly to the base URL with no separator added, and
		/// returns the first full URL that Helper.CheckRemoteFolderConnectivity accepts with the
		/// typed credentials. It returns null when none answers or the list is empty.
		/// </summary>
		private string detectedCalendarPath(string url)
		{
			foreach (string calendarPath in calendarPaths)
			{
				if (Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, url + calendarPath))
				{
					return url + calendarPath;
				}
			}
			return null;
		}

		private string detectedAddressbookPath(string url)
		{
			foreach (string addressbookPath in addressbookPaths)
			{
				if (Helper.CheckRemoteFolderConnectivity(txtUsername.Text, txtPassword.Text, url + addressbookPath))
				{
					return url + addressbookPath;
				}
			}
			return null;
		}

		/// <summary>
		/// Runs on a worker thread after detection. It rebuilds dgFolder's columns and adds one row
		/// per remote folder, calendars first and then address books; rowIndex follows the last
		/// added row. Rows already present in the pair table are greyed, set read-only and given
		/// their stored local folder and transfer type.
		/// </summary>
		private void FolderList()
		{
			try
			{
				formDisposing = false;
				dgFolder.Rows.Clear();
				dgFolder.Columns.Clear();
				// Making the selection colours equal the normal colours hides the selection
				// highlight; paired rows override this per row.
				dgFolder.DefaultCellStyle.SelectionBackColor = dgFolder.DefaultCellStyle.BackColor;
				dgFolder.DefaultCellStyle.SelectionForeColor = dgFolder.DefaultCellStyle.ForeColor;
				dgFolder.AllowUserToAddRows = false;
				dgFolder.RowHeadersVisible = false;
				dgFolder.BorderStyle = BorderStyle.None;
				DataGridViewComboBoxColumn dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
				dataGridViewComboBoxColumn.HeaderText = Language.Translate("Outlook folder");
				dataGridViewComboBoxColumn.Name = "clmnLocal";
				dataGridViewComboBoxColumn.MaxDropDownItems = 4;
				// "Create new folder" is the marker for "no local folder chosen"; SaveFolders
				// skips every row whose local cell still holds it.
				dataGridViewComboBoxColumn.Items.Add("" + Language.Translate("Create new folder") + "");
				DataGridViewComboBoxColumn dataGridViewComboBoxColumn2 = new DataGridViewComboBoxColumn();
				dataGridViewComboBoxColumn2.HeaderText = Language.Translate("Sync type");
				dataGridViewComboBoxColumn2.Name = "clmnSyncType";
				dataGridViewComboBoxColumn2.MaxDropDownItems = 3;
				dataGridViewComboBoxColumn2.Items.Add(Language.Translate("Calendar"));
				dataGridViewComboBoxColumn2.Items.Add(Language.Translate("Tasks"));
				dataGridViewComboBoxColumn2.Items.Add(Language.Translate("Addressbook"));
				DataGridViewComboBoxColumn dataGridViewComboBoxColumn3 = new DataGridViewComboBoxColumn();
				dataGridViewComboBoxColumn3.HeaderText = Language.Translate("Periodicity");
				dataGridViewComboBoxColumn3.Name = "clmnTransferType";
				dataGridViewComboBoxColumn3.MaxDropDownItems = 5;
				dataGridViewComboBoxColumn3.Items.Add(Language.Translate("Two Way"));
				dataGridViewComboBoxColumn3.Items.Add(Language.Translate("Export Only"));
				dataGridViewComboBoxColumn3.Items.Add(Language.Translate("Import Only"));
				dataGridViewComboBoxColumn3.Items.Add(Language.Translate("Don't Transfer"));
				DataGridViewButtonColumn dataGridViewButtonColumn = new DataGridViewButtonColumn();
				dataGridViewButtonColumn.HeaderText = Language.Translate("Properties");
				dataGridViewButtonColumn.Name = "clmnProperties";
				dataGridViewButtonColumn.Width = Helper.PercentageToInt(dgFolder.Width, 10);
				dataGridViewButtonColumn.DefaultCellStyle.BackColor = Color.Black;
				dataGridViewButtonColumn.DefaultCellStyle.ForeColor = Color.White;
				dataGridViewButtonColumn.DefaultCellStyle.SelectionBackColor = Color.Black;
				dataGridViewButtonColumn.DefaultCellStyle.SelectionForeColor = Color.White;
				// Resulting column indices are 0 clmnPK, 1 clmnRemoteFolderURL, 2 clmnSyncType, 3
				// clmnRemote, 4 clmnProperties, 5 clmnLocal, 6 clmnTransferType, 7 clmnStatus, 8
				// clmnReadOnly. dgFolder_CellClick and the address book loop address cells by
				// these numbers, so adding or reordering columns shifts them.
				dgFolder.Columns.Add("clmnPK", "");
				dgFolder.Columns.Add("clmnRemoteFolderURL", "");
				dgFolder.Columns.Add(dataGridViewComboBoxColumn2);
				dgFolder.Columns.Add("clmnRemote", Language.Translate("Remote folder"));
				dgFolder.Columns.Add(dataGridViewButtonColumn);
				dgFolder.Columns.Add(dataGridViewComboBoxColumn);
				dgFolder.Columns.Add(dataGridViewComboBoxColumn3);
				dgFolder.Columns.Add("clmnStatus", Language.Translate("Status"));
				dgFolder.Columns.Add("clmnReadOnly", "");
				dgFolder.Columns["clmnPK"].Visible = false;
				dgFolder.Columns["clmnRemoteFolderURL"].Visible = false;
				dgFolder.Columns["clmnReadOnly"].Visible = false;
				// The visible widths add up to 97 percent of the grid width; for a 707 pixel grid,
				// 15 percent gives about 106 pixels, assuming Helper.PercentageToInt scales
				// linearly.
				dgFolder.Columns["clmnSyncType"].Width = Helper.PercentageToInt(dgFolder.Width, 15);
				dgFolder.Columns["clmnRemote"].Width = Helper.PercentageToInt(dgFolder.Width, 23);
				dgFolder.Columns["clmnProperties"].Width = Helper.PercentageToInt(dgFolder.Width, 10);
				dgFolder.Columns["clmnLocal"].Width = Helper.PercentageToInt(dgFolder.Width, 23);
				dgFolder.Columns["clmnTransferType"].Width = Helper.PercentageToInt(dgFolder.Width, 16);
				dgFolder.Columns["clmnStatus"].Width = Helper.PercentageToInt(dgFolder.Width, 10);
				dgFolder.Columns["clmnRemote"].ReadOnly = true;
				dgFolder.Columns["clmnSyncType"].ReadOnly = false;
				dgFolder.Columns["clmnTransferType"].ReadOnly = false;
				dgFolder.Columns["clmnStatus"].ReadOnly = true;
				dgFolder.EditMode = DataGridViewEditMode.EditOnEnter;
				int rowIndex = -1;
				if (calendarBaseUrl != null)
				{
					using (List<Helper.DavFolder>.Enumerator enumerator = Helper.RemoteFolders(txtUsername.Text, txtPassword.Text, calendarBaseUrl, Helper.FolderType.Calendar).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Helper.DavFolder current = enumerator.Current;
							rowIndex++;
							string text = Helper.FolderTypeIDToString(current.FolderType);
							// Values are listed in column order; the Status cell's translated
							// "None" is what dgFolder_CellClick tests to tell unpaired rows from
							// paired ones.
							dgFolder.Rows.Add(new object[]
							{
								current.FolderType,
								HttpUtility.UrlDecode(current.FolderURL),
								text,
								current.FolderName,
								Language.Translate("Create"),
								"" + Language.Translate("Create new folder") + "",
								Language.Translate("Two Way"),
								Language.Translate("None"),
								current.ReadOnly
							});
							// Read-only remote folders are limited to import.
							if (current.ReadOnly)
							{
								dgFolder["clmnTransferType", rowIndex].Value = Language.Translate("Import Only");
								dgFolder["clmnTransferType", rowIndex].ReadOnly = true;
							}
							// The lookup uses the URL-decoded value stored in the hidden column,
							// passed through Helper.EscapeRemoteFolder, which is the same form
							// SaveFolders stores as remotePath. Single quotes are doubled so the
							// text stays inside the SQL string literal.
							string text2 = Helper.EscapeRemoteFolder(dgFolder["clmnRemoteFolderURL", rowIndex].Value.ToString());
							string text3 = "pair";
							string text4 = "WHERE remotePath = '" + text2.Replace("'", "''") + "' AND folderType = " + current.FolderType;
							if (Database.dataCount(text3, text4) > 0)
							{
								dgFolder.Rows[rowIndex].DefaultCellStyle.SelectionForeColor = Color.Gainsboro;
								dgFolder.Rows[rowIndex].DefaultCellStyle.SelectionBackColor = Color.DarkGray;
								dgFolder.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Gainsboro;
								dgFolder.Rows[rowIndex].DefaultCellStyle.BackColor = Color.DarkGray;
								dgFolder.Rows[rowIndex].Cells["clmnStatus"].Value = Language.Translate("Syncing");
								dgFolder.Rows[rowIndex].ReadOnly = true;
								// This query filters by remotePath only, and the stored
								// transferType is read under two aliases; only localurl and
								// synctype are used.
								IDataReader data = Database.getData("pair", "transferType AS transfertype, folderName AS localurl, transferType AS synctype", "WHERE remotePath = '" + text2.Replace("'", "''") + "'");
								if (data.Read())
								{
									DataGridViewComboBoxCell dataGridViewComboBoxCell = dgFolder["clmnLocal", rowIndex] as DataGridViewComboBoxCell;
									ArrayList value = new ArrayList
									{
										"" + Language.Translate("Create new folder") + "",
										data["localurl"].ToString()
									};
									// The paired folder is put into the combo's item list before
									// it becomes the cell's value, because a combo cell value has
									// to be one of its items.
									dataGridViewComboBoxCell.DataSource = value;
									dgFolder["clmnLocal", rowIndex].Value = data["localurl"].ToString();
									dgFolder["clmnTransferType", rowIndex].Value = Helper.TransferTypeIDToString(Convert.ToInt32(data["synctype"].ToString()));
								}
								dgFolder.Rows[rowIndex].Cells["clmnProperties"].Value = Language.Translate("Edit");
							}
						}
					}
				}
				if (addressbookBaseUrl != null)
				{
					using (List<Helper.DavFolder>.Enumerator enumerator2 = Helper.RemoteFolders(txtUsername.Text, txtPassword.Text, addressbookBaseUrl, Helper.FolderType.Addressbook).GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							Helper.DavFolder current2 = enumerator2.Current;
							rowIndex++;
							// The hidden key column gets the literal 3 for every address book row,
							// while the pair lookup below uses the folder's own FolderType.
							dgFolder.Rows.Add(new object[]
							{
								3,
								HttpUtility.UrlDecode(current2.FolderURL),
								Language.Translate("Addressbook"),
								current2.FolderName,
								Language.Translate("Create"),
								"" + Language.Translate("Create new folder") + "",
								Language.Translate("Two Way"),
								Language.Translate("None"),
								current2.ReadOnly
							});
							if (current2.ReadOnly)
							{
								dgFolder["clmnTransferType", rowIndex].Value = Language.Translate("Import Only");
								dgFolder["clmnTransferType", rowIndex].ReadOnly = true;
							}
							string text5 = Helper.EscapeRemoteFolder(dgFolder["clmnRemoteFolderURL", rowIndex].Value.ToString());
							string text6 = "pair";
							string text7 = "WHERE remotePath = '" + text5.Replace("'", "''") + "' AND folderType = " + current2.FolderType;
							if (Database.dataCount(text6, text7) > 0)
							{
								dgFolder.Rows[rowIndex].DefaultCellStyle.SelectionForeColor = Color.Gainsboro;
								dgFolder.Rows[rowIndex].DefaultCellStyle.SelectionBackColor = Color.DarkGray;
								dgFolder.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Gainsboro;
								dgFolder.Rows[rowIndex].DefaultCellStyle.BackColor = Color.DarkGray;
								dgFolder.Rows[rowIndex].Cells["clmnStatus"].Value = Language.Translate("Syncing");
								dgFolder.Rows[rowIndex].ReadOnly = true;
								IDataReader data2 = Database.getData("pair", "transferType AS transfertype, folderName AS localurl, transferType AS synctype", "WHERE remotePath = '" + text5.Replace("'", "''") + "'");
								if (data2.Read())
								{
									// Column 5 is clmnLocal.
									DataGridViewComboBoxCell dataGridViewComboBoxCell2 = dgFolder[5, rowIndex] as DataGridViewComboBoxCell;
									ArrayList value2 = new ArrayList
									{
										"" + Language.Translate("Create new folder") + "",
										data2["localurl"].ToString()
									};
									dataGridViewComboBoxCell2.DataSource = value2;
									dgFolder["clmnLocal", rowIndex].Value = data2["localurl"].ToString();
									dgFolder["clmnTransferType", rowIndex].Value = Helper.TransferTypeIDToString(Convert.ToInt32(data2["synctype"].ToString()));
								}
								dgFolder.Rows[rowIndex].Cells["clmnProperties"].Value = Language.Translate("Edit");
							}
						}
					}
				}
				// The first row's cell began its edit as the row was added, before the row's
				// values were set; that edit is dropped, so the cell keeps its value.
				dgFolder.CancelEdit();
				// The grid grows to fit all rows and the auto-scrolling panel scrolls it. For
				// example, 12 rows with a 22 pixel template height need 12 × 24 = 288 pixels,
				// which is more than 213, so the height becomes 288.
				if (dgFolder.Rows.Count * (dgFolder.RowTemplate.Height + 2) > dgFolder.Height)
				{
					dgFolder.Height = dgFolder.Rows.Count * (dgFolder.RowTemplate.Height + 2);
				}
			}
			catch
			{
				// Any failure while listing folders returns to step one with an error box, unless
				// the form is already closing.
				if (!formDisposing)
				{
					Previous();
					DialogResult dialogResult = MessageBox.Show(" ", Language.Translate("Basic configure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			// Reached on success and on failure, so the loading overlay is always removed once
			// listing ends.
			pbLoading.Visible = false;
		}

		private void chkRememberMe_Click(object sender, EventArgs e)
		{
			RememberMe();
		}

		/// <summary>
		/// With the box checked, it writes the five encrypted values in the order LoadApp reads
		/// them back. The SSL flag is stored as "True" or an empty string, and only "True" restores
		/// it as checked. With the box unchecked, any existing file is deleted. All I/O errors are
		/// ignored.
		/// </summary>
		private void RememberMe()
		{
			try
			{
				if (chkRememberMe.Checked)
				{
					string path = Path.Combine(GlobalVariable.RememberMePath, GlobalVariable.AutoWizardRememberMeFile + ".");
					string text = Crypto.Encrypt(chkUseSSL.Checked ? "True" : "", GlobalVariable.CryptoPaswd) + "\n" + Crypto.Encrypt(txtServer.Text, GlobalVariable.CryptoPaswd) + "\n" + Crypto.Encrypt(txtPort.Text, GlobalVariable.CryptoPaswd) + "\n" + Crypto.Encrypt(txtUsername.Text, GlobalVariable.CryptoPaswd) + "\n" + Crypto.Encrypt(txtPassword.Text, GlobalVariable.CryptoPaswd) + "\n";
					File.WriteAllText(path, text);
				}
				else if (File.Exists(Path.Combine(GlobalVariable.RememberMePath, GlobalVariable.AutoWizardRememberMeFile + ".")))
				{
					File.Delete(Path.Combine(GlobalVariable.RememberMePath, GlobalVariable.AutoWizardRememberMeFile + "."));
				}
			}
			catch
			{
			}
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			Previous();
		}

		/// <summary>
		/// Returns to step one without clearing the grid or the detected base URLs; the next Test
		/// Connection click detects again and FolderList rebuilds the grid from scratch.
		/// </summary>
		private void Previous()
		{
			lbl2nd.BackColor = Color.SlateGray;
			gbxConfiguration.Visible = true;
			btnConnect.Visible = true;
			pnlFolderConfiguration.Visible = false;
			btnSave.Visible = false;
			btnPrevious.Visible = false;
		}

		/// <summary>
		/// Shows the main form's home panel before closing, since this form covers it while
		/// maximized.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			main.fMain.pnlHome.Visible = true;
			Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			new Thread(SaveFolders).Start();
		}

		/// <summary>
		/// Clicks on the header row (RowIndex -1) or on empty cells throw and end in the empty
		/// catch. For unpaired rows (Status "None"), column 4 creates a local folder, column 5
		/// refreshes the local folder choices and column 2 narrows the sync type. For a paired row,
		/// column 4 offers to delete the pairing.
		/// </summary>
		private void dgFolder_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (dgFolder.Rows[e.RowIndex].Cells["clmnStatus"].Value.ToString() == Language.Translate("None"))
				{
					// The folder type comes from the row's sync type text, so a folder created
					// below has the type shown in column 2.
					DataGridViewComboBoxCell dataGridViewComboBoxCell = dgFolder[2, e.RowIndex] as DataGridViewComboBoxCell;
					int folderType = Helper.FolderTypeToID(dataGridViewComboBoxCell.Value.ToString());
					if (e.ColumnIndex == 4)
					{
						// The new local folder's name defaults to the remote folder's display
						// name, and the user can edit it in the input box.
						string localfolder = dgFolder.Rows[e.RowIndex].Cells["clmnRemote"].Value.ToString();
						DialogResult dialogResult = Helper.InputBox(Language.Translate("Create new folder"), Language.Translate("Outlook folder"), ref localfolder);
						if (dialogResult == DialogResult.OK)
						{
							if (!Helper.CreateLocalFolder(localfolder, folderType))
							{
								DialogResult dialogResult2 = MessageBox.Show(Language.Translate("Invalid folder name"), Language.Translate("Basic configure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							else
							{
								DataGridViewComboBoxCell dataGridViewComboBoxCell2 = dgFolder["clmnLocal", e.RowIndex] as DataGridViewComboBoxCell;
								// The choices are the marker item plus only those local folders of
								// this type that no pair row uses yet; the new folder is then
								// selected, which works because CreateLocalFolder has just made
								// it, so it is expected to be in that list.
								ArrayList arrayList = new ArrayList();
								arrayList.Add("" + Language.Translate("Create new folder") + "");
								foreach (string text in Helper.LocalFolders(folderType))
								{
									string text2 = "pair";
									string text3 = "WHERE folderName = '" + text.Replace("'", "''") + "' AND folderType = " + folderType;
									if (Database.dataCount(text2, text3) < 1)
									{
										arrayList.Add(text);
									}
								}
								dataGridViewComboBoxCell2.DataSource = arrayList;
								dgFolder["clmnLocal", e.RowIndex].Value = localfolder;
							}
						}
					}
					if (e.ColumnIndex == 5)
					{
						DataGridViewComboBoxCell dataGridViewComboBoxCell3 = dgFolder["clmnLocal", e.RowIndex] as DataGridViewComboBoxCell;
						// The value is reset to the marker before the item list is replaced, so
						// the cell never holds a value that the new list lacks.
						dgFolder["clmnLocal", e.RowIndex].Value = "" + Language.Translate("Create new folder") + "";
						ArrayList arrayList2 = new ArrayList();
						arrayList2.Add("" + Language.Translate("Create new folder") + "");
						foreach (string text4 in Helper.LocalFolders(folderType))
						{
							string text5 = "pair";
							string text6 = "WHERE folderName = '" + text4.Replace("'", "''") + "' AND folderType = " + folderType;
							if (Database.dataCount(text5, text6) < 1)
							{
								arrayList2.Add(text4);
							}
						}
						dataGridViewComboBoxCell3.DataSource = arrayList2;
					}
					if (e.ColumnIndex == 2)
					{
						// Changing the sync type clears the local choice, and the type combo is
						// reduced to the one type given by the hidden key column.
						dgFolder[5, e.RowIndex].Value = "" + Language.Translate("Create new folder") + "";
						ArrayList value = new ArrayList
						{
							Helper.FolderTypeIDToString(Convert.ToInt32(dgFolder["clmnPK", e.RowIndex].Value.ToString()))
						};
						dataGridViewComboBoxCell.DataSource = value;
					}
				}
				else if (e.ColumnIndex == 4)
				{
					string text7 = dgFolder.Rows[e.RowIndex].Cells["clmnRemote"].Value.ToString();
					DialogResult dialogResult3 = MessageBox.Show(Language.Translate("Do you want delete this resync?"), Language.Translate("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dialogResult3 == DialogResult.Yes)
					{
						string text8 = "pair";
						// The delete key is the escaped remote URL plus the folder type from the
						// hidden key column, matching how the pairing was looked up when the grid
						// was filled.
						string text9 = "WHERE remotePath = " + "'" + Helper.EscapeRemoteFolder(dgFolder["clmnRemoteFolderURL", e.RowIndex].Value.ToString()).Replace("'", "''") + "'" + " AND folderType = " + Convert.ToInt32(dgFolder["clmnPK", e.RowIndex].Value.ToString());
						Database.deleteData(text8, text9);
						// Restores the look and state that an unpaired row gets in FolderList,
						// including the black Properties button and the "Create" caption, so the
						// row can be paired again without reloading.
						dgFolder.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.Black;
						dgFolder.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.White;
						dgFolder.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
						dgFolder.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
						dgFolder.Rows[e.RowIndex].Cells["clmnProperties"].Style.SelectionForeColor = Color.White;
						dgFolder.Rows[e.RowIndex].Cells["clmnProperties"].Style.SelectionBackColor = Color.Black;
						dgFolder.Rows[e.RowIndex].Cells["clmnProperties"].Style.ForeColor = Color.White;
						dgFolder.Rows[e.RowIndex].Cells["clmnProperties"].Style.BackColor = Color.Black;
						dgFolder.Rows[e.RowIndex].Cells["clmnStatus"].Value = Language.Translate("None");
						dgFolder.Rows[e.RowIndex].Cells["clmnProperties"].Value = Language.Translate("Create");
						dgFolder.Rows[e.RowIndex].Cells["clmnLocal"].Value = "" + Language.Translate("Create new folder") + "";
						dgFolder.Rows[e.RowIndex].ReadOnly = false;
						// The hidden column keeps the remote folder's read-only flag, so a freed
						// read-only folder goes back to a fixed "Import Only".
						if ((bool)dgFolder.Rows[e.RowIndex].Cells["clmnReadOnly"].Value)
						{
							dgFolder.Rows[e.RowIndex].Cells["clmnTransferType"].Value = Language.Translate("Import Only");
							dgFolder.Rows[e.RowIndex].Cells["clmnTransferType"].ReadOnly = true;
						}
						else
						{
							dgFolder.Rows[e.RowIndex].Cells["clmnTransferType"].Value = Language.Translate("Two Way");
						}
						main.fMain.updateStatusBar();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only raises the flag; a FolderList thread that is still running checks it when it fails.
		/// </summary>
		private void frmBasicConfiguration_FormClosing(object sender, FormClosingEventArgs e)
		{
			formDisposing = true;
		}

		private void lblPath1_Click(object sender, EventArgs e)
		{
			main.fMain.pnlHome.Visible = true;
			Close();
		}

		/// <summary>
		/// Exceptions during disposal are swallowed, so closing the form never reports them.
		/// </summary>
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

		/// <summary>
		/// Designer layout and event wiring. pnlFolderConfiguration and pbLoading start hidden and
		/// far below step one. btnSave and btnConnect share nearly the same spot, which works
		/// because step one shows only Test Connection and step two shows only Save.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmBasicConfiguration));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			chkRememberMe = new CheckBox();
			txtServer = new TextBox();
			lblServer = new Label();
			txtPassword = new TextBox();
			lblPassword = new Label();
			txtUsername = new TextBox();
			lblUsername = new Label();
			txtPort = new TextBox();
			chkUseSSL = new CheckBox();
			lblPort = new Label();
			btnConnect = new Button();
			btnCancel = new Button();
			lbl2nd = new Label();
			lbl1nd = new Label();
			gbxConfiguration = new GroupBox();
			pbLoading = new PictureBox();
			pnlFolderConfiguration = new Panel();
			dgFolder = new DataGridView();
			btnPrevious = new Button();
			btnSave = new Button();
			lblPathDel1 = new Label();
			lblPath2 = new Label();
			lblPath1 = new Label();
			pbxFormBg = new PictureBox();
			gbxConfiguration.SuspendLayout();
			((ISupportInitialize)pbLoading).BeginInit();
			pnlFolderConfiguration.SuspendLayout();
			((ISupportInitialize)dgFolder).BeginInit();
			((ISupportInitialize)pbxFormBg).BeginInit();
			SuspendLayout();
			chkRememberMe.AutoSize = true;
			chkRememberMe.Location = new System.Drawing.Point(139, 192);
			chkRememberMe.Name = "chkRememberMe";
			chkRememberMe.Size = new System.Drawing.Size(95, 17);
			chkRememberMe.TabIndex = 59;
			chkRememberMe.Text = "Saves password";
			chkRememberMe.UseVisualStyleBackColor = true;
			chkRememberMe.Click += chkRememberMe_Click;
			txtServer.BorderStyle = BorderStyle.FixedSingle;
			txtServer.Font = new Font("Segoe UI Light", 13f, FontStyle.Regular, GraphicsUnit.Point, 162);
			txtServer.Location = new System.Drawing.Point(139, 46);
			txtServer.Name = "txtServer";
			txtServer.Size = new System.Drawing.Size(419, 27);
			txtServer.TabIndex = 2;
			lblServer.AutoSize = true;
			lblServer.Location = new System.Drawing.Point(21, 54);
			lblServer.Name = "lblServer";
			lblServer.Size = new System.Drawing.Size(55, 13);
			lblServer.TabIndex = 58;
			lblServer.Text = "Hostname";
			txtPassword.BorderStyle = BorderStyle.FixedSingle;
			txtPassword.Font = new Font("Segoe UI Light", 13f, FontStyle.Regular, GraphicsUnit.Point, 162);
			txtPassword.Location = new System.Drawing.Point(139, 151);
			txtPassword.Name = "txtPassword";
			txtPassword.Size = new System.Drawing.Size(419, 27);
			txtPassword.TabIndex = 5;
			txtPassword.UseSystemPasswordChar = true;
			lblPassword.AutoSize = true;
			lblPassword.Location = new System.Drawing.Point(22, 158);
			lblPassword.Name = "lblPassword";
			lblPassword.Size = new System.Drawing.Size(53, 13);
			lblPassword.TabIndex = 56;
			lblPassword.Text = "Password";
			txtUsername.BorderStyle = BorderStyle.FixedSingle;
			txtUsername.Font = new Font("Segoe UI Light", 13f, FontStyle.Regular, GraphicsUnit.Point, 162);
			txtUsername.Location = new System.Drawing.Point(139, 113);
			txtUsername.Name = "txtUsername";
			txtUsername.Size = new System.Drawing.Size(419, 27);
			txtUsername.TabIndex = 4;
			lblUsername.AutoSize = true;
			lblUsername.Location = new System.Drawing.Point(21, 120);
			lblUsername.Name = "lblUsername";
			lblUsername.Size = new System.Drawing.Size(55, 13);
			lblUsername.TabIndex = 54;
			lblUsername.Text = "Username";
			txtPort.BorderStyle = BorderStyle.FixedSingle;
			txtPort.Font = new Font("Segoe UI Light", 13f, FontStyle.Regular, GraphicsUnit.Point, 162);
			txtPort.Location = new System.Drawing.Point(139, 80);
			txtPort.MaxLength = 5;
			txtPort.Name = "txtPort";
			txtPort.Size = new System.Drawing.Size(54, 27);
			txtPort.TabIndex = 3;
			chkUseSSL.AutoSize = true;
			chkUseSSL.Location = new System.Drawing.Point(139, 23);
			chkUseSSL.Name = "chkUseSSL";
			chkUseSSL.Size = new System.Drawing.Size(68, 17);
			chkUseSSL.TabIndex = 61;
			chkUseSSL.Text = "Use SSL";
			chkUseSSL.UseVisualStyleBackColor = true;
			chkUseSSL.CheckedChanged += chkUseSSL_CheckedChanged;
			lblPort.AutoSize = true;
			lblPort.Location = new System.Drawing.Point(21, 87);
			lblPort.Name = "lblPort";
			lblPort.Size = new System.Drawing.Size(26, 13);
			lblPort.TabIndex = 62;
			lblPort.Text = "Port";
			btnConnect.FlatStyle = FlatStyle.Flat;
			btnConnect.Image = (Image)componentResourceManager.GetObject("btnConnect.Image");
			btnConnect.ImageAlign = ContentAlignment.MiddleLeft;
			btnConnect.Location = new System.Drawing.Point(602, 396);
			btnConnect.Name = "btnConnect";
			btnConnect.Size = new System.Drawing.Size(98, 23);
			btnConnect.TabIndex = 64;
			btnConnect.TabStop = false;
			btnConnect.Text = "Test Connection";
			btnConnect.TextAlign = ContentAlignment.MiddleRight;
			btnConnect.UseVisualStyleBackColor = true;
			btnConnect.Click += btnConnect_Click;
			btnCancel.FlatStyle = FlatStyle.Flat;
			btnCancel.Image = (Image)componentResourceManager.GetObject("btnCancel.Image");
			btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
			btnCancel.Location = new System.Drawing.Point(724, 396);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(90, 23);
			btnCancel.TabIndex = 65;
			btnCancel.TabStop = false;
			btnCancel.Text = "Cancel";
			btnCancel.TextAlign = ContentAlignment.MiddleRight;
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			lbl2nd.BackColor = Color.SlateGray;
			lbl2nd.Font = new Font("Segoe UI Light", 14f, FontStyle.Regular, GraphicsUnit.Point, 162);
			lbl2nd.ForeColor = Color.White;
			lbl2nd.Location = new System.Drawing.Point(210, 89);
			lbl2nd.Name = "lbl2nd";
			lbl2nd.Size = new System.Drawing.Size(100, 8);
			lbl2nd.TabIndex = 67;
			lbl2nd.TextAlign = ContentAlignment.MiddleCenter;
			lbl1nd.BackColor = Color.OliveDrab;
			lbl1nd.Font = new Font("Segoe UI Light", 14f, FontStyle.Regular, GraphicsUnit.Point, 162);
			lbl1nd.ForeColor = Color.White;
			lbl1nd.Location = new System.Drawing.Point(103, 89);
			lbl1nd.Name = "lbl1nd";
			lbl1nd.Size = new System.Drawing.Size(100, 8);
			lbl1nd.TabIndex = 66;
			lbl1nd.TextAlign = ContentAlignment.MiddleCenter;
			gbxConfiguration.Controls.Add(lblServer);
			gbxConfiguration.Controls.Add(lblUsername);
			gbxConfiguration.Controls.Add(txtUsername);
			gbxConfiguration.Controls.Add(lblPassword);
			gbxConfiguration.Controls.Add(txtPassword);
			gbxConfiguration.Controls.Add(lblPort);
			gbxConfiguration.Controls.Add(txtServer);
			gbxConfiguration.Controls.Add(chkUseSSL);
			gbxConfiguration.Controls.Add(chkRememberMe);
			gbxConfiguration.Controls.Add(txtPort);
			gbxConfiguration.Location = new System.Drawing.Point(105, 121);
			gbxConfiguration.Name = "gbxConfiguration";
			gbxConfiguration.Size = new System.Drawing.Size(709, 256);
			gbxConfiguration.TabIndex = 68;
			gbxConfiguration.TabStop = false;
			gbxConfiguration.Text = "Please enter the server details correctly";
			pbLoading.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pbLoading.BackColor = Color.Gray;
			pbLoading.BackgroundImageLayout = ImageLayout.Center;
			pbLoading.Image = Properties.Resources.loading_bar;
			pbLoading.Location = new System.Drawing.Point(244, 706);
			pbLoading.Name = "pbLoading";
			pbLoading.Size = new System.Drawing.Size(456, 585);
			pbLoading.SizeMode = PictureBoxSizeMode.CenterImage;
			pbLoading.TabIndex = 69;
			pbLoading.TabStop = false;
			pbLoading.Visible = false;
			pnlFolderConfiguration.AutoScroll = true;
			pnlFolderConfiguration.Controls.Add(dgFolder);
			pnlFolderConfiguration.Location = new System.Drawing.Point(122, 469);
			pnlFolderConfiguration.Name = "pnlFolderConfiguration";
			pnlFolderConfiguration.Size = new System.Drawing.Size(723, 231);
			pnlFolderConfiguration.TabIndex = 70;
			pnlFolderConfiguration.Visible = false;
			dgFolder.BackgroundColor = Color.LightGray;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("Segoe UI Light", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			dgFolder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			dgFolder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Segoe UI Light", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			dgFolder.DefaultCellStyle = dataGridViewCellStyle2;
			dgFolder.GridColor = Color.DarkGray;
			dgFolder.Location = new System.Drawing.Point(0, 6);
			dgFolder.Name = "dgFolder";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Segoe UI Light", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			dgFolder.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			dgFolder.ScrollBars = ScrollBars.Vertical;
			dgFolder.ShowCellErrors = false;
			dgFolder.ShowRowErrors = false;
			dgFolder.Size = new System.Drawing.Size(707, 213);
			dgFolder.TabIndex = 2;
			dgFolder.CellClick += dgFolder_CellClick;
			btnPrevious.FlatStyle = FlatStyle.Flat;
			btnPrevious.Image = (Image)componentResourceManager.GetObject("btnPrevious.Image");
			btnPrevious.ImageAlign = ContentAlignment.MiddleLeft;
			btnPrevious.Location = new System.Drawing.Point(105, 396);
			btnPrevious.Name = "btnPrevious";
			btnPrevious.Size = new System.Drawing.Size(90, 23);
			btnPrevious.TabIndex = 71;
			btnPrevious.TabStop = false;
			btnPrevious.Text = "Previous";
			btnPrevious.TextAlign = ContentAlignment.MiddleRight;
			btnPrevious.UseVisualStyleBackColor = true;
			btnPrevious.Click += btnPrevious_Click;
			btnSave.FlatStyle = FlatStyle.Flat;
			btnSave.Image = Properties.Resources.save;
			btnSave.ImageAlign = ContentAlignment.MiddleLeft;
			btnSave.Location = new System.Drawing.Point(610, 396);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(90, 23);
			btnSave.TabIndex = 73;
			btnSave.TabStop = false;
			btnSave.Text = "Save";
			btnSave.TextAlign = ContentAlignment.MiddleRight;
			btnSave.UseVisualStyleBackColor = true;
			btnSave.Click += btnSave_Click;
			lblPathDel1.AutoSize = true;
			lblPathDel1.BackColor = Color.Transparent;
			lblPathDel1.Font = new Font("Segoe UI Light", 14f, FontStyle.Regular, GraphicsUnit.Point, 162);
			lblPathDel1.ForeColor = Color.LightGray;
			lblPathDel1.Location = new System.Drawing.Point(142, 27);
			lblPathDel1.Name = "lblPathDel1";
			lblPathDel1.Size = new System.Drawing.Size(15, 22);
			lblPathDel1.TabIndex = 77;
			lblPathDel1.Text = "»";
			lblPath2.AutoSize = true;
			lblPath2.BackColor = Color.Transparent;
			lblPath2.Font = new Font("Segoe UI Light", 14f, FontStyle.Regular, GraphicsUnit.Point, 162);
			lblPath2.ForeColor = Color.LightGray;
			lblPath2.Location = new System.Drawing.Point(157, 27);
			lblPath2.Name = "lblPath2";
			lblPath2.Size = new System.Drawing.Size(174, 22);
			lblPath2.TabIndex = 76;
			lblPath2.Text = "Basic configure » AutoSetup";
			lblPath1.AutoSize = true;
			lblPath1.BackColor = Color.Transparent;
			lblPath1.Cursor = Cursors.Hand;
			lblPath1.Font = new Font("Segoe UI Light", 14f, FontStyle.Regular, GraphicsUnit.Point, 162);
			lblPath1.ForeColor = Color.SkyBlue;
			lblPath1.Location = new System.Drawing.Point(80, 27);
			lblPath1.Name = "lblPath1";
			lblPath1.Size = new System.Drawing.Size(61, 22);
			lblPath1.TabIndex = 75;
			lblPath1.Text = "HOME";
			lblPath1.Click += lblPath1_Click;
			pbxFormBg.Image = (Image)componentResourceManager.GetObject("pbxFormBg.Image");
			pbxFormBg.Location = new System.Drawing.Point(50, 48);
			pbxFormBg.Name = "pbxFormBg";
			pbxFormBg.Size = new System.Drawing.Size(628, 393);
			pbxFormBg.SizeMode = PictureBoxSizeMode.StretchImage;
			pbxFormBg.TabIndex = 78;
			pbxFormBg.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(911, 753);
			Controls.Add(pbLoading);
			Controls.Add(lblPathDel1);
			Controls.Add(lblPath2);
			Controls.Add(lblPath1);
			Controls.Add(btnSave);
			Controls.Add(btnPrevious);
			Controls.Add(pnlFolderConfiguration);
			Controls.Add(gbxConfiguration);
			Controls.Add(lbl2nd);
			Controls.Add(lbl1nd);
			Controls.Add(btnCancel);
			Controls.Add(btnConnect);
			Controls.Add(pbxFormBg);
			Name = "frmBasicConfiguration";
			base.FormClosing += frmBasicConfiguration_FormClosing;
			Load += frmBasicConfiguration_Load;
			gbxConfiguration.ResumeLayout(false);
			gbxConfiguration.PerformLayout();
			((ISupportInitialize)pbLoading).EndInit();
			pnlFolderConfiguration.ResumeLayout(false);
			((ISupportInitialize)dgFolder).EndInit();
			((ISupportInitialize)pbxFormBg).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Builds the base URL from the step one fields, then probes the calendar and address book
		/// paths in turn. If neither answers, the user can open the advanced configuration form or
		/// go back. Otherwise it starts FolderList on a new background thread and ends.
		/// </summary>
		private void DetectFolders()
		{
			try
			{
				// Lets the process exit while detection is still waiting on the network.
				Thread.CurrentThread.IsBackground = true;
				string text3;
				if (!(txtPort.Text == "80") && !(txtPort.Text == "443"))
				{
					text3 = ":" + txtPort.Text;
				}
				else
				{
					text3 = "";
				}
				string text4 = txtServer.Text + text3;
				if (chkUseSSL.Checked)
				{
					text4 = "https://" + text4;
				}
				else
				{
					text4 = "http://" + text4;
				}
				calendarBaseUrl = detectedCalendarPath(text4);
				addressbookBaseUrl = detectedAddressbookPath(text4);
				if (calendarBaseUrl == null && addressbookBaseUrl == null)
				{
					DialogResult dialogResult = DialogResult.None;
					dialogResult = MessageBox.Show(Language.Translate("AutoSetup failed. Please use advanced setup to specify your remote folders."), Language.Translate("Basic configure"), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
					if (dialogResult == DialogResult.Yes)
					{
						try
						{
							// The advanced form is opened through Invoke so the main form creates
							// it on the UI thread; any error there is ignored.
							Invoke(new MethodInvoker(() => main.fMain.openForm<frmAdvancedConfiguration>(0, 0, false, true)));
						}
						catch
						{
						}
					}
					else
					{
						Previous();
						pbLoading.Visible = false;
					}
				}
				else
				{
					Thread thread = new Thread(FolderList);
					thread.IsBackground = true;
					thread.Start();
				}
			}
			catch
			{
				DialogResult dialogResult2 = DialogResult.None;
				dialogResult2 = MessageBox.Show(Language.Translate("AutoSetup failed. Please use advanced setup to specify your remote folders."), Language.Translate("Basic configure"), MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
				if (dialogResult2 == DialogResult.Yes)
				{
					Invoke(new MethodInvoker(() => main.fMain.openForm<frmAdvancedConfiguration>(0, 0, false, true)));
				}
				else
				{
					Previous();
					pbLoading.Visible = false;
				}
			}
		}

		/// <summary>
		/// Runs on its own thread from btnSave_Click. Each row with a chosen local folder is
		/// checked against pair by remote path, local folder and type; it is inserted only when
		/// that combination is absent. A line for each result is added to a summary that is shown
		/// at the end.
		/// </summary>
		private void SaveFolders()
		{
			try
			{
				// Disabling Save keeps a second click from starting another thread over the same
				// rows while this one runs.
				btnSave.Enabled = false;
				Thread.CurrentThread.IsBackground = true;
				string text = null;
				for (int i = 0; i < dgFolder.Rows.Count; i++)
				{
					if (dgFolder["clmnLocal", i].Value.ToString() != "" + Language.Translate("Create new folder") + "")
					{
						string text2 = Helper.EscapeRemoteFolder(dgFolder["clmnRemoteFolderURL", i].Value.ToString());
						// The folder type comes from the row's sync type text, so the same remote
						// folder can be paired once per type.
						int num = Helper.FolderTypeToID(dgFolder["clmnSyncType", i].Value.ToString());
						string text3 = "pair";
						string text4 = string.Concat(new object[]
						{
							"WHERE remotePath = '",
							text2.Replace("'", "''"),
							"' AND folderName = '",
							dgFolder["clmnLocal", i].Value.ToString().Replace("'", "''"),
							"' AND folderType = ",
							num
						});
						if (Database.dataCount(text3, text4) < 1)
						{
							string text5 = "pair";
							string text6 = "folderName, remotePath, displayName, username, password, folderType, transferType";
							// The column values follow the column list above; the password is
							// stored encrypted and every text value has its single quotes doubled.
							string text7 = string.Concat(new object[]
							{
								"'",
								dgFolder["clmnLocal", i].Value.ToString().Replace("'", "''"),
								"' , '",
								text2.Replace("'", "''"),
								"' , '",
								dgFolder["clmnRemote", i].Value.ToString().Replace("'", "''"),
								"' , '",
								txtUsername.Text.Replace("'", "''"),
								"' , '",
								Crypto.Encrypt(txtPassword.Text, GlobalVariable.CryptoPaswd).Replace("'", "''"),
								"' , ",
								num,
								" , ",
								Helper.TransferTypeToID(dgFolder["clmnTransferType", i].Value.ToString())
							});
							Database.insertData(text5, text6, text7);
							string text8 = text;
							text = text8 + Environment.NewLine + Language.Translate("Save success") + ": " + Language.Translate("Remote folder") + " <" + dgFolder["clmnRemote", i].Value.ToString() + "> " + Language.Translate("Outlook folder") + " <" + dgFolder["clmnLocal", i].Value.ToString() + ">";
						}
						else
						{
							string text8 = text;
							text = text8 + Environment.NewLine + Language.Translate("Save failed") + ": " + Language.Translate("already exists") + ": " + Language.Translate("Remote folder") + " <" + dgFolder["clmnRemote", i].Value.ToString() + "> " + Language.Translate("Outlook folder") + " <" + dgFolder["clmnLocal", i].Value.ToString() + ">";
						}
					}
				}
				btnSave.Enabled = true;
				// text stays null only when no row had a local folder chosen; a row that was
				// already paired still adds a line, so it counts as specified.
				if (text == null)
				{
					DialogResult dialogResult = MessageBox.Show(Language.Translate("No folder specified"), Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// The remember-me file is written or deleted only after a save produced
					// results, using the step one values that were used for the pairs.
					RememberMe();
					DialogResult dialogResult2 = MessageBox.Show(text, Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					main.fMain.updateStatusBar();
					main.fMain.pnlHome.Visible = true;
					Close();
				}
			}
			catch (Exception ex)
			{
				// Any error, for example a database failure part way through, re-enables Save, and
				// the pairs inserted before the error are kept.
				btnSave.Enabled = true;
				DialogResult dialogResult3 = MessageBox.Show(ex.Message, Language.Translate("Basic configure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
