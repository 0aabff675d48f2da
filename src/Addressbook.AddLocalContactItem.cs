/*
 * Imports one downloaded vCard into a local contacts folder through Redemption and records it in
 * the item table. The card is read from the temp contact directory, and its EMAIL entry may be
 * rewritten with a type marker and saved back to the file. Any local item whose ReceivedByName
 * equals the card's FN value is deleted, and the file is imported into a newly added contact. The
 * FN value becomes both ReceivedByName and the eEntryID key. The row for that name and folder then
 * gets the ETag and a seconds-truncated UTC modification time, or a new row is inserted.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using System.Linq;

using System.Xml.XPath;

using Redemption;
using Independentsoft.Webdav;

namespace nordaren
{
    partial class Sync
    {
        /// <summary>
        /// The card file is named by index plus the extension of remoteItemFilename, so index 7
        /// with "a.vcf" reads "7.vcf". That name is relative and resolves against the current
        /// directory set below.
        /// </summary>
        private static void AddLocalContactItem(RDOFolder localFolder, RDOItems localItems, string remoteItemFilename, string remoteItemETag, int folderListID, string remoteFolder, int index)
        {
            checkLogSize();

            // This changes the process-wide current directory, which every relative path in this
            // method depends on.
            Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath , GlobalVariable.TmpRemoteContact));
            
            log = log + "[AddLocalContact]" + "  vCardPath " + Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpRemoteContact) +"  "+Environment.NewLine;
            


            string remoteAddressCardVcf = null;
            // Passing true lets a byte order mark choose the encoding.
            using (StreamReader sr = new StreamReader(index + Path.GetExtension(remoteItemFilename), true))
            {
                remoteAddressCardVcf = sr.ReadToEnd();
                sr.Dispose();
            }

            if (remoteAddressCardVcf == null)
            {
                log = log + "[AddLocalContact]" + "  ERROR reading Vcard file." + Environment.NewLine + Environment.NewLine;
                return;
            }
            
            System.Threading.Thread.Sleep(100);
            string NewContactName = Helper.GetStringItemProperty(remoteAddressCardVcf, "FN:", true, null, null);
            string email1 = Helper.GetStringItemProperty(remoteAddressCardVcf, "EMAIL", false, null, null);
            // The replacement only matches where the returned value directly follows the text
            // "EMAIL". The file is overwritten, not appended, so that Import below reads the
            // changed card.
            if (email1 != null && !email1.Contains("type1=[SMTP]"))
            {
                remoteAddressCardVcf = remoteAddressCardVcf.Replace("EMAIL" + email1, "EMAIL" + ";type1=[SMTP]" + email1);
                using (StreamWriter sw = new StreamWriter(index + Path.GetExtension(remoteItemFilename), false))
                {
                    sw.Write(remoteAddressCardVcf);
                    sw.Flush();
                    sw.Close();
                }
                log = log + "[AddLocalContact]" + "  email1 typing replaced." + Environment.NewLine;
            }

            // The new item goes into localFolder, while duplicate searches below run over
            // localItems.
            RDOContactItem newContact = (RDOContactItem)localFolder.Items.Add(rdoItemType.olContactItem);

            // Find is run again on the next line to get the item to delete, so at most one
            // matching contact is removed per call. A null name gives the filter "[ReceivedByName]
            // = ''".
            if (localItems.Find("[ReceivedByName] = '" + QuoteContactFilterValue(NewContactName) + "'") != null)
            {
                localItems.Find("[ReceivedByName] = '" + QuoteContactFilterValue(NewContactName) + "'").Delete();
                log = log + "[AddLocalContact]" + "  found duplicate contact with same name." + Environment.NewLine;
                System.Threading.Thread.Sleep(100);
            }

            //Create contact item from card
            try
            {
                newContact.Import(index + Path.GetExtension(remoteItemFilename), rdoSaveAsType.olVCard);
                log = log + "[AddLocalContact]" + "  contact.Import ok." + Environment.NewLine;
            }
            catch (Exception XE)
            {
                log = log + "[AddLocalContact]" + "  ERROR creating newContact file." + Environment.NewLine + XE.Message + Environment.NewLine;
                return;
            }

           
            // ReceivedByName holds the card's FN value. Every Find in this method and the database
            // key rely on it, so a later import of the same name replaces this contact.
            newContact.ReceivedByName = NewContactName;
            log = log + "[AddLocalContact]" + "  vCard : " + Environment.NewLine+remoteAddressCardVcf+Environment.NewLine;

            try
            {
            	newContact.Save();
            	log = log + "[AddLocalContact]" + "  newContact.Save ok." + Environment.NewLine;
            }
            catch (Exception Ex)
            {
                // Even when the save fails, the row with this ETag gets the name and folder id.
                string upeName = GlobalVariable.TableItem;
                // Single quotes are doubled so the ETag stays a valid SQL string literal.
                string upeWhere = " WHERE [eTag] = '" + remoteItemETag.Replace("'", "''") + "'";
                string upeWhat = "[eEntryID] = '" + NewContactName.Replace("'", "''") + "'" + ", [folderID] = " + folderListID;

                Database.updateData(upeName, upeWhat, upeWhere);

                log = log + "[AddLocalContact]" + "  ERROR on newContact.Save. " + Environment.NewLine + Ex.Message + Environment.NewLine;

                return;
            }

            newContact = null; // cleanup
            System.Threading.Thread.Sleep(300);

            // The card file is only removed after a successful save; the earlier returns leave it
            // in place.
            if (File.Exists(index + Path.GetExtension(remoteItemFilename)))
            {
                File.Delete(index + Path.GetExtension(remoteItemFilename));
                log = log + "[AddLocalContact]" + "  vCard source file deleted." + Environment.NewLine;
            }

            // The saved contact is looked up again by name to read its modification time, so a
            // match is expected here.
            DateTime localItemTimeUtc = localItems.Find("[ReceivedByName] = '" + QuoteContactFilterValue(NewContactName) + "'").LastModificationTime;
            // The millisecond part is subtracted, e.g. 10:15:30.457 becomes 10:15:30.000, before
            // converting local time to UTC.
            localItemTimeUtc = localItemTimeUtc.AddMilliseconds(-localItemTimeUtc.Millisecond);
            localItemTimeUtc = localItemTimeUtc.ToUniversalTime();
            
            
            log = log + "[AddLocalContact]" + "  Outlook LastModificationTime : " + localItemTimeUtc.ToString() + " UTC" + Environment.NewLine;
            


            // A row with this name in this folder is updated; otherwise a new row is inserted.
            if (Database.dataCount(GlobalVariable.TableItem, "[eEntryID] = '" + NewContactName.Replace("'", "''") + "'" + " AND [folderID] = " + folderListID) > 0)
            {
                string upeName = GlobalVariable.TableItem;
                // The row of this name and folder takes the new ETag and modification time.
                string upeWhere = " WHERE [eEntryID] = '" + NewContactName.Replace("'", "''") + "' AND [folderID] = " + folderListID;
                // The DateTime is embedded through its default culture-dependent string form.
                string upeWhat = "[eTag] = '" + remoteItemETag.Replace("'", "''") + "'" + ", [lastModified] = '" + localItemTimeUtc + "'";

                Database.updateData(upeName, upeWhat, upeWhere);
            }
            else
            {
                string icdName = GlobalVariable.TableItem;
                string icdData = "[eEntryID]" + ", " + "[eTag]" + ", " + "[lastModified]" + ", " + "[folderID]" + ", " + "[eURLName]" + ", " + "[folderType]";
                // The values follow the column order of icdData; folderListID and the folderType 3
                // are written unquoted as numbers.
                string icdValue = "'" + NewContactName.Replace("'", "''") + "'" + ", " + "'" + remoteItemETag.Replace("'", "''") + "'" + ", " + "'" + localItemTimeUtc + "'" + ", " + folderListID + ", " + "'" + remoteItemFilename.Replace("'", "''") + "'" + ", " + 3;

                Database.insertData(icdName, icdData, icdValue);
            }

            log = log + "[AddLocalContact]" + "  DB update ok." + Environment.NewLine;

            log = log + "[AddLocalContact]" + "  complete." + Environment.NewLine + Environment.NewLine;

            try
            {
                // Any exception from releasing the COM reference is ignored.
                int releasedCount = System.Runtime.InteropServices.Marshal.ReleaseComObject(newContact);
            }
            catch { }
        }

        /// <summary>
        /// Doubles single quotes for a filter string literal, e.g. O'Brien becomes O''Brien. A null
        /// value returns null.
        /// </summary>
        private static string QuoteContactFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
