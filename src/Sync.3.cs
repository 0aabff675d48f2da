/*
 * Pushes local Outlook calendar, task and contact items to paired WebDAV folders, with each
 * pairing read from the local "pair" table. For each active pairing that uploads, SyncToRemote
 * checks the remote folder and its response Date header. It then resolves the matching Outlook
 * folder through Redemption and lists the server's items. Next it removes server copies of items
 * deleted in Outlook, and finally walks every Outlook item to create, update or locally delete it.
 * The static remoteItemsList and the log string are shared across all pairings of one run, and
 * both are cleared only at the very end.
 */
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;
using System.IO;
using Redemption;
using System.Management;
using Independentsoft.Webdav;
using System.Collections.Generic;

namespace nordaren
{
     partial class Sync
    {
        
        /// <summary>
        /// Entry point of one upload run; it returns nothing and reports only through the log, the
        /// error log and the main form's status text. Errors are caught at three levels: per item,
        /// per pairing and for the whole run. A failure therefore skips only the smallest unit it
        /// occurs in, and the closing steps after the outer try always run.
        /// </summary>
        private static void SyncToRemote()
        {
            
            try
            {
                // The run proceeds if either a license or a trial check succeeds; otherwise only
                // the purchase message is written to the error log.
                if (License.CheckLicense() || License.CheckTrial())
                {
                    // The temporary folder is created before its files are emptied and before it
                    // becomes the current directory, because SetCurrentDirectory throws on a
                    // folder that does not exist.
                    createTmpFolder();
                    emptyTmpFiles();
                    log = log + Environment.NewLine + "Local sync started!" + Environment.NewLine + Environment.NewLine;
                    // Changes the process-wide current directory, so relative paths used later
                    // resolve against the temporary folder.
                    Directory.SetCurrentDirectory(GlobalVariable.TmpPath);
                    log = log + "TmpPath: " + GlobalVariable.TmpPath + Environment.NewLine;
                    log = log + "Profile: " + OUTLOOK_PROFILE() + Environment.NewLine;
                    log = log + "PC Domain: " + pcDomain() + Environment.NewLine;
                    log = log + "User Domain: " + System.Environment.UserDomainName + Environment.NewLine;
                    try
                    {
                        // Reading the current user of the Redemption session can throw. The inner
                        // try keeps that from aborting the run, so only a log line is lost.
                        if (GlobalVariable.LocalSession.LoggedOn == true)
                        { log = log + "User email: " + GlobalVariable.LocalSession.CurrentUser.Address + Environment.NewLine; }
                    }
                    catch(Exception ex)
                    { log = log + "Error reading current User in local session..." + Environment.NewLine+ex.Message + Environment.NewLine; }
                    

                    IDataReader ds;
                    // Reads every pairing with activeStatus=1. folderName is selected twice under
                    // the aliases fname and names, and both are used below: fname to find the
                    // Outlook folder and names as an argument to Upload_Put.
                    ds = Database.getData("pair","activeStatus AS sync, username AS suser, password AS spasswd, remotePath AS folder, folderType AS folderID, folderName AS fname, transferType AS type, id AS ID, folderName AS names","activeStatus=1");
                    // Running count used as the key into remoteItemsList. It is not reset between
                    // pairings, so keys from all pairings stay distinct, and the first server item
                    // gets key 1 because the count is incremented before use.
                    int fCount = 0;
                    while (ds.Read())
                    {
                        try
                        {
                            // Called once per pairing before its work begins, and again per item
                            // in the push loop.
                            checkLogSize();
                            // Rows whose sync flag is "0" are disabled, and Import Only (2) and Don't
                            // Transfer (3) pairings upload nothing: both are skipped without any
                            // network call.
                            if (ds["sync"].ToString() == "0" || ds["type"].ToString() == "2" || ds["type"].ToString() == "3") { continue; }
                            // Counter shown in the status bar. It is post-incremented, so with 5
                            // items the display runs 0/5, 1/5 … 4/5.
                            int j = 0;

                            // The stored password is decrypted with the global crypto key before
                            // the credential is built. A failure here is caught by the per-pairing
                            // catch and skips this pairing.
                            System.Net.NetworkCredential nc = new System.Net.NetworkCredential(ds["suser"].ToString(), Crypto.Decrypt(ds["spasswd"].ToString(),GlobalVariable.CryptoPaswd));
                            // Registers the same credential for both Basic and Digest on the
                            // pairing URL, so whichever scheme the server challenges with can be
                            // answered.
                            System.Net.CredentialCache cc = new System.Net.CredentialCache(); cc.Add(new Uri(ds["folder"].ToString()), "Basic", nc);
                            cc.Add(new Uri(ds["folder"].ToString()), "Digest", nc);
                            WebdavSession ws = new WebdavSession(cc);

                            Resource r = new Resource(ws);

                            // Timeout is in milliseconds: 10000 is logged as "10 seconds" by the
                            // division by 1000 below.
                            r.Timeout = 10000; r.UserAgent = GlobalVariable.UserAgent;
                            // The server listing asks only for the getetag property, which keeps
                            // the PROPFIND response small.
                            PropertyName[] names = { DavProperty.GetETag };
                            log = log + Environment.NewLine + "Calculating last change date..." + Environment.NewLine;
                            log = log + "Timeout: "+r.Timeout/1000 + " seconds" + Environment.NewLine;
                            try
                            {
                                // A folder that reports as missing and a check that throws are
                                // handled alike: both are logged and the pairing is skipped.
                                if (!r.Exists(ds["folder"].ToString()))
                                {
                                    log = log + "Folder: " + ds["folder"].ToString() + " doesn't exist!" + Environment.NewLine;
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                log = log + "Folder: " + ds["folder"].ToString() + " doesn't exist!" + Environment.NewLine
                                    + ex.Message + Environment.NewLine;
                                continue;
                            }
                            log = log + "Folder: " + ds["folder"].ToString() + Environment.NewLine;

                            try
                            {
                                // HttpWebResponse here is the response to the preceding Exists
                                // request. If VerifyDate rejects its Date header, the pairing is
                                // skipped. If reading the header throws, the empty catch lets the
                                // pairing continue as if the date were valid.
                                if (!Helper.VerifyDate(r.HttpWebResponse.Headers["Date"].ToString()))
                                {
                                    log = log + "Error: No Date in webdav responce" + Environment.NewLine;
                                    continue;
                                }
                            }
                            catch { }
                            log = log + "ITEMS--------------------------------------------------" + Environment.NewLine;

                            // The default store is unwrapped before folders are looked up, and
                            // every folder lookup below goes through the unwrapped store.
                            RDOStore rdoStore = GlobalVariable.LocalSession.Stores.DefaultStore;
                            RDOStore uns = GlobalVariable.LocalSession.Stores.UnwrapStore(rdoStore);
                            RDOFolder xDefFolder = null;


                            RDOFolder xRDOFolder = null;
                            RDOItems rdoItems = null;

                            // folderID selects the Outlook folder type: 1 is Calendar, 2 is Tasks,
                            // and any other number falls to Contacts. A non-numeric value throws,
                            // which skips the pairing through the outer per-pairing catch.
                            int fID = Convert.ToInt16(ds["folderID"].ToString());
                            string xCal = null;
                            if (fID == 1)
                            {
                                // xCal holds the file extension of the folder's items. It is
                                // passed only to getItemFilename.
                                xCal = Helper.SetFileExtension(true);
                                // The default Calendar folder is the parent under which named
                                // calendars are looked up.
                                xDefFolder = (RDOFolder)uns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar);
                                try
                                {
                                    // When the configured name equals the default calendar's name,
                                    // the default folder itself is re-fetched by its EntryID. Any
                                    // other name is looked up as a direct subfolder of the default
                                    // calendar, so deeper nesting is not searched.
                                    xRDOFolder = ds["fname"].ToString() == GlobalVariable.DefaultCalendar ? uns.GetFolderFromID(uns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderCalendar).EntryID) : xDefFolder.Folders[ds["fname"].ToString()];

                                    if (xRDOFolder == null)
                                    {
                                        // A null lookup is turned into an exception so that it
                                        // shares the catch below, which logs the problem and skips
                                        // the pairing.
                                        throw new Exception("Local Folder doesn't exist! -> " + ds["fname"].ToString());
                                    }
                                    log = log + "Local Folder exists -> " + ds["fname"].ToString() + Environment.NewLine;
                                }
                                catch (Exception ex)
                                {
                                    log = log + "Local Folder: 'Calendar : " + ds["fname"].ToString() + "' Error:" + Environment.NewLine + ex.Message + Environment.NewLine;
                                    continue;
                                }
                            }
                            else if (fID == 2)
                            {
                                xCal = Helper.SetFileExtension(true);
                                // Same resolution as for calendars, rooted at the default Tasks
                                // folder.
                                xDefFolder = (RDOFolder)uns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks);
                                try
                                {
                                    xRDOFolder = ds["fname"].ToString() == GlobalVariable.DefaultTask ? uns.GetFolderFromID(uns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderTasks).EntryID) : xDefFolder.Folders[ds["fname"].ToString()];

                                    if (xRDOFolder == null)
                                    {
                                        throw new Exception("Local Folder doesn't exist! -> " + ds["fname"].ToString());
                                    }
                                    log = log + "Local Folder exists -> " + ds["fname"].ToString() + Environment.NewLine;
                                }
                                catch (Exception ex)
                                {
                                    log = log + "Local Folder: 'Tasks : " + ds["fname"].ToString() + "' Error:" + Environment.NewLine + ex.Message + Environment.NewLine;
                                    continue;
                                }   
                            }
                            else
                            {
                                // Contacts pass false to SetFileExtension, whereas calendars and
                                // tasks pass true, so contacts get a different file extension from
                                // the other two types.
                                xCal = Helper.SetFileExtension(false);
                                xDefFolder = (RDOFolder)uns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                                try
                                {
                                    // Same resolution as for calendars, rooted at the default
                                    // Contacts folder, using the default contact folder's name for
                                    // the comparison.
                                    xRDOFolder = ds["fname"].ToString() == GlobalVariable.DefaultContact ? uns.GetFolderFromID(uns.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts).EntryID) : xDefFolder.Folders[ds["fname"].ToString()];

                                    if (xRDOFolder == null)
                                    {
                                        throw new Exception("Local Folder doesn't exist! -> " + ds["fname"].ToString());
                                    }
                                    log = log + "Local Folder exists -> " + ds["fname"].ToString() + Environment.NewLine;
                                }
                                catch (Exception ex)
                                {
                                    log = log + "Local Folder: 'Contacts : " + ds["fname"].ToString() + "' Error:" + Environment.NewLine + ex.Message + Environment.NewLine;
                                    continue;
                                }
                            }

                            log = log + Environment.NewLine + "Reading from Outlook Folder: " + Helper.FolderTypeIDToString(Convert.ToInt32(ds["folderID"].ToString())) + Environment.NewLine;
                            // Called only after the local folder has been resolved, and before its
                            // items are read.
                            setLocalProperties(xRDOFolder, fID);
                            log = log + "Folder Name: " + ds["fname"].ToString() + Environment.NewLine;
                            log = log + "Synchronize: " + Helper.TransferTypeIDToString(Convert.ToInt32(ds["type"].ToString())) + Environment.NewLine;
                            
                            // The same Items collection is used for the subject dump, the
                            // existence checks in the server-delete step and the push loop.
                            rdoItems = xRDOFolder.Items;
                            log = log + "Number of Items in the folder: '" + rdoItems.Count + "'" + Environment.NewLine;
                            foreach (object item in rdoItems)
                            {
                                // Subject is read through dynamic because the items are untyped
                                // COM objects. Every item's subject is written to the log.
                                log = log + "'" + ((dynamic)item).Subject + "'" + Environment.NewLine;

                            }

                            //1. Get server files
                            if (ds["type"].ToString() != "3")
                            {
                                // The server listing is made for every pairing that uploads, so
                                // the push loop below can tell items on the server from the rest.
                                string address = ds["folder"].ToString();
                                // Lists the remote folder once per pairing. Each returned address
                                // has its last path segment escaped and is stored in
                                // remoteItemsList, so later lookups can compare plain strings.
                                ResourceInfo[] af = r.List(address, names);
                                for (int k = 0; k < af.Length; k++)
                                {
                                    fCount++;
                                    address = af[k].Address;
                                    string escapedName = Uri.EscapeDataString(address.Substring(address.LastIndexOf('/') + 1, (address.Length - address.LastIndexOf('/') - 1)));
                                    address = address.Replace(address.Substring(address.LastIndexOf('/') + 1, (address.Length - address.LastIndexOf('/') - 1)), escapedName);
                                    // Entries accumulate across pairings in one run. Membership
                                    // tests below therefore search every listing gathered so far,
                                    // not only this pairing's.
                                    remoteItemsList[fCount] = address;
                                }

                                //delete items on server if not on local
                                IDataReader ds2;
                                // Reads the items recorded for this pairing. iCalType is selected
                                // as the literal 'VCALENDAR', so the type test below matches every
                                // row.
                                ds2 = Database.getData("Item", "eEntryID AS osoEntryID, folderID AS theID, id AS ID, 'VCALENDAR' AS iCalType, eURLName AS osoItemUrl", "folderID=" + ds["ID"].ToString());
                                while (ds2.Read())
                                {
                                    // ReceivedByName holds the stored entry key on Outlook items,
                                    // and single quotes are doubled for the filter string. A null
                                    // result means the item is gone from Outlook, so it becomes a
                                    // candidate for deletion on the server.
                                    if (rdoItems.Find("ReceivedByName='" + ds2["osoEntryID"].ToString().Replace("'", "''") + "'") == null)
                                    {
                                        if(ds2["iCalType"].ToString() == "VCALENDAR")
                                        {
                                            // The stored item URL is already escaped as the
                                            // listing is, so ContainsValue can match it.
                                            string deleteUrl = ds["folder"].ToString() + "/" + ds2["osoItemUrl"].ToString();
                                            // The delete is sent only when the URL appears in the
                                            // server listing. A row whose file is already gone
                                            // from the server is left as it is.
                                            if (remoteItemsList.ContainsValue(deleteUrl))
                                            {
                                                log = log + Environment.NewLine + "Deleting on SERVER for Outlook items -> " + Environment.NewLine;
                                                try
                                                {
                                                    bool result = r.Delete(deleteUrl);
                                                    // Builds a dump of the status code and every
                                                    // response header for the log, before the status is
                                                    // judged.
                                                    string wd = "Response Headers:" + Environment.NewLine + "Satus Code: " + r.HttpWebResponse.StatusCode.ToString();
                                                    for (int z = 0; z < r.HttpWebResponse.Headers.Count; z++) { wd = wd + Environment.NewLine + r.HttpWebResponse.Headers.Keys[z].ToString() + ": " + r.HttpWebResponse.Headers[z].ToString(); }
                                                    log = log + "Response: " + Environment.NewLine + wd + Environment.NewLine;
                                                    // Only 204 No Content or 200 OK counts as success. On
                                                    // any other status, or on an exception, the Item
                                                    // row stays and the deletion is attempted again on
                                                    // the next run.
                                                    if (r.HttpWebResponse.StatusCode != HttpStatusCode.NoContent && r.HttpWebResponse.StatusCode != HttpStatusCode.OK)
                                                    {
                                                        log = log + "Error. Status: " + r.HttpWebResponse.StatusCode.ToString() + Environment.NewLine;
                                                        // Skips the success message and moves to the next
                                                        // database row; the row itself is kept.
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        //push delete
                                                        Database.deleteData("Item", "eEntryID='" + ds2["osoEntryID"].ToString().Replace("'", "''") + "' and folderID=" + ds["ID"].ToString());
                                                    }
                                                    log = log + "Deleted succesfully!" + Environment.NewLine;
                                                }
                                                catch (Exception ex)
                                                {
                                                    // An exception during the delete is only logged. The
                                                    // database row is not removed, so the next run sees
                                                    // the same candidate again.
                                                    log = log + "Error: " + Environment.NewLine + ex.Message + Environment.NewLine;
                                                }
                                            }                         
                                            
                                        }
                                        
                                    }
                                }                                
                               
                            }
                                
                            //push
                            int itemIndex = 0;
                            // Push pass over the same Outlook items. Each item either creates a
                            // file on the server, updates it, is deleted locally, or is left
                            // alone.
                            foreach (object item in rdoItems)
                            {
                                // One-based position of the item in the folder, passed to
                                // Upload_Put.
                                itemIndex++;
                                
                                try
                                {
                                    checkLogSize();
                                    main.fMain.ssSyncCountStatus.Text = (j++).ToString() + "/" + rdoItems.Count.ToString();
                                    log = log + Environment.NewLine + "Trying to upload an item..." + Environment.NewLine;
                                    // ReceivedByName is used as the item's sync key. Items without
                                    // a value are logged by their EntryID and skipped, so they are
                                    // never uploaded.
                                    string entryId = ((dynamic)item).ReceivedByName;
                                    if (entryId == null || entryId == "")
                                    {
                                        log = log + "Item EntryID..:'" + (string)((dynamic)item).EntryID +"'" + Environment.NewLine;
                                        continue; }
                                    // The remote file name is derived from the sync key and the
                                    // folder's extension, and the item URL is the pairing folder
                                    // plus that name.
                                    string fileName = getItemFilename(entryId, xCal);
                                    string itemUrl = ds["folder"].ToString() + "/" + fileName;
                                    log = log + "Item Name.....:'" + fileName + "'" + Environment.NewLine;
                                    string subject = (string)((dynamic)item).Subject;
                                    log = log + "Item Subject..:'" + subject + "'" + Environment.NewLine;
                                    // An item absent from the server listing is handled in one of
                                    // two ways, depending on whether a database row for it exists.
                                    if (remoteItemsList.ContainsValue(itemUrl) == false)
                                    {
                                        // A row for this key and pairing means the item was synced
                                        // before and has since vanished from the server. It is
                                        // therefore removed from Outlook and from the database
                                        // instead of being uploaded again.
                                        if (Database.dataCount("Item",
                                            "eEntryID='" + entryId.Replace("'", "''")
                                            + "' and folderID=" + ds["ID"].ToString()) > 0)
                                        {
                                            log = log + "Deleting this item from Outlook..." + Environment.NewLine;
                                            try
                                            {
                                                // Delete is invoked by reflection because the item
                                                // is a late-bound COM object of unknown Outlook
                                                // type.
                                                item.GetType().InvokeMember("Delete", System.Reflection.BindingFlags.InvokeMethod, null, item, null);
                                                log = log + "Deleted..." + Environment.NewLine;
                                                Database.deleteData("Item",
                                                    "eEntryID='" + entryId.Replace("'", "''")
                                                    + "' and folderID=" + ds["ID"].ToString());
                                                log = log + "Deleted from local DB orderedList..." + Environment.NewLine;
                                            }
                                            catch (Exception ex)
                                            {
                                                // If the Outlook delete fails, the database row is
                                                // kept and the item is skipped. The same removal is
                                                // then attempted on the next run.
                                                log = log + "Failed deletig from Outlook, trying other types..." + Environment.NewLine
                                                    +Environment.NewLine + ex.Message + Environment.NewLine;
                                                continue;
                                            }
                                            continue;
                                        }
                                        else
                                        {
                                            // No row and not on the server: the item is new and is
                                            // uploaded with true and no ETag. The call is the same
                                            // in all three folder-type branches.
                                            log = log + "Reading data '" + entryId + "'" + Environment.NewLine + Environment.NewLine;
                                            if (fID == 1)
                                            { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), true, null, itemIndex); }
                                            else if (fID == 2)
                                            { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), true, null, itemIndex); }
                                            else
                                            { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), true, null, itemIndex); }
                                        }

                                    }
                                    else
                                    {
                                        //preverjanje datuma, ce je nov
                                        IDataReader dataReader;

                                        // eTag is read under the alias progress and passed to
                                        // Upload_Put as the expected ETag for the update.
                                        dataReader = Database.getData("Item", "lastModified AS local_last_save, eTag AS progress",
                                            "eEntryID='" + entryId.Replace("'", "''") + "' and folderID=" + ds["ID"].ToString());

                                        if (dataReader.Read())
                                        {
                                            // An upload happens only when Outlook's modification
                                            // time is strictly later than the stored lastModified.
                                            // Equal times count as unchanged.
                                            if (Helper.CDateTime((string)((dynamic)item).LastModificationTime.ToString()) > Helper.CDateTime(dataReader["local_last_save"].ToString()))
                                            {
                                                log = log + "Modified, uploading..." + Environment.NewLine;
                                                if (fID == 1)
                                                { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), false, dataReader["progress"].ToString(), itemIndex); }
                                                else if (fID == 2)
                                                { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), false, dataReader["progress"].ToString(), itemIndex); }
                                                else
                                                { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), false, dataReader["progress"].ToString(), itemIndex); }
                                            }
                                            else
                                            {
                                                // Strictly newer times take the upload branch above.
                                                // Equal or older times land here, and nothing is
                                                // sent.
                                                log = log + "Not modified on local DB, checking other items.." + Environment.NewLine;
                                            }
                                        }
                                        else
                                        {
                                            //ima entryID v local knjigi, ampak ne najdemo ga v orderedList
                                            
                                            try
                                            {
                                                // This branch covers an item that is on the server
                                                // but has no database row for this pairing. Its last
                                                // upload time is read from the server property
                                                // instead of the database.
                                                log = log + "Cheking if the item has changed..." + Environment.NewLine;
                                            
                                                string lstMod = "";
                                                // Reads the custom property named by
                                                // utils.varPropertyName in the "outlook-dav-keeper"
                                                // namespace from the item's URL.
                                                PropertyName pname = new PropertyName("outlook-dav-keeper", utils.varPropertyName);
                                                Property prop = r.GetProperty(itemUrl, pname);
                                                log = log + "Item has been changed..." + Environment.NewLine;
                                                lstMod = prop.Value;
                                            
                                                // The Outlook time and the server value are both
                                                // logged, then compared with the same CDateTime
                                                // conversion as the database case.
                                                string i = ((dynamic)item).LastModificationTime.ToString();
                                                log = log + lstMod + Environment.NewLine;
                                                log = log + i + Environment.NewLine;
                                                if (Helper.CDateTime(i) > Helper.CDateTime(lstMod))
                                                {
                                                    log = log + "Modified, uploading..." + Environment.NewLine;
                                                    log = log + "Item already on server" + Environment.NewLine;
                                                    // The item is on the server, so it is replaced (If-Match: *), not created.
                                                    if (fID == 1)
                                                    { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), false, "*", itemIndex); }
                                                    else if (fID == 2)
                                                    { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), false, "*", itemIndex); }
                                                    else
                                                    { Helper.Upload_Put(false, nc, cc, item, itemUrl, fileName, Convert.ToInt32(ds["ID"].ToString()), ds["folder"].ToString(), ds["names"].ToString(), false, "*", itemIndex); }
                                                }
                                                else
                                                {
                                                    log = log + "item is allready on server and not modified..." + Environment.NewLine;
                                                }
                                            }
                                            catch(Exception ex)
                                            {
                                                // Any failure while reading or comparing the
                                                // property is logged, and the item is skipped for
                                                // this run.
                                                log = log + ex.Message + Environment.NewLine;
                                                continue;                                            
                                            }

                                        }
                                        
                                    }
                                    
                                    
                                }
                                catch (Exception ex)
                                {
                                    // Catches errors from any single item, so one failing item
                                    // does not stop the rest of the folder.
                                    log = log + "Open Item Error ->  '" + Environment.NewLine + ex.Message + Environment.NewLine;
                                }
                            }

                            try
                            {
                                // Releases the COM references to the items collection before the
                                // next pairing. Errors during the release are ignored.
                                int hik = System.Runtime.InteropServices.Marshal.ReleaseComObject(xRDOFolder.Items);
                                int hik2 = System.Runtime.InteropServices.Marshal.ReleaseComObject(rdoItems);
                            }
                            catch { }
                        }
                        
                        catch (Exception ex)
                        {
                            // A pairing-level failure writes the whole log so far, plus the stack
                            // trace, to the error log, then continues with the next pairing.
                            string s11 = Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + ex.Source;
                            log = log + "ERROR: " + Environment.NewLine + s11;
                            Logging.errorLog(log + Environment.NewLine + GlobalVariable.ProductName + " Error Log ");
                        }

                    }
                    
                }
                else
                {
                    // The message shows the product web site taken from GlobalVariable.
                    Logging.errorLog("To remove trial limits,"
                        + Environment.NewLine + "please buy a license key at " + Environment.NewLine + GlobalVariable.ProductWebSite
                        );
                }
                
                
            }
            catch (Exception ex)
            {
                // Catches failures outside any single pairing, such as the initial queries. The
                // closing steps below still run afterward.
                string s11 = ex.Message + ex.StackTrace;
                Logging.errorLog("ERROR. " + Environment.NewLine + s11);
            }
            // The closing steps run after every run, whether it succeeded, failed or was
            // unlicensed: a garbage collection, the form notified that the sync stopped, the
            // shared server listing cleared and the status text reset.
            System.GC.Collect();
            main.fMain.StoppedSync();
            remoteItemsList.Clear();
            log = log + Environment.NewLine + "Sync finished" + Environment.NewLine;
            main.fMain.ssSyncCountStatus.Text = "";
            // The accumulated log is written once to the system log and then emptied, so the next
            // run starts with a fresh log.
            Logging.systemLog(log); log = "";
        }
    }
}
