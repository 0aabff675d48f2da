/*
 * Tests the folder list, edit, delete and import screens against a fresh server and database. The
 * constructor pairs a shared calendar as type 1, and an address book as type 3 with Import Only.
 * It then adds two item rows for the calendar pairing. Open sets the global folder type and id
 * before opening a screen as an MDI child, then lets it settle.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Redemption;
using Xunit;

namespace nordaren.Tests
{
    public class FoldersTests
    {
        readonly string calendarUrl;
        readonly int calendarId;

        public FoldersTests()
        {
            Server.Clear();
            Session.OpenMain();
            Session.Sql("DELETE FROM pair");
            Session.Sql("DELETE FROM Item");
            calendarUrl = Server.Calendar("shared", "Shared", "VEVENT");
            calendarId = SyncDownloadTests.Pair(calendarUrl, 1, "Default", 0);
            SyncDownloadTests.Pair(Server.Root + "alice/book", 3, "Default", 2);
            // Both rows reference the calendar pairing through @p0, so the delete test can check
            // that they are removed with it.
            Session.Sql("INSERT INTO Item (folderID, eEntryID, eURLName, eTag) VALUES (@p0, 'x', 'x.ics', 'e1'), (@p0, 'y', 'y.ics', 'e2')", calendarId);
        }

        static T Open<T>(int folderType, int folderId = 0) where T : Form, new()
        {
            // The globals are set before openForm so the screen has the asked folder type and
            // pairing when it opens.
            GlobalVariable.FolderType = folderType;
            GlobalVariable.FolderID = folderId;
            main.fMain.openForm<T>(0, 0, false, true);
            T form = (T)main.fMain.MdiChildren.First(f => f is T);
            Session.WaitFor(() => false, 2);
            return form;
        }

        [Fact]
        public void TheListShowsThePairingsOfOneFolderTypeOnly()
        {
            var form = Open<frmFolders>(3);
            var grid = Session.Field<DataGridView>(form, "dgFolder");
            Assert.True(Session.WaitFor(() => grid.Visible && grid.Rows.Count > 0, 10));

            // Of the two pairings only the type 3 address book is listed, and its transfer type 2
            // reads Import Only.
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(Server.Root + "alice/book", grid.Rows[0].Cells["remotePath"].Value.ToString());
            Assert.Equal("Import Only", grid.Rows[0].Cells["Description"].Value.ToString());
            Assert.Empty(Session.Messages());
        }

        [Fact]
        public void SaveInTheEditScreenUpdatesThePairing()
        {
            var form = Open<frmEditFolder>(1, calendarId);
            Assert.True(Session.WaitFor(() => form.txtRemoteUrl.Text != "", 10));
            // The edit screen shows the stored password in plain text.
            Assert.Equal(Server.Password, form.txtPassword.Text);
            form.txtRemoteDisplayName.Text = "Shared team";
            form.cbTransferType.SelectedIndex = 1;
            Session.Handler(form, "btnUpdate_Click");
            // Index 1 of the transfer list is stored as transfer type 1.
            Assert.True(Session.WaitFor(() => Database.dataCount("pair", "displayName = 'Shared team' AND transferType = 1 AND id = " + calendarId) == 1, 10));
            Session.WaitFor(() => false, 1);
            // The messages are read and dropped without checks.
            Session.Messages();
        }

        [Fact]
        public void DeleteRemovesThePairingAndItsItemRows()
        {
            var form = Open<frmFolders>(1, calendarId);
            // The answer is set up before the handler runs, so its confirmation is answered Yes.
            Session.Answer(DialogResult.Yes);
            Session.Handler(form, "cmDelete_Click");

            Assert.Equal(0, Database.dataCount("pair", "id = " + calendarId));
            Assert.Equal(0, Database.dataCount("Item", "folderID = " + calendarId));
            // Only the address book pairing is left.
            Assert.Equal(1, Database.dataCount("pair", null));
        }

        [Fact]
        public void AnImportedFileLandsInTheOutlookFolderAndOnTheServer()
        {
            string file = Path.Combine(Session.Home, "meeting.ics");
            File.WriteAllText(file, SyncDownloadTests.Event("imported-1", "Imported meeting"));
            // ToList copies the items first, so the loop does not walk a collection it is deleting
            // from.
            foreach (RDOMail item in SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().ToList())
            {
                item.Delete();
            }
            var form = Open<frmFolders>(1, calendarId);

            var toOutlook = Session.Field<OpenFileDialog>(form, "ofdImportToOutlook");
            toOutlook.FileName = file;
            Session.Handler(form, "ofdImportToOutlook_FileOk", new CancelEventArgs());
            Assert.True(Session.WaitFor(() => SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Count == 1, 10));
            Assert.Equal("Imported meeting", SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().Subject);

            var toServer = Session.Field<OpenFileDialog>(form, "ofdImportToServer");
            toServer.FileName = file;
            Session.Handler(form, "ofdImportToServer_FileOk", new CancelEventArgs());
            // The file's name, meeting.ics, becomes the resource name under the calendar.
            Assert.True(Session.WaitFor(() => (Server.Send("GET", calendarUrl + "meeting.ics") ?? "").Contains("UID:imported-1"), 10));
            Session.WaitFor(() => false, 1);
            // Every message shown must be the import notice; Assert.All also passes when there are
            // none.
            Assert.All(Session.Messages(), m => Assert.Contains("The file was imported", m));
        }
    }
}
