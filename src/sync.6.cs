/*
 * Imports one downloaded remote VTODO file into a local Redemption task folder, then records the
 * remote UID, ETag and a trimmed modification time in the Item table. The file is read from the
 * temporary remote-task directory under the name index plus the remote file's extension, and
 * progress is appended to the shared log after checkLogSize runs. Order matters: the working
 * directory is set before any relative file access, the UID is written to ReceivedByName before
 * saving, and the saved task is then found again by that UID to read its modification time.
 */
using System;
using System.Web;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Redemption;
using Independentsoft;

namespace nordaren
{
    partial class Sync {
        private static void AddLocalTaskItem(RDOFolder localFolder, RDOItems localItems, string remoteItemFilename, string remoteItemETag, int folderListID, string remoteFolder, int index) {
            checkLogSize();
            
            // Later reads, the import and the delete all use a relative file name, so the working
            // directory must be set first; the change applies to the whole process.
            Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpRemoteTask));

            string content = null;
            // The temporary file name is the index plus the remote file's extension, e.g. index 3
            // and "abc.ics" give "3.ics".
            using (StreamReader sr = new StreamReader(index + Path.GetExtension(remoteItemFilename)))
            {
                content = sr.ReadToEnd();
            }

            if (content == null)
            {
                log = log + "Error: file load error" + Environment.NewLine + Environment.NewLine;
                return;
            }

            // Only content holding a VTODO end marker is imported; anything else is logged and the
            // method returns without touching the folder.
            if (!content.Contains(@"END:VTODO"))
            {
                log = log + "All day event do not support" + Environment.NewLine + Environment.NewLine;
                return;
            }

            System.Threading.Thread.Sleep(100);
            // The UID read from the raw text is the key that links the local task to the remote
            // item.
            string remoteItemUID = Helper.GetStringItemProperty(content, "UID:", true, null, null);
            RDOTaskItem newTask = (RDOTaskItem)localFolder.Items.Add(rdoItemType.olTaskItem);
            // A local item keyed by the remote UID is the earlier copy and is deleted. Single
            // quotes are doubled so the UID stays one filter string literal.
            if (localItems.Find("[ReceivedByName] = '" + remoteItemUID.Replace("'", "''") + "'") != null)
            {
                ((RDOMail)localItems.Find("[ReceivedByName] = '" + remoteItemUID.Replace("'", "''") + "'")).Delete();
                log = log + "Sync Error:Local task exists" + Environment.NewLine;
                System.Threading.Thread.Sleep(100);
            }

            try
            {
                newTask.Import(index + Path.GetExtension(remoteItemFilename), rdoSaveAsType.olVToDo);
                log = log + "Import Event Complete" + Environment.NewLine;
            }
            catch (Exception ex)
            {
                log = log
                    + "Sync Error: import error" + Environment.NewLine
                    + ex.Message + Environment.NewLine;
                return;
            }

            // Later Find calls here locate the task through this field, so it must be set before
            // Save.
            newTask.ReceivedByName = remoteItemUID;

            // The reminder is cleared only when the start date has already passed and event
            // reminders are disabled; otherwise the imported reminder is kept.
            if (newTask.StartDate.ToUniversalTime() < DateTime.UtcNow && !enableEventReminder)
            {
                newTask.ReminderSet = false;
                log = log + "Reminder Off" + Environment.NewLine;
            }
            else
            {
                log = log + "Reminder Default" + Environment.NewLine;
            }

            log = log
                + "Local UID is:" + Environment.NewLine
                + content + Environment.NewLine;

            try
            {
                newTask.Save();
                log = log + "Save Event Complete" + Environment.NewLine;
            }
            catch (Exception ex)
            {
                // When saving fails, the stored eTag for this UID and list is still updated.
                Database.updateData("Item", "[eTag] = '" + remoteItemETag.Replace("'", "''") + "'", "[eEntryID] = '" + remoteItemUID.Replace("'", "''") + "' and [folderID] = " + folderListID);
                log = log
                    + "Save error" + Environment.NewLine
                    + ex.Message + Environment.NewLine;
                return;
            }

            newTask = null;

            System.Threading.Thread.Sleep(300);
            if (File.Exists(index + Path.GetExtension(remoteItemFilename))) {
                File.Delete(index + Path.GetExtension(remoteItemFilename));
                log = log + "Deletion Tmep Event File" + Environment.NewLine;
            }
            // The saved task is looked up again by UID so its modification time is read as stored.
            var lastModified = localItems.Find("[ReceivedByName] = '" + remoteItemUID.Replace("'", "''") + "'").LastModificationTime;
            // Subtracting the milliseconds truncates to whole seconds before converting to UTC,
            // e.g. 10:15:30.750 becomes 10:15:30.
            lastModified = lastModified.AddMilliseconds(-lastModified.Millisecond).ToUniversalTime();
            log = log + "Last Updated is " + lastModified.ToString() + " to file" + Environment.NewLine;
            // Updates the existing row for this UID and list if there is one, otherwise inserts a
            // new row.
            if (Database.dataCount("Item", "[eEntryID] = '" + remoteItemUID.Replace("'", "''") + "' and [folderID] = " + folderListID) > 0)
            {
                // Besides refreshing eTag and lastModified, the update sets folderType to 2, the
                // same value the insert uses.
                Database.updateData("Item", "[eTag] = '" + remoteItemETag.Replace("'", "''") + "',[lastModified]='" + lastModified + "',[folderType] = 2", "[eEntryID] = '" + remoteItemUID.Replace("'", "''") + "' "
      + "and [folderID] = " + folderListID);
            }
            else
            {
                Database.insertData("Item", "[eEntryID],[eTag],[lastModified],[folderID],[eURLName],[folderType]", "'" + remoteItemUID.Replace("'", "''") + "','" + remoteItemETag.Replace("'", "''") + "','" + lastModified + "',"
        + folderListID + "," + "'" + remoteItemFilename.Replace("'", "''") + "',2");
            }
            log = log + "Update Database Successd" + Environment.NewLine;
            // A "$" line closes this item's block in the log.
            log = log + "$" + Environment.NewLine;

            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(newTask);
            }
            catch
            {
            }
        }
    }
}
