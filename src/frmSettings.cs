/*
 * Shows and saves the application settings. On load the form translates its labels, then a
 * background thread reads the config row into the language list, the sync-interval combo and three
 * checkboxes. The sync combo is bound to a dictionary that maps a number of seconds to a
 * translated label, and the key is what gets stored. Save writes all the values back with one
 * UPDATE, re-translates the form and compares the chosen interval with the one loaded. Cancel and
 * the "Menu" breadcrumb both show the home panel and close the form.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Data;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Threading;

namespace nordaren
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// base.OnLoad raises the Load event, so frmGeneral_Load runs before the control box is
        /// hidden and the form maximized.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            this.BringToFront();
        }
        /// <summary>
        /// Holds the auto_sync_time key read by LoadApp. It stays null until that read happens, and
        /// LocalTranslate uses this to tell whether the sync combo is bound yet.
        /// </summary>
        private string syncTime;
        Dictionary<string, string> times;
        public frmSettings()
        {
            InitializeComponent();
        }
       
        /// <summary>
        /// Runs on a worker thread. The default language is added before the listed languages, and
        /// the stored name is set only after every item exists, because a DropDownList combo
        /// accepts only the text of an existing item.
        /// </summary>
        private void LoadApp()
        {
            try
            {
                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2);

                cbLanguage.Items.Add(GlobalVariable.DefaultLangName);

                IDataReader dr = Database.getData("UPDATE config SET rowid = rowid", "SELECT rowid, * FROM config LIMIT 1");
                dr.Read();

                foreach (string l in Language.ListLanguage())
                {
                    cbLanguage.Items.Add(l);
                }

                cbLanguage.Text = dr["language"].ToString();

                // The stored key, e.g. "3600", selects "1 Hour". A key missing from the dictionary
                // throws, and the catch below reports it.
                this.FillAutoSyncTime(dr["auto_sync_time"].ToString());
                this.syncTime = dr["auto_sync_time"].ToString();

                // Only the exact text "1" checks a box; any other value leaves it unchecked.
                if (dr["debug"].ToString() == "1") { chkEnableDebug.Checked = true; }
                if (dr["enable_event_reminder"].ToString() == "1") { chkEnableEventReminder.Checked = true; }
                if (dr["check_startup_update"].ToString() == "1") { chkCheckStartupUpdate.Checked = true; }
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LocalTranslate()
        {
            // titles           
            this.Text = Language.Translate("Settings");

            // label
            lblPath1.Text = Language.Translate("Menu");
            lblPath2.Text = Language.Translate("Settings");
            btnClearDbLog.Text = Language.Translate("Clear database log");
            lblLanguage.Text = Language.Translate("Language");
            btnSave.Text = Language.Translate("Save");
            btnCancel.Text = Language.Translate("Cancel");
            lblSyncTime.Text = Language.Translate("Auto sync time");
            chkEnableDebug.Text = Language.Translate("Enable debug");
            chkEnableEventReminder.Text = Language.Translate("Enable event reminder (only while event is on progress)");
            chkCheckStartupUpdate.Text = Language.Translate("Check the update on application startup");
            // Rebinding rebuilds the labels in the current language and then reselects the current
            // key.
            if(syncTime!=null)
              FillAutoSyncTime(((KeyValuePair<string, string>)cbSyncTime.SelectedItem).Key);
        }

        void frmGeneral_Load(object sender, EventArgs e)
        {
            // Runs before the worker thread starts, so syncTime is normally still null here and
            // the combo is not rebound.
            LocalTranslate();
            // Turning off this check lets LoadApp set controls directly from its background
            // thread.
            Control.CheckForIllegalCrossThreadCalls = false;

            (new Thread(LoadApp) { IsBackground = true }).Start();
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the form blocks repeat clicks during the save; both the success path
                // and the catch path turn it back on.
                this.Enabled = false;
                
                int debug = 0;
                int enableEventReminder = 0;
                int checkStartupUpdate = 0;

                if (chkEnableDebug.Checked) { debug = 1; }
                if (chkEnableEventReminder.Checked) { enableEventReminder = 1; }
                if (chkCheckStartupUpdate.Checked) { checkStartupUpdate = 1; }

                // Checkboxes become '0' or '1' and single quotes in the language name are doubled.
                // The interval is stored as its seconds key, e.g. "900" for "15 Minutes". With no
                // WHERE clause, every config row is updated.
                string sqlUpdate = "UPDATE config SET debug = '" + debug + "', language = '" + cbLanguage.Text.Replace("'", "''") + "', auto_sync_time = '" + ((KeyValuePair<string, string>)cbSyncTime.SelectedItem).Key + "', enable_event_reminder = '" + enableEventReminder + "', check_startup_update = '" + checkStartupUpdate + "'";
                Database.updateData("UPDATE config SET rowid = rowid", sqlUpdate);

                // ActiveLang changes before Language.Translation() and LocalTranslate run, so both
                // use the newly chosen language.
                GlobalVariable.ActiveLang = cbLanguage.Text;
                Language.Translation();

                this.LocalTranslate();

                Helper.BreadcrumbLocation(lblPath1, lblPathDel1, lblPath2);
                GlobalVariable.ActiveLang = cbLanguage.Text;

                DialogResult resultSave = MessageBox.Show(Language.Translate("Settings saved successfully."), Language.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                // syncTime still holds the value loaded when the form opened, so saving again
                // before a restart shows this notice again.
                if(syncTime!=((KeyValuePair<string,string>)cbSyncTime.SelectedItem).Key)
                {
                    DialogResult resultInformation = MessageBox.Show(Language.Translate("To enable the changes in auto sync time, please restart the application."), Language.Translate("Notice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                this.Enabled = true;
            }
            catch (Exception ex)
            {
                this.Enabled = true;
                DialogResult result = MessageBox.Show(ex.Message, Language.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keys are seconds, e.g. 10800 = 3 × 3600 for "3 Hours". Because the combo is bound
        /// through a BindingSource, each item is a KeyValuePair, which is why callers cast
        /// SelectedItem. Setting DataSource replaces the designer's fixed item list.
        /// </summary>
        private void FillAutoSyncTime(string selected=null)
        {
            times = new Dictionary<string, string>();
            times.Add("60", "1 " + Language.Translate("Minute"));
            times.Add("300", "5 " + Language.Translate("Minutes"));
            times.Add("900", "15 " + Language.Translate("Minutes"));
            times.Add("1800", "30 " + Language.Translate("Minutes"));
            times.Add("3600", "1 " + Language.Translate("Hour"));
            times.Add("10800", "3 " + Language.Translate("Hours"));
            times.Add("21600", "6 " + Language.Translate("Hours"));
            times.Add("43200", "12 " + Language.Translate("Hours"));
            times.Add("86400", "1 " + Language.Translate("Day"));
            times.Add("259200", "3 " + Language.Translate("Days"));
            times.Add("604800", "7 " + Language.Translate("Days"));
            times.Add("1209600", "14 " + Language.Translate("Days"));


            cbSyncTime.DataSource = new BindingSource(times, null);
            cbSyncTime.DisplayMember = "Value";
            cbSyncTime.ValueMember = "Key";

            if (selected != null)
                cbSyncTime.Text = times[selected].ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form without saving anything.
            main.fMain.pnlHome.Visible = true;
            Close();
        }

        private void btnClearDbLog_Click(object sender, EventArgs e)
        {
            this.btnClearDbLog.Enabled = false;
            // Removes every row from the Item table; the button is disabled only for the length of
            // this call.
            Database.execute("DELETE FROM Item");
            this.btnClearDbLog.Enabled = true;
        }

        private void lblPath1_Click(object sender, EventArgs e)
        {
            // The "Menu" breadcrumb acts the same as Cancel.
            main.fMain.pnlHome.Visible = true;
            Close();
        }
    }
}
