/*
 * Drives the two item-list screens against a real sync. Each test builds a server collection,
 * pairs it with a local folder and syncs. It then opens the list form for that pairing through
 * GlobalVariable.FolderType and FolderID, and reads the form's DataGridView. The forms are found
 * among the main window's MDI children, and their private grid, dialog and click handlers are
 * reached by reflection through Session. Each test ends by deleting a listed item and checking
 * that the store or the server, and the Item table, lose it.
 */
using System.Linq;
using System.Windows.Forms;
using Redemption;
using Xunit;

namespace nordaren.Tests
{
    public class ItemsTests
    {
        [Fact]
        public void TheOutlookItemsListShowsTheFoldersItemsAndMarksThoseWithAStateRow()
        {
            // The object is created only for its constructor, which empties the server, the
            // pairings, the Item rows and the local folders, so the list starts from one known
            // item.
            new SyncDownloadTests();
            string url = Server.Calendar("listed", "Listed", "VEVENT");
            Server.Send("PUT", url + "a.ics", SyncDownloadTests.Event("listed-a", "Listed event"), "text/calendar");
            int pair = SyncDownloadTests.Pair(url, 1, "Default", 0);
            SyncDownloadTests.Sync();

            // The form reads which pairing to list from these globals, so they must be set before
            // openForm; 1 is the folder type this pairing was given.
            GlobalVariable.FolderType = 1;
            GlobalVariable.FolderID = pair;
            main.fMain.openForm<frmOutlookItems>(0, 0, false, true);
            var form = main.fMain.MdiChildren.OfType<frmOutlookItems>().Single();
            var grid = Session.Field<DataGridView>(form, "dgItems");
            // The grid may fill after the form shows, so the UI is pumped for up to ten seconds
            // until the one synced item appears.
            Assert.True(Session.WaitFor(() => grid.Rows.Count == 1, 10));

            Assert.Equal("listed-a", grid.Rows[0].Cells["colNames"].Value.ToString());
            Assert.Equal("*Backed up", grid.Rows[0].Cells["colPathDel"].Value.ToString());
            Assert.Empty(Session.Messages());

            grid.Rows[0].Selected = true;
            Session.Handler(form, "cmdDeleteItemAndLog_Click");
            Assert.Equal(0, SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Count);
            Assert.Equal(0, Database.dataCount("Item", "eEntryID = 'listed-a'"));
        }

        [Fact]
        public void TheServerItemsListShowsTheCollectionsItemsWithTheirSyncState()
        {
            new SyncDownloadTests();
            string url = Server.AddressBook("served", "Served");
            Server.Send("PUT", url + "c.vcf", SyncDownloadTests.Card("served-1", "Alan Turing"), "text/vcard");
            int pair = SyncDownloadTests.Pair(url, 3, "Default", 0);
            SyncDownloadTests.Sync();
            // This card is put after the sync, so it exists only on the server and has no Item
            // row, which gives the second of the two statuses below.
            Server.Send("PUT", url + "d.vcf", SyncDownloadTests.Card("served-2", "Joan Clarke"), "text/vcard");

            GlobalVariable.FolderType = 3;
            GlobalVariable.FolderID = pair;
            main.fMain.openForm<frmServerItems>(0, 0, false, true);
            var form = main.fMain.MdiChildren.OfType<frmServerItems>().Single();
            var grid = Session.Field<DataGridView>(form, "dgItems");
            // Fifteen seconds here, since the rows come from the server listing and not only from
            // local state.
            Assert.True(Session.WaitFor(() => grid.Rows.Count == 2, 15));

            // Keys each row by its name cell (the column is named txtItemType), so the statuses
            // are checked regardless of row order; ToDictionary throws if two rows share a name.
            var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => r.Cells["txtItemType"].Value.ToString(), r => r.Cells["txtItemSyncStatus"].Value.ToString());
            Assert.Equal("Synchronisé", rows["Alan Turing"]);
            Assert.Equal("Non synchronisé", rows["Joan Clarke"]);
            Assert.Empty(Session.Messages());

            DataGridViewRow joan = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["txtItemType"].Value.ToString() == "Joan Clarke");
            joan.Selected = true;
            var export = Session.Field<SaveFileDialog>(form, "svgExport");
            export.FileName = System.IO.Path.Combine(Session.Home, "joan.vcf");
            // Calls the save dialog's FileOk handler directly with the file name already set, so
            // the export runs without showing the dialog.
            Session.Handler(form, "svgExport_FileOk", new System.ComponentModel.CancelEventArgs());
            Assert.Contains("FN:Joan Clarke", System.IO.File.ReadAllText(export.FileName));

            grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["txtItemType"].Value.ToString() == "Alan Turing").Selected = true;
            // Deleting asks a question first; the timer started here answers Yes to it while the
            // handler below runs.
            Session.Answer(DialogResult.Yes);
            Session.Handler(form, "cmdDeleteItemAndLog_Click");
            Assert.Null(Server.Send("GET", url + "c.vcf"));
            Assert.Equal(0, Database.dataCount("Item", "eURLName = 'c.vcf'"));
            // Only the unsynced card is left, so the grid drops the deleted row without being
            // reopened.
            Assert.Equal(1, grid.Rows.Count);
        }
    }
}
