/*
 * An end-to-end test of backup and restore against the test server. One server event is paired
 * with the default Outlook calendar and synced down. The backup form's private routine is then run
 * by reflection into a folder under the test home, and the written files and index are checked.
 * Next the event is deleted on both sides and restore is driven through the main form's open-file
 * handler. After that, the Outlook item and the server resource must both be back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Redemption;
using Xunit;

namespace nordaren.Tests
{
    public class BackupTests
    {
        [Fact]
        public void ABackupWritesTheItemsAndAnIndexThatRestoreBringsBack()
        {
            // Built and discarded only so that its constructor's setup runs before its static
            // helpers are used.
            new SyncDownloadTests();
            string url = Server.Calendar("kept", "Kept", "VEVENT");
            Server.Send("PUT", url + "s.ics", SyncDownloadTests.Event("server-kept", "Kept on server"), "text/calendar");
            SyncDownloadTests.Pair(url, 1, "Default", 0);
            SyncDownloadTests.Sync();
            Assert.Single(SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>());

            main.fMain.rbBackup.PerformClick();
            var form = main.fMain.MdiChildren.OfType<frmBackup>().Single();
            var list = Session.Field<CheckedListBox>(form, "chkListFolders");
            Assert.True(Session.WaitFor(() => list.Items.Count == 1, 10));
            Assert.Equal("[C]Default", list.Items[0].ToString());
            list.SetItemChecked(0, true);
            string path = Path.Combine(Session.Home, "backup");
            // BackupOutlook is called directly, so its backupFile field is first given the XML
            // declaration and an open backup element.
            form.GetType().GetField("backupFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<backup>\r\n");
            form.GetType().GetMethod("BackupOutlook", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { false, path });
            Assert.True(Session.MessageShown(m => m.Contains("Backup finished"), 20));

            // The Outlook copy is filed under Data by its subject, and the server copy under
            // Remote by its resource name s.ics.
            Assert.Contains("SUMMARY:Kept on server", File.ReadAllText(Path.Combine(path, "Data", "Default", "Kept on server.ics")));
            Assert.Contains("SUMMARY:Kept on server", File.ReadAllText(Path.Combine(path, "Remote", "Default", "s.ics")));
            var index = new System.Xml.XmlDocument();
            index.Load(Path.Combine(path, "index.xml"));
            Assert.Equal("Default", index.SelectSingleNode("//folders/folder/path").InnerText);
            Assert.Equal("Default", index.SelectSingleNode("//calendars/calendar/path").InnerText);

            // Both copies are removed, so the restore has to bring each one back.
            SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().Delete();
            Server.Send("DELETE", url + "s.ics");
            var restore = Session.Field<OpenFileDialog>(main.fMain, "ofdRestore");
            restore.FileName = Path.Combine(path, "index.xml");
            Session.Handler(main.fMain, "ofdRestore_FileOk", new System.ComponentModel.CancelEventArgs());
            Assert.True(Session.MessageShown(m => m.Contains("NOTIFY_RESTORED"), 20));

            Assert.Equal("Kept on server", SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().Subject);
            Assert.Contains("UID:server-kept", Server.Send("GET", url + "s.ics") ?? "");
        }
    }
}
