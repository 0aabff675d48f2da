/*
 * Checks that items made, changed and deleted locally follow on the server. It also checks that
 * server deletions, the transfer directions, Windows time zone names and escaped resource names
 * are handled. Each test starts from the reset in the SyncDownloadTests constructor, pairs new
 * collections, and writes local items with Add by importing iCalendar or vCard text into a new
 * store item. It then runs Sync and reads the server back. Where the test cannot know the uploaded
 * resource name, Listing and Contents find the items through PROPFIND hrefs; elsewhere the name is
 * the UID plus the extension.
 */
using System;
using System.IO;
using System.Linq;
using Redemption;
using Xunit;

namespace nordaren.Tests
{
    public class SyncUploadTests
    {
        public SyncUploadTests()
        {
            // Creating the object runs its reset; the instance itself is not kept.
            new SyncDownloadTests();
        }

        /// <summary>A new item made in the Outlook stand-in's folder from iCalendar/vCard text.</summary>
        static RDOMail Add(rdoDefaultFolders folder, rdoItemType type, string text)
        {
            // Import reads from a file, so the text goes through one scratch file in the home
            // folder, overwritten on each call.
            string file = Path.Combine(Session.Home, "new-item.txt");
            File.WriteAllText(file, text);
            // The item type must suit the folder; Save is needed before a sync can see the item.
            var item = (RDOMail)GlobalVariable.LocalSession.GetDefaultFolder(folder).Items.Add(type);
            item.Import(file, null);
            item.Save();
            return item;
        }

        static string Listing(string url)
        {
            // A Depth 1 PROPFIND asking only for getetag is enough to get each child's href; a 404
            // gives an empty string, so the regex scans find nothing.
            return Server.Send("PROPFIND", url, "<?xml version=\"1.0\"?><D:propfind xmlns:D=\"DAV:\"><D:prop><D:getetag/></D:prop></D:propfind>", depth: "1") ?? "";
        }

        [Fact]
        public void ACalendarItemMadeInOutlookIsCreatedChangedAndDeletedOnTheServer()
        {
            string url = Server.Calendar("up", "Up", "VEVENT");
            int pair = SyncDownloadTests.Pair(url, 1, "Default", 0);
            // The item exists only locally; the server collection is empty before the first sync.
            RDOMail item = Add(rdoDefaultFolders.olFolderCalendar, rdoItemType.olAppointmentItem, SyncDownloadTests.Event("local-1", "Made in Outlook"));

            SyncDownloadTests.Sync();
            string key = SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().ReceivedByName;
            Assert.Equal("local-1", key);
            Assert.Contains("SUMMARY:Made in Outlook", Server.Send("GET", url + "local-1.ics") ?? "");
            // The Item row ties the UID to this pairing's id and holds the ETag from the upload.
            Assert.Equal(1, Database.dataCount("Item", "eEntryID = 'local-1' AND eTag <> '' AND folderID = " + pair));

            // The pause puts the change's modification time at least one second after the sync.
            System.Threading.Thread.Sleep(1100);
            RDOMail changed = SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single();
            string file = Path.Combine(Session.Home, "changed.ics");
            File.WriteAllText(file, SyncDownloadTests.Event("local-1", "Changed in Outlook"));
            // Importing text with the same UID into the existing item changes it in place; no
            // second item appears.
            changed.Import(file, null);
            changed.Save();
            SyncDownloadTests.Sync();
            Assert.Contains("SUMMARY:Changed in Outlook", Server.Send("GET", url + "local-1.ics") ?? "");

            // After a local deletion the server resource must be gone (GET gives null on 404),
            // along with every Item row of the pairing.
            SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().Delete();
            SyncDownloadTests.Sync();
            Assert.Null(Server.Send("GET", url + "local-1.ics"));
            Assert.Equal(0, Database.dataCount("Item", "folderID = " + pair));
        }

        [Fact]
        public void TasksAndContactsMadeInOutlookAppearOnTheServer()
        {
            string tasks = Server.Calendar("uptasks", "Up tasks", "VTODO");
            string book = Server.AddressBook("upbook", "Up book");
            SyncDownloadTests.Pair(tasks, 2, "Default", 0);
            SyncDownloadTests.Pair(book, 3, "Default", 0);
            Add(rdoDefaultFolders.olFolderTasks, rdoItemType.olTaskItem, SyncDownloadTests.Todo("task-up", "Call back"));
            Add(rdoDefaultFolders.olFolderContacts, rdoItemType.olContactItem, SyncDownloadTests.Card("card-up", "Grace Hopper"));

            SyncDownloadTests.Sync();
            // The task's resource name is not assumed, so each .ics href in the listing is fetched
            // and the bodies are joined before the summary is searched for.
            Assert.Contains("Call back", Listing(tasks).Length > 0 ? string.Concat(System.Text.RegularExpressions.Regex.Matches(Listing(tasks), "<href>([^<]+\\.ics)</href>").Cast<System.Text.RegularExpressions.Match>().Select(m => Server.Send("GET", Server.Root.TrimEnd('/') + m.Groups[1].Value))) : "");
            Assert.Contains("FN:Grace Hopper", string.Concat(System.Text.RegularExpressions.Regex.Matches(Listing(book), "<href>([^<]+\\.vcf)</href>").Cast<System.Text.RegularExpressions.Match>().Select(m => Server.Send("GET", Server.Root.TrimEnd('/') + m.Groups[1].Value))));
        }

        [Fact]
        public void ExportOnlyDoesNotDownloadAndImportOnlyDoesNotUpload()
        {
            string exportOnly = Server.Calendar("exportonly", "Export only", "VEVENT");
            Server.Send("PUT", exportOnly + "server.ics", SyncDownloadTests.Event("server-1", "On the server"), "text/calendar");
            // transferType 1 on the default calendar: server-1 must not come down, while local-2
            // must go up.
            SyncDownloadTests.Pair(exportOnly, 1, "Default", 1);
            Helper.CreateLocalFolder("Imported", 1);
            string importOnly = Server.Calendar("importonly", "Import only", "VEVENT");
            // transferType 2 on the Imported subfolder: local-3, made there, must not go up.
            SyncDownloadTests.Pair(importOnly, 1, "Imported", 2);
            Add(rdoDefaultFolders.olFolderCalendar, rdoItemType.olAppointmentItem, SyncDownloadTests.Event("local-2", "Local only"));
            // Made directly, since Add only works on default folders.
            var imported = (RDOMail)GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).Folders["Imported"].Items.Add(rdoItemType.olAppointmentItem);
            File.WriteAllText(Path.Combine(Session.Home, "i.ics"), SyncDownloadTests.Event("local-3", "Stays local"));
            imported.Import(Path.Combine(Session.Home, "i.ics"), null);
            imported.Save();

            SyncDownloadTests.Sync();
            Assert.DoesNotContain(SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>(), i => i.ReceivedByName == "server-1");
            Assert.NotNull(Server.Send("GET", exportOnly + "local-2.ics"));
            Assert.DoesNotContain("local-3", Listing(importOnly));
        }

        [Fact]
        public void WindowsTimeZoneNamesAreUploadedAsTheirTzids()
        {
            string url = Server.Calendar("zoned", "Zoned", "VEVENT");
            SyncDownloadTests.Pair(url, 1, "Default", 0);
            // The TZID holds a Windows time zone name; the uploaded text must carry the IANA name
            // instead, with the local times unchanged.
            Add(rdoDefaultFolders.olFolderCalendar, rdoItemType.olAppointmentItem, "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//tests//EN\r\nBEGIN:VEVENT\r\nUID:zoned-1\r\nDTSTAMP:20261201T100000Z\r\nDTSTART;TZID=W. Europe Standard Time:20261220T100000\r\nDTEND;TZID=W. Europe Standard Time:20261220T110000\r\nSUMMARY:Zoned\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n");

            SyncDownloadTests.Sync();
            string uploaded = Server.Send("GET", url + "zoned-1.ics") ?? "";
            Assert.Contains("DTSTART;TZID=Europe/Berlin:20261220T100000", uploaded);
            Assert.Contains("DTEND;TZID=Europe/Berlin:20261220T110000", uploaded);

            // The same for a task, where DUE is mapped as well.
            string tasks = Server.Calendar("zonedtasks", "Zoned tasks", "VTODO");
            SyncDownloadTests.Pair(tasks, 2, "Default", 0);
            Add(rdoDefaultFolders.olFolderTasks, rdoItemType.olTaskItem, "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//tests//EN\r\nBEGIN:VTODO\r\nUID:zoned-task\r\nDTSTAMP:20261201T100000Z\r\nDTSTART;TZID=W. Europe Standard Time:20261220T100000\r\nDUE;TZID=W. Europe Standard Time:20261221T100000\r\nSUMMARY:Zoned task\r\nEND:VTODO\r\nEND:VCALENDAR\r\n");
            SyncDownloadTests.Sync();
            uploaded = string.Concat(System.Text.RegularExpressions.Regex.Matches(Listing(tasks), "<href>([^<]+\\.ics)</href>").Cast<System.Text.RegularExpressions.Match>().Select(m => Server.Send("GET", Server.Root.TrimEnd('/') + m.Groups[1].Value)));
            Assert.Contains("DTSTART;TZID=Europe/Berlin:20261220T100000", uploaded);
            Assert.Contains("DUE;TZID=Europe/Berlin:20261221T100000", uploaded);
        }

        static string Contents(string url, string extension)
        {
            // Joins the bodies of all resources whose href ends in the extension; the backslash
            // escapes the extension's leading dot in the pattern. An empty collection gives an
            // empty string.
            return string.Concat(System.Text.RegularExpressions.Regex.Matches(Listing(url), "<href>([^<]+\\" + extension + ")</href>").Cast<System.Text.RegularExpressions.Match>().Select(m => Server.Send("GET", Server.Root.TrimEnd('/') + m.Groups[1].Value)));
        }

        [Fact]
        public void AContactAndATaskChangedAndDeletedInOutlookFollowOnTheServer()
        {
            string book = Server.AddressBook("changing", "Changing");
            string tasks = Server.Calendar("changingtasks", "Changing tasks", "VTODO");
            SyncDownloadTests.Pair(book, 3, "Default", 0);
            SyncDownloadTests.Pair(tasks, 2, "Default", 0);
            Add(rdoDefaultFolders.olFolderContacts, rdoItemType.olContactItem, SyncDownloadTests.Card("card-c", "Edsger Dijkstra"));
            Add(rdoDefaultFolders.olFolderTasks, rdoItemType.olTaskItem, SyncDownloadTests.Todo("task-c", "Write notes"));
            SyncDownloadTests.Sync();
            Assert.Contains("FN:Edsger Dijkstra", Contents(book, ".vcf"));
            Assert.Contains("SUMMARY:Write notes", Contents(tasks, ".ics"));

            // The pause puts the changes' modification times at least one second after the sync.
            System.Threading.Thread.Sleep(1100);
            string file = Path.Combine(Session.Home, "changed.txt");
            File.WriteAllText(file, SyncDownloadTests.Card("card-c", "Edsger W. Dijkstra"));
            RDOMail contact = SyncDownloadTests.Items(rdoDefaultFolders.olFolderContacts).Cast<RDOMail>().Single();
            contact.Import(file, null);
            contact.Save();
            // The scratch file is reused for the task once the contact has imported it.
            File.WriteAllText(file, SyncDownloadTests.Todo("task-c", "Write better notes"));
            RDOMail task = SyncDownloadTests.Items(rdoDefaultFolders.olFolderTasks).Cast<RDOMail>().Single();
            task.Import(file, null);
            task.Save();
            SyncDownloadTests.Sync();
            Assert.Contains("FN:Edsger W. Dijkstra", Contents(book, ".vcf"));
            Assert.Contains("SUMMARY:Write better notes", Contents(tasks, ".ics"));

            SyncDownloadTests.Items(rdoDefaultFolders.olFolderContacts).Cast<RDOMail>().Single().Delete();
            SyncDownloadTests.Items(rdoDefaultFolders.olFolderTasks).Cast<RDOMail>().Single().Delete();
            SyncDownloadTests.Sync();
            // An empty join means no resource of that kind is left in the collection.
            Assert.Equal("", Contents(book, ".vcf"));
            Assert.Equal("", Contents(tasks, ".ics"));
        }

        [Fact]
        public void AnItemDeletedOnTheServerIsDeletedInOutlook()
        {
            string url = Server.Calendar("shrinking", "Shrinking", "VEVENT");
            SyncDownloadTests.Pair(url, 1, "Default", 0);
            Add(rdoDefaultFolders.olFolderCalendar, rdoItemType.olAppointmentItem, SyncDownloadTests.Event("local-gone", "Soon gone"));
            SyncDownloadTests.Sync();
            Assert.NotNull(Server.Send("GET", url + "local-gone.ics"));

            // The resource is deleted on the server only, after the sync has given it an Item row;
            // the next sync must remove both the local item and the row.
            Server.Send("DELETE", url + "local-gone.ics");
            SyncDownloadTests.Sync();
            Assert.Equal(0, SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Count);
            Assert.Equal(0, Database.dataCount("Item", "eEntryID = 'local-gone'"));
        }

        [Fact]
        public void ItemsWhoseServerNamesNeedEscapingStayOnBothSides()
        {
            string url = Server.Calendar("escaped", "Escaped", "VEVENT");
            string tasks = Server.Calendar("escapedtasks", "Escaped tasks", "VTODO");
            SyncDownloadTests.Pair(url, 1, "Default", 0);
            SyncDownloadTests.Pair(tasks, 2, "Default", 0);
            // The @ in this UID makes the resource name need percent-encoding, checked below as
            // ev%40test.ics.
            Add(rdoDefaultFolders.olFolderCalendar, rdoItemType.olAppointmentItem, SyncDownloadTests.Event("ev@test", "At sign"));
            // A server resource whose name holds an encoded space.
            Server.Send("PUT", tasks + "wrap%20presents.ics", SyncDownloadTests.Todo("wrap-1", "Wrap presents"), "text/calendar");

            // Three syncs check that escaped names stay matched across runs: Single below fails if
            // an item was duplicated or lost.
            for (int i = 0; i < 3; i++)
            {
                SyncDownloadTests.Sync();
            }
            Assert.Equal("ev@test", SyncDownloadTests.Items(rdoDefaultFolders.olFolderCalendar).Cast<RDOMail>().Single().ReceivedByName);
            Assert.Equal("wrap-1", SyncDownloadTests.Items(rdoDefaultFolders.olFolderTasks).Cast<RDOMail>().Single().ReceivedByName);
            Assert.NotNull(Server.Send("GET", url + "ev%40test.ics"));
            Assert.NotNull(Server.Send("GET", tasks + "wrap%20presents.ics"));
        }
    }
}
