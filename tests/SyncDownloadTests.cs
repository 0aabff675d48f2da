using System;
using System.Linq;
using Redemption;
using Xunit;

namespace nordaren.Tests
{
    public class SyncDownloadTests
    {
        internal static string Event(string uid, string summary)
        {
            // The stamp and times are fixed, so only the UID and summary vary; lines end in CRLF,
            // as iCalendar requires.
            return "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//tests//EN\r\nBEGIN:VEVENT\r\nUID:" + uid + "\r\nDTSTAMP:20261201T100000Z\r\nDTSTART:20261220T100000Z\r\nDTEND:20261220T110000Z\r\nSUMMARY:" + summary + "\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";
        }

        internal static string Todo(string uid, string summary)
        {
            return "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//tests//EN\r\nBEGIN:VTODO\r\nUID:" + uid + "\r\nDTSTAMP:20261201T100000Z\r\nSUMMARY:" + summary + "\r\nEND:VTODO\r\nEND:VCALENDAR\r\n";
        }

        internal static string Card(string uid, string name)
        {
            // A vCard 3.0 with FN and N both taken from the name and an email built from the UID.
            return "BEGIN:VCARD\r\nVERSION:3.0\r\nUID:" + uid + "\r\nFN:" + name + "\r\nN:" + name + ";;;;\r\nEMAIL:" + uid + "@example.org\r\nEND:VCARD\r\n";
        }

        /// <summary>A pairing of an Outlook folder with a collection, as the configuration screens save it.</summary>
        internal static int Pair(string url, int folderType, string folderName, int transferType)
        {
            // remotePath is stored without its trailing slash, and the password is encrypted with
            // the program's key. The tests show that transferType 1 does not download and 2 does
            // not upload, while 0 does both.
            Session.Sql("INSERT INTO pair (username, password, remotePath, folderType, folderName, transferType, activeStatus, displayName) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1, 'test')",
                Server.User, Crypto.Encrypt(Server.Password, GlobalVariable.CryptoPaswd), url.TrimEnd('/'), folderType, folderName, transferType);
            // last_insert_rowid is per connection, so it runs on Database.dbo, where the insert
            // ran; the id is the FolderID that the item screens and Item rows use.
            return Convert.ToInt32(new System.Data.SQLite.SQLiteCommand("SELECT last_insert_rowid()", Database.dbo).ExecuteScalar());
        }

        /// <summary>Presses Sync and waits until the sync has stopped.</summary>
        internal static void Sync()
        {
            main.fMain.rbSync.PerformClick();
            // Fails the test if StartedSync is still set after two minutes.
            Assert.True(Session.WaitFor(() => !GlobalVariable.StartedSync, 120), "the sync did not end");
            // One more second of pumping lets the UI finish after the flag clears.
            Session.WaitFor(() => false, 1);
        }

        internal static RDOItems Items(rdoDefaultFolders folder, string name = null)
        {
            RDOFolder top = GlobalVariable.LocalSession.GetDefaultFolder(folder);
            // With a name, that subfolder of the default folder is used; with null, the default
            // folder itself.
            return (name == null ? top : top.Folders[name]).Items;
        }

        public SyncDownloadTests()
        {
            // Order matters: the server is emptied first so no old collection is synced, then the
            // window is reopened, which also reopens the database, before the tables are emptied.
            Server.Clear();
            Session.OpenMain();
            Session.Sql("DELETE FROM pair");
            Session.Sql("DELETE FROM Item");
            foreach (rdoDefaultFolders f in Enum.GetValues(typeof(rdoDefaultFolders)))
            {
                // Copying to a list first keeps the collection from changing under the loop while
                // items are deleted.
                foreach (RDOMail item in Items(f).Cast<RDOMail>().ToList())
                {
                    item.Delete();
                }
            }
        }

        [Fact]
        public void CalendarItemsArriveOnceAndAChangedItemIsReplaced()
        {
            string url = Server.Calendar("cal", "Cal", "VEVENT");
            Server.Send("PUT", url + "a.ics", Event("event-a", "Planning"), "text/calendar");
            Server.Send("PUT", url + "b.ics", Event("event-b", "Review"), "text/calendar");
            Pair(url, 1, "Default", 0);

            Sync();
            var items = Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().ToList();
            Assert.Equal(new[] { "event-a", "event-b" }, items.Select(i => i.ReceivedByName).OrderBy(n => n));
            // Each downloaded item gets an Item row whose ETag is not empty.
            Assert.Equal(2, Database.dataCount("Item", "eURLName IN ('a.ics', 'b.ics') AND eTag <> ''"));
            // Kept to prove that a second sync with nothing changed leaves the item untouched.
            DateTime saved = items.Single(i => i.ReceivedByName == "event-a").LastModificationTime;

            Sync();
            items = Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().ToList();
            Assert.Equal(2, items.Count);
            // The same modification time means the item was not rewritten; the log line checked
            // below is written for such an unchanged ETag.
            Assert.Equal(saved, items.Single(i => i.ReceivedByName == "event-a").LastModificationTime);

            // Putting a new body changes the server ETag, so the next sync must replace the item,
            // still leaving two.
            Server.Send("PUT", url + "a.ics", Event("event-a", "Planning moved"), "text/calendar");
            Sync();
            items = Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().ToList();
            Assert.Equal(2, items.Count);
            Assert.Equal("Planning moved", items.Single(i => i.ReceivedByName == "event-a").Subject);
            Assert.Contains("ETag match, skipping re-sync", System.IO.File.ReadAllText(System.IO.Path.Combine(GlobalVariable.LogPath, "system.Log")));
            // The label may show the resource key instead of its text; Replace maps the key onto
            // the text, so either passes.
            Assert.Equal("Synchronization stopped...", main.fMain.ssSyncStatus.Text.Trim().Replace("FORM_SyncStatus_Inactive", "Synchronization stopped..."));
        }

        [Fact]
        public void TasksArriveInANamedTaskFolderKeyedByUid()
        {
            // The subfolder must exist before the sync, since the pairing names it.
            Helper.CreateLocalFolder("Chores", 2);
            string url = Server.Calendar("chores", "Chores", "VTODO");
            Server.Send("PUT", url + "t.ics", Todo("todo-1", "Water plants"), "text/calendar");
            Pair(url, 2, "Chores", 0);

            Sync();
            var task = Items(rdoDefaultFolders.olFolderTasks, "Chores").Cast<RDOMail>().Single();
            Assert.Equal("todo-1", task.ReceivedByName);
            // A type 2 pairing must give a task item, not an appointment.
            Assert.IsType<RDOTaskItem>(task);
            Assert.Equal(1, Database.dataCount("Item", "eEntryID = 'todo-1' AND folderType = 2"));
        }

        [Fact]
        public void ContactsArriveKeyedByTheirName()
        {
            string url = Server.AddressBook("people", "People");
            Server.Send("PUT", url + "c.vcf", Card("card-1", "Ada Lovelace"), "text/vcard");
            Pair(url, 3, "Default", 0);

            Sync();
            var contact = Items(rdoDefaultFolders.olFolderContacts).Cast<RDOMail>().Single();
            Assert.Equal("Ada Lovelace", contact.ReceivedByName);
            // For contacts the local key and the Item eEntryID are the full name, not the vCard
            // UID.
            Assert.Equal(1, Database.dataCount("Item", "eEntryID = 'Ada Lovelace' AND eURLName = 'c.vcf'"));
        }

        [Fact]
        public void ImportOnlyRemovesLocalItemsWhoseServerItemIsGone()
        {
            string url = Server.Calendar("readonly", "Read only", "VEVENT");
            Server.Send("PUT", url + "gone.ics", Event("gone-1", "Cancelled"), "text/calendar");
            Server.Send("PUT", url + "stays.ics", Event("stays-1", "Still on"), "text/calendar");
            // transferType 2: nothing is uploaded, yet a server deletion must still reach the
            // local folder.
            Pair(url, 1, "Default", 2);
            Sync();
            Assert.Equal(2, Items(rdoDefaultFolders.olFolderCalendar).Count);

            Server.Send("DELETE", url + "gone.ics");
            Sync();
            Assert.Equal("stays-1", Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().ReceivedByName);
            Assert.Equal(0, Database.dataCount("Item", "eEntryID = 'gone-1'"));
        }
    }
}
