/*
 * Imports one downloaded remote calendar file into a local Redemption folder. It reads the
 * temporary file, skips content with no event, deletes any local item already carrying the same
 * UID, then imports the file as a new appointment and saves it. It then records the remote eTag,
 * file name and rounded UTC modification time in the Item table. The temporary file must already
 * exist in the remote calendar temp directory, named by index plus the remote file's extension.
 */
using System;
using System.IO;
using System.Threading;

using Independentsoft.Webdav;

using Redemption;

namespace nordaren
{
    partial class Sync
    {
        private static void AddLocalCalendarItem(RDOFolder localFolder, RDOItems localItems, String remoteItemFilename, String remoteItemETag, int folderListID, String remoteFolder, int index)
        {
            checkLogSize();

            // The relative temp file names below resolve against this directory, so it must be set
            // before the file is read, imported or deleted.
            Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpRemoteCalendar));

            String remoteItemContent = null;

            // For index 3 and remote name "abc.ics" the file read is "3.ics"; the reader uses a
            // byte order mark, if present, to pick the encoding.
            using (StreamReader sr = new StreamReader(index + Path.GetExtension(remoteItemFilename), true))
            {
                remoteItemContent = sr.ReadToEnd();
                sr.Dispose();
            }

            if (remoteItemContent == null)
            {
                log += "[Caution] Skip null event content." + Environment.NewLine + Environment.NewLine;
                return;
            }

            // Content without a VEVENT block, such as a file holding only other calendar
            // components, is logged and skipped without creating anything.
            if (!remoteItemContent.Contains("BEGIN:VEVENT"))
            {
                log += "[Caution] Skip non-event." + Environment.NewLine + Environment.NewLine;
                return;
            }

            Thread.Sleep(100);

            String uid = Helper.GetStringItemProperty(remoteItemContent, "UID:", true, null, null);

            RDOAppointmentItem createdItem = (RDOAppointmentItem)localFolder.Items.Add(rdoItemType.olAppointmentItem);

            // For previous remote deleted or changed event.
            if (localItems.Find("[ReceivedByName]=" + "'" + uid.Replace("'", "''") + "'") != null)
            {
                // Single quotes in the UID are doubled for the filter string, so O'Brien becomes
                // O''Brien.
                localItems.Find("[ReceivedByName]=" + "'" + uid.Replace("'", "''") + "'").Delete(Type.Missing);
                log += "[Remove] Delete previous event." + Environment.NewLine;

                Thread.Sleep(100);
            }

            // Import remote event to create local event.
            try
            {
                // On failure the method returns before the temporary file is deleted or the
                // database is touched.
                createdItem.Import(index + Path.GetExtension(remoteItemFilename), rdoSaveAsType.olICal);
                log += "[Create] Add remote event to local." + Environment.NewLine;
            }
            catch (Exception ex)
            {
                log += "[Caution] Can't import remote event to local folder." + Environment.NewLine + ex.Message + Environment.NewLine;
                return;
            }

            // The UID is kept in ReceivedByName so that later runs can find this item with the
            // same filter used above.
            createdItem.ReceivedByName = uid;

            // An event whose start is already past has its reminder cleared, unless
            // enableEventReminder is set.
            if (createdItem.StartUTC < DateTime.UtcNow && !enableEventReminder)
            {
                createdItem.ReminderSet = false;
                log += "[Reminder] Not Reminder - Old Events." + Environment.NewLine;
            }
            else
            {
                log += "[Caution] Does Not Change Reminder." + Environment.NewLine;
            }

            log += "[Context] " + Environment.NewLine + remoteItemContent + Environment.NewLine;

            try
            {
                createdItem.Save();
                log += "[Save] Save an event." + Environment.NewLine;
            }
            catch (Exception ex)
            {
                // On a save failure, the eTag stored for this UID and folder is still updated
                // before returning.
                Database.updateData("Item", "eTag='" + remoteItemETag.Replace("'", "''") + "'", "WHERE eEntryID='" + uid.Replace("'", "''") + "' AND folderID=" + folderListID);

                log += "[Caution] Save remote calendar item exception." + Environment.NewLine + ex.Message + Environment.NewLine;

                return;
            }

            createdItem = null;

            Thread.Sleep(300);

            // The temporary file is removed only after a successful save.
            if (File.Exists(index + Path.GetExtension(remoteItemFilename)))
            {
                File.Delete(index + Path.GetExtension(remoteItemFilename));
                log += "[Remove] Delete temporary calendar item." + Environment.NewLine;
            }

            // The old item with this UID was deleted earlier, so this lookup is expected to return
            // the item just saved.
            DateTime lastModificationDate = localItems.Find("[ReceivedByName]=" + "'" + uid.Replace("'", "''") + "'").LastModificationTime;
            // Milliseconds are dropped before converting to UTC, so a local time of 10:15:30.742
            // is stored as 10:15:30 in UTC.
            DateTime UTCTime = lastModificationDate.AddMilliseconds(-lastModificationDate.Millisecond).ToUniversalTime();
            
            log += "[UTC] " + UTCTime.ToString() + "." + Environment.NewLine;

            // An existing row for this UID and folder is updated; otherwise a new row is inserted
            // with folderType 1.
            if (Database.dataCount("Item", "WHERE eEntryID='" + uid.Replace("'", "''") + "' AND folderID=" + folderListID) > 0)
            {
                Database.updateData("Item", "[eTag]='" + remoteItemETag.Replace("'", "''") + "'" + ",[lastModified]=" + "'" + UTCTime + "'" + ",[eURLName]='" + remoteItemFilename.Replace("'", "''") + "'", "WHERE eEntryID='" + uid.Replace("'", "''") + "' AND folderID=" + folderListID);
            }
            else
            {
                Database.insertData("Item", "eEntryID,eTag,lastModified,folderID,eURLName,folderType", "'" + uid.Replace("'", "''") + "','" + remoteItemETag.Replace("'", "''") + "','" + UTCTime + "'," + folderListID + ",'" + remoteItemFilename.Replace("'", "''") + "',1");
            }

            log += "[Update] Update local calendar database." + Environment.NewLine;
            log += "[End] End adding a remote event to local." + Environment.NewLine + Environment.NewLine;

            try
            {
                int result = System.Runtime.InteropServices.Marshal.ReleaseComObject(createdItem);
            }
            catch { }
        }
    }
}
