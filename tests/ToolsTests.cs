/*
 * xUnit tests that drive the main window through its ribbon buttons and event handlers, then check
 * the resulting dialogs, database rows, log file and Sync state. Each test starts from a fresh
 * instance whose constructor opens the main session. Open<T> clicks a ribbon button found by field
 * name, pauses, and returns the matching MDI child. Session answers and collects message boxes so
 * handlers can run without user input.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace nordaren.Tests
{
    public class ToolsTests
    {
        public ToolsTests()
        {
            Session.OpenMain();
        }

        /// <summary>
        /// GetField with no binding flags only finds public instance fields, and First throws if no
        /// MDI child of type T has opened.
        /// </summary>
        static T Open<T>(string button) where T : Form
        {
            ((RibbonButton)main.fMain.GetType().GetField(button).GetValue(main.fMain)).PerformClick();
            // The condition never holds, so the call works as a two-second pause for the form to
            // open.
            Session.WaitFor(() => false, 2);
            return (T)main.fMain.MdiChildren.First(f => f is T);
        }

        [Fact]
        public void SettingsSavedThroughTheScreenAreWhatTheSyncReads()
        {
            var form = Open<frmSettings>("rbSettings");
            Assert.True(Session.WaitFor(() => form.cbSyncTime.Items.Count > 0, 10));
            form.cbSyncTime.SelectedValue = "60";
            Session.Field<CheckBox>(form, "chkEnableEventReminder").Checked = true;
            // Answering is registered before the handler runs, so the save confirmation is
            // dismissed with OK and its text lands in messages.
            List<string> messages = Session.Answer(DialogResult.OK);
            Session.Handler(form, "btnSave_Click");
            Session.WaitFor(() => false, 1);

            Assert.Contains(messages, m => m.Contains("Settings saved successfully."));
            Assert.True(form.Enabled);
            // Exactly one config row must carry both saved values.
            Assert.Equal(1, Database.dataCount("config", "auto_sync_time = '60' AND enable_event_reminder = '1'"));
            SyncDownloadTests.Sync();
            // The private static flag is read after a sync to show that the sync picked up the
            // reminder setting from the database.
            Assert.True((bool)typeof(Sync).GetField("enableEventReminder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            // Writes other values back into config so later tests do not start from this test's
            // settings.
            Database.updateData("config", "auto_sync_time = '900', enable_event_reminder = '0'", null);
        }

        [Fact]
        public void TheSyncLogScreenShowsTheLogAndClearLogEmptiesIt()
        {
            Logging.systemLog("A line of the sync log");
            var form = Open<frmLog>("rbSyncLog");
            var text = Session.Field<TextBox>(form, "txtLog");
            Assert.True(Session.WaitFor(() => text.Text.Contains("A line of the sync log"), 10));

            Session.Handler(form, "cmClearLog_Click");
            Assert.Equal("", File.ReadAllText(Path.Combine(GlobalVariable.LogPath, "system.Log")));
            Assert.Equal("", text.Text);
        }

        [Fact]
        public void SupportAndUpdateCheckEndInTheRefusalMessage()
        {
            main.fMain.rbCheckUpdate.PerformClick();
            List<string> update = new List<string>();
            // Messages are drained on each poll and kept, since one call may return none.
            Assert.True(Session.WaitFor(() => { update.AddRange(Session.Messages()); return update.Count > 0; }, 20));
            Assert.Contains("The update check failed", update.Single());
            Assert.True(Session.WaitFor(() => main.fMain.rbCheckUpdate.Enabled, 5));
            var support = Open<frmSupport>("rbSupport");
            // More than two entries are required before selecting index 1.
            Assert.True(Session.WaitFor(() => support.cbxDavServer.Items.Count > 2, 20), "no server list");
            support.txtName.Text = "Ada";
            support.txtEmailAddress.Text = "ada@example.org";
            support.cbxDavServer.SelectedIndex = 1;
            support.txtSubject.Text = "Question";
            support.txtMessage.Text = "How do I sync?";
            Assert.False(support.txtMessage.UseSystemPasswordChar);
            List<string> messages = Session.Answer(DialogResult.OK);
            Session.Handler(support, "btnSend_Click");
            Session.WaitFor(() => false, 1);
            Assert.Single(messages);
            Assert.True(support.btnSend.Enabled);

        }

        [Fact]
        public void EnterLicenceEndsInTheActivationRefusal()
        {
            string file = Path.Combine(Session.Home, "licence.key");
            File.WriteAllText(file, "not a licence");
            var dialog = Session.Field<OpenFileDialog>(main.fMain, "ofdLicense");
            dialog.FileName = file;
            // The FileOk handler is called directly, so no file dialog is shown.
            Session.Handler(main.fMain, "ofdLicense_FileOk", new System.ComponentModel.CancelEventArgs());

            var shown = new System.Collections.Generic.List<string>();
            Session.WaitFor(() => { shown.AddRange(Session.Messages()); return shown.Count > 0; }, 10);
            Assert.StartsWith("NOTIFY_TITLEBAR: ", Assert.Single(shown));
            Assert.True(Session.WaitFor(() => main.fMain.rbEnterLicense.Enabled, 5));
            // The rejected file must leave the licence check failing.
            Assert.False(License.CheckLicense());
        }
    }
}
