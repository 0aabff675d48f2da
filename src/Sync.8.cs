/*
 * Pushes one Redemption contact to a WebDAV address as a vCard and keeps the local Item table in
 * step with the server's answer. It also holds helpers for the temp folders and for item
 * identifiers. AddRemoteContactItem saves the contact into the local-contact temp folder and edits
 * the vCard text. It then uploads the card with an If-None-Match or If-Match precondition and
 * stores the returned ETag, the last-modified time and any server-chosen file name in the Item row
 * keyed by the contact's ReceivedByName and folder ID. setLocalProperties fills an empty
 * ReceivedByName from EntryID or GlobalAppointmentID, which gives items that key. createTmpFolder
 * builds the temp tree under TmpPath and emptyTmpFiles clears its files; both, like
 * AddRemoteContactItem, change the process-wide current directory and rely on relative folder
 * names.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.IO;
using Redemption;
using nordaren;
using System.Threading;
using Independentsoft.Webdav;
using System.Runtime.InteropServices;

namespace nordaren
{
    partial class Sync
    {
        /// <summary>
        /// Uploads localItem to remoteItemAddress and updates its Item row. isCreate picks the
        /// precondition header, and localItemETag is only used when isCreate is false. index names
        /// the temp file, so two calls with the same index and extension write the same file. The
        /// method returns without changing the database when the server answers anything but 201 or
        /// 204, and resets the row's eTag to '0' if the upload throws. Progress and errors go to
        /// the shared log text.
        /// </summary>
        internal static void AddRemoteContactItem(NetworkCredential credential, CredentialCache credentialCache, RDOContactItem localItem, string localItemFilename, string remoteItemAddress, int folderListID, String remoteFolder, String localFolder, Boolean isCreate, String localItemETag = null, int index = 0)
        {
            checkLogSize();

            WebdavSession session = new WebdavSession(credentialCache);
            Resource resource = new Resource(session);
            resource.Timeout = 10000;
            resource.UserAgent = GlobalVariable.UserAgent;
            // CurrentDirectory is process-wide, so the relative temp name built below resolves
            // inside the local-contact temp folder, which createTmpFolder makes. The name is index
            // plus the extension of localItemFilename, e.g. index 3 and "abc.vcf" give "3.vcf".
            Environment.CurrentDirectory = Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpLocalContact);

            // save the local contact as .vcf
            log += "AddRemoteContactItem: Current Directory: " + Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpLocalContact) + " " + Environment.NewLine;

            try
            {
                // A failed SaveAs is only logged. The read below then opens whatever file has that
                // name, and the StreamReader constructor throws out of this method if there is
                // none.
                localItem.SaveAs(index + Path.GetExtension(localItemFilename), rdoSaveAsType.olVCard);
                log += "vcard... save as " + index + Path.GetExtension(localItemFilename) + " " + Environment.NewLine;
            }
            catch (Exception e)
            {
                log += "vcard... save as " + index + Path.GetExtension(localItemFilename) + " ERROR" + Environment.NewLine + e.Message + Environment.NewLine;                
            }

            
            // read the local .vcf file
            string itemContent = null;
            // The second argument makes the reader detect the encoding from a byte order mark, if
            // the file has one.
            StreamReader sr = new StreamReader(index + Path.GetExtension(localItemFilename), true);
            try
            {
                itemContent = sr.ReadToEnd();
                sr.Dispose();
            }
            finally
            {
                // The finally closes the file even when ReadToEnd throws, so the overwrite and
                // delete further down can open it; a second Dispose after the one above does
                // nothing more.
                if (sr != null) ((IDisposable)sr).Dispose();
            }

            // check the vcf file returns must not be null
            if (itemContent == null)
            {
                log += "AddRemoteContactItem: vCard item nothing found" + Environment.NewLine + Environment.NewLine;

                return;
            }

            Thread.Sleep(100);

            // add productid
            string itemVersion = Helper.GetStringItemProperty(itemContent, "VERSION:", false, null, null);
            // itemPRODID is read before the new PRODID line is inserted, so it holds only what the
            // saved vCard already had.
            string itemPRODID = Helper.GetStringItemProperty(itemContent, "PRODID:", false, null, null);
            if (itemVersion != null)
            {
                // A new PRODID line made of ProductName and ProductVersion goes right after the
                // VERSION line, or after BEGIN:VCARD when no VERSION was found. Replace changes
                // every match of the text, not just the first.
                itemContent = itemContent.Replace("VERSION:" + itemVersion, "VERSION:" + itemVersion + Environment.NewLine + "PRODID:" + GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion);
            }
            else
            {
                itemContent = itemContent.Replace("BEGIN:VCARD", "BEGIN:VCARD" + Environment.NewLine + "PRODID:" + GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion);
            }

            // add REV data to the vcf
            if (itemPRODID != null)
            {
                string itemREV = "";
                // The original PRODID value is rewritten. If it lacks ProductName its line breaks
                // are removed, so "X\r\n Y" becomes "XY" on Windows. If it contains ProductName,
                // each break followed by a space becomes a new REV line, so "X\r\n Y" becomes
                // "X\r\nREV:Y".
                if (!itemPRODID.Contains(GlobalVariable.ProductName))
                {
                    itemREV = itemPRODID.Replace(Environment.NewLine, string.Empty);
                }
                else
                {
                    itemREV = itemPRODID.Replace(Environment.NewLine + " ", Environment.NewLine + "REV:");
                    
                }

                // Only text that is "PRODID:" followed by the whole original value is swapped for
                // the rewritten value.
                itemContent = itemContent.Replace("PRODID:" + itemPRODID, "PRODID:" + itemREV);
                

                log += "AddRemoteContactItem: " + "PRODID replaced" + Environment.NewLine;
            }

            // if the the peson didnt gave us a name use the company
            if (Helper.GetStringItemProperty(itemContent, "FN:", true, null, null) == null)
            {
                // Without an FN value the contact's ReceivedByName is appended to ORG after a
                // semicolon, e.g. ORG:Shop becomes ORG:Shop;id, which vCard reads as a second
                // organization component. If itemORG is null the search text is just "ORG:", so
                // every ORG: gets the suffix.
                string itemORG = Helper.GetStringItemProperty(itemContent, "ORG:", true, null, null);
                itemContent = itemContent.Replace("ORG:" + itemORG, "ORG:" + itemORG + ";" + localItem.ReceivedByName);
            }
            else
            {
                string itemFN = Helper.GetStringItemProperty(itemContent, "FN:", true, null, null);
                itemContent = itemContent.Replace("FN:" + itemFN, "FN:" + itemFN);
            }

            if (isCreate)
            {
                // With If-None-Match: * the server must refuse the PUT when anything already
                // exists at remoteItemAddress, so a create never replaces a remote card.
                resource.RequestHeader = new string[] { "If-None-Match: *" };
                log += "AddRemoteContactItem: PUSH new item" + Environment.NewLine;
            }
            else
            {
                // With If-Match the PUT succeeds only while the remote ETag still equals
                // localItemETag, so a card changed on the server since the last sync is not
                // overwritten.
                resource.RequestHeader = new string[] { "If-Match: " + localItemETag };
                log += "AddRemoteContactItem: PUSH old item with etag " + localItemETag + " " + Environment.NewLine;
            }

            resource.ContentType = "text/vcard; charset=utf-8";
            log += "vCard final step: " + Environment.NewLine + itemContent;

            // The edited text replaces the temp file's contents (false means no append). This
            // StreamWriter constructor writes UTF-8 without a byte order mark, which matches the
            // charset in ContentType.
            StreamWriter sw = new StreamWriter(index + Path.GetExtension(localItemFilename), false);
            try
            {
                sw.Write(itemContent);
                sw.Flush();
                sw.Close();
            }
            finally
            {
                if (sw != null) ((IDisposable)sw).Dispose();
            }

            try
            {
                // Upload sends the temp file's contents to remoteItemAddress with the headers and
                // content type set above. The response is read afterwards through
                // resource.HttpWebResponse.
                resource.Upload(remoteItemAddress, index + Path.GetExtension(localItemFilename));

                // The status and each response header are logged as "Key name = value" lines, by
                // index over the header collection.
                String headers = "Headers" + Environment.NewLine + "StatusCode " + resource.HttpWebResponse.StatusCode.ToString();

                for (int i = 0; i < resource.HttpWebResponse.Headers.Count; i++)
                {
                    headers += Environment.NewLine + "Key " + resource.HttpWebResponse.Headers.Keys[i].ToString() + " = " + resource.HttpWebResponse.Headers[i].ToString();
                }

                log += "PUSH InsertContactItem" + Environment.NewLine + headers + Environment.NewLine;

                // Only 201 Created and 204 No Content count as success. Any other status returns
                // here with the temp file kept, no database change and localItem not released.
                if ((resource.HttpWebResponse.StatusCode != HttpStatusCode.Created) && (resource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent))
                {
                    log += "PUSH InsertContactItem ERROR: " + resource.HttpWebResponse.StatusCode.ToString() + Environment.NewLine;
                    return;
                }
                //these item were processed correctly
                else
                {
                    log += "PUSH InsertContactItem COK" + Environment.NewLine;
                }
            }
            catch (Exception e)
            {
                // On an exception, the row for this uid and folder has its ETag reset
                // before returning, and the temp file stays. Single quotes are doubled throughout
                // because values are spliced into SQL text, e.g. a'b becomes a''b.
                string table = "Item";
                string pkeys = "eEntryID = '" + localItem.ReceivedByName.Replace("'", "''") + "' AND folderID = " + folderListID;

                Database.updateData(table, "eTag = '0'", pkeys);

                log += "PUSH InsertContactItem ERROR " + Environment.NewLine;
                log += e.Message + Environment.NewLine;
                return;
            }
            
            Thread.Sleep(100);

            resource.ContentType = null;

            // delete the local .vcf file
            if (File.Exists(index + Path.GetExtension(localItemFilename)))
            {
                // The temp file is deleted only on this success path. After a failed upload it
                // stays until emptyTmpFiles clears the folder.
                File.Delete(index + Path.GetExtension(localItemFilename));
                log += "AddRemoteContactItem: vCard file deleted" + Environment.NewLine;
            }
            // read the ETag header of the response
            string locationHeader = resource.HttpWebResponse.GetResponseHeader("ETag");

            // if the ETag header was not set or empty, read ETag from the remote file
            if (locationHeader == null || locationHeader == "")
            {
                // GetResponseHeader gives an empty string, not null, for an absent header, so the
                // empty test is the one that normally fires. The eTag is then fetched from the
                // address just written.
                log += "AddRemoteContactItem: no ETag header" + Environment.NewLine;

                try
                {
                    // DAV:getetag is the WebDAV live property holding the resource's entity tag,
                    // the same value an ETag header carries.
                    PropertyName myPropertyName = new PropertyName("getetag", "DAV:");
                    Property myProperty = resource.GetProperty(remoteItemAddress, myPropertyName);

                    log += "AddRemoteContactItem: proppatch get remote etag success" + Environment.NewLine;

                    locationHeader = myProperty.Value;

                    log += "AddRemoteContactItem: the new etag " + locationHeader + " " + Environment.NewLine;
                }
                catch (Exception e)
                {
                    // If that lookup fails too, the text "nofile" becomes the eTag stored below.
                    locationHeader = "nofile";
                    log += "AddRemoteContactItem: the new etag " + locationHeader + " ERROR" + Environment.NewLine + e.Message + Environment.NewLine;
                }
            }
            else
            {
                log += "AddRemoteContactItem: the response etag " + locationHeader + " " + Environment.NewLine;
            }


            string locationFilename = resource.HttpWebResponse.GetResponseHeader("Content-Location");
            // if the location filename is correct set the new filename
            if (locationFilename != null)
            {
                if (locationFilename != "")
                {
                    // Keeps the part after the last slash and percent-escapes it, e.g.
                    // "/dav/card/a b.vcf" gives "a%20b.vcf". With no slash, LastIndexOf is -1 and
                    // the whole value is kept.
                    locationFilename = Uri.EscapeDataString(locationFilename.Substring(locationFilename.LastIndexOf("/") + 1, locationFilename.Length - locationFilename.LastIndexOf("/") - 1));

                    if (localItemFilename != locationFilename)
                    {
                        log += "AddRemoteContactItem: put new filename " + locationFilename + Environment.NewLine;

                        // update local db and the file
                        localItemFilename = locationFilename;
                        string table = "Item";
                        // The new eEntryID is the file name without its extension, e.g. "a%20b",
                        // and eURLName is the full escaped name.
                        string column = "eEntryID = '" + Path.GetFileNameWithoutExtension(locationFilename).Replace("'", "''") + "', eURLName = '" + localItemFilename.Replace("'", "''") + "'";
                        // pkeys uses the old ReceivedByName, so it must be built before
                        // ReceivedByName changes below; built afterwards, it would match no row.
                        string pkeys = "eEntryID = '" + localItem.ReceivedByName.Replace("'", "''") + "' AND folderID = " + folderListID;

                        Database.updateData(table, column, pkeys);

                        // Saving the new ID onto the contact keeps ReceivedByName equal to the
                        // eEntryID just written. The eTag update below and later lookups match on
                        // that key.
                        localItem.ReceivedByName = Path.GetFileNameWithoutExtension(locationFilename);
                        localItem.Save();

                        log += "AddRemoteContactItem: " + localItemFilename + " " + Environment.NewLine;
                    }
                }
            }


            //update the itemdate2 & itemetag for the contact
            DateTime convertedDT = localItem.LastModificationTime;
            // The millisecond part is subtracted, e.g. 10:15:30.678 becomes 10:15:30.000, then the
            // value is converted to UTC; ticks finer than a millisecond stay. Concatenating it
            // into SQL text uses DateTime's default ToString, so the stored text follows the
            // current culture.
            convertedDT = convertedDT.AddMilliseconds(-convertedDT.Millisecond).ToUniversalTime();

            string tableS = "Item";
            string columnS = "eTag = '" + locationHeader.Replace("'", "''") + "', lastModified = '" + convertedDT + "', folderType = 3";
            string pkeysS = "eEntryID = '" + localItem.ReceivedByName.Replace("'", "''") + "' AND folderID = " + folderListID;

            // This is an upsert on one key. An existing row gets the new eTag, time and folderType
            // 3. Otherwise a row is inserted that also takes localItemFilename, which by now is
            // the Content-Location name if the server sent a different one.
            if (Database.dataCount(tableS, pkeysS) > 0)
            {
                Database.updateData(tableS, columnS, pkeysS);
            }
            else
            {
                string tableI = "Item";
                string columnI = "eEntryID, eTag, lastModified, folderID, eURLName, folderType";
                string valueI = "'" + localItem.ReceivedByName.Replace("'", "''") + "', '" + locationHeader.Replace("'", "''") + "', '" + convertedDT + "', " + folderListID + ", '" + localItemFilename.Replace("'", "''") + "', 3";

                Database.insertData(tableI, columnI, valueI);
            }

            log += "AddRemoteContactItem: success" + Environment.NewLine;

            log += " " + Environment.NewLine;

            try
            {
                // ReleaseComObject lowers the runtime wrapper's reference count; once it reaches
                // zero, the caller can no longer use localItem. Errors are ignored.
                int counter = Marshal.ReleaseComObject(localItem);
            }
            catch
            {
            }

        }


        /// <summary>
        /// This returns the stored item_path of the first row with this uid, across all folders.
        /// With no row or any database error, it falls back to the escaped uid plus extension, as the
        /// server lists it, e.g. "a b" and ".vcf" give "a%20b.vcf".
        /// </summary>
        private static string getItemFilename(string itemUid, string extension)
        {           
            try {
                // The count check means the reader is opened only when at least one row matches.
                // With several matching rows in different folders, only the first one read is
                // used.
                if (Database.dataCount("Item", "eEntryID = '" + itemUid.Replace("'", "''") + "'") > 0)
                {                         
                        IDataReader dr = Database.getData("Item", "eURLName AS item_path", "eEntryID = '" + itemUid.Replace("'", "''") + "'");
                        dr.Read();

                        if (dr["item_path"] != null)
                        {
                            return dr["item_path"].ToString();
                        }
                        else
                        {
                            return Uri.EscapeDataString(itemUid) + extension;
                        }          
                }
                else
                {
                    return Uri.EscapeDataString(itemUid) + extension;
                }
            }
            catch
            {
            }

            // This line is reached only after an exception, which the empty catch above swallows.
            return Uri.EscapeDataString(itemUid) + extension;

        }

        /// <summary>
        /// For each item in localFolder whose ReceivedByName is empty, writes an identifier into it
        /// and saves the item, so it can be keyed by eEntryID the way AddRemoteContactItem keys
        /// contacts. folderType 1 takes the appointment branch, 2 the task branch, and any other
        /// value the contact branch. Counts and messages go to the log, not to the caller.
        /// </summary>
        public static void setLocalProperties(RDOFolder localFolder, int folderType)
        {
            log += "setLocalProperties: begin data correction" + Environment.NewLine;

            string lDiagTxt = "";
            int lDiagInt = 0;

            try
            {
                // This call sits inside the try. If it throws, no item is repaired and the message
                // is logged under the RELEASE error text.
                Database.updateData("nordaren_folder_contact", "firstsync", "0");

                if (folderType == 1)
                {
                    foreach (RDOMail localObject in localFolder.Items)
                    {
                        // The as cast yields null for items that are not appointments, so they are
                        // skipped instead of throwing.
                        RDOAppointmentItem localItemC = localObject as RDOAppointmentItem;

                        //appointment data correction
                        if (localItemC != null)
                        {
                            if ((localItemC.ReceivedByName == null) || (localItemC.ReceivedByName == ""))
                            {
                                bool lUseGlobalId = true;

                                try
                                {
                                    lDiagInt++;

                                    string lVar = localItemC.EntryID;

                                    // A non-empty GlobalAppointmentID replaces EntryID and clears
                                    // the flag. Otherwise EntryID stays in lVar and the flag stays
                                    // true, which picks the EntryID wording in the messages.
                                    if ((localItemC.GlobalAppointmentID != null) && (localItemC.GlobalAppointmentID.ToString() != ""))
                                    {
                                        lVar = localItemC.GlobalAppointmentID;
                                        lUseGlobalId = false;
                                    }

                                    localItemC.ReceivedByName = lVar;
                                    localItemC.Save();
                                    lDiagTxt += lUseGlobalId ? "fixed by EntryID" : "fixed by GlobalId " + lVar + Environment.NewLine;
                                }
                                catch (Exception e)
                                {

                                    lDiagTxt += lUseGlobalId ? "fix error with EntryID" : "fix error with GlobalID " + e.Message + " - ReceivedByName as Subject with is maybe missing..." + Environment.NewLine;
                                }
                            }
                        }
                    }
                }
                //task
                else if (folderType == 2)
                {
                    // Unlike the appointment branch, foreach casts each item to RDOTaskItem
                    // directly. An item of another type throws, which ends the loop through the
                    // outer catch.
                    foreach (RDOTaskItem localItemC in localFolder.Items)
                    {
                        if (localItemC != null)
                        {
                            if ((localItemC.ReceivedByName == null) || (localItemC.ReceivedByName == ""))
                            {
                                try
                                {
                                    lDiagInt++;

                                    localItemC.ReceivedByName = localItemC.EntryID;
                                    localItemC.Save();
                                    lDiagTxt += "item was missing the sender name " + localItemC.EntryID + Environment.NewLine;
                                }
                                catch (Exception e)
                                {
                                    lDiagTxt += "item not saved " + e.Message + " - ReceivedByName as Subject with is maybe missing..." + Environment.NewLine;
                                }
                            }
                        }

                    }
                }
                //contact
                else
                {
                    // This loop casts each item to RDOContactItem directly, so any other item type
                    // throws and ends the loop through the outer catch.
                    foreach (RDOContactItem localItemC in localFolder.Items)
                    {
                        if (localItemC != null)
                        {
                            if ((localItemC.ReceivedByName == null) || (localItemC.ReceivedByName == ""))
                            {
                                try
                                {
                                    // lDiagInt counts every attempt, including saves that fail,
                                    // and only its total is logged.
                                    lDiagInt++;

                                    localItemC.ReceivedByName = localItemC.EntryID;
                                    localItemC.Save();
                                    lDiagTxt += "item was missing the sender name " + localItemC.EntryID;
                                }
                                catch (Exception e)
                                {
                                    lDiagTxt += "item not saved " + e.Message + " - ReceivedByName as Subject with is maybe missing..." + Environment.NewLine;
                                }
                            }
                        }
                    }
                }
                
                // Items is released only when the chosen loop finishes without an exception
                // escaping it.
                int counter = Marshal.ReleaseComObject(localFolder.Items);
            }
            catch (Exception e)
            {
                lDiagTxt += "RELEASE error" + e.Message + Environment.NewLine;
            }

            log += "setLocalProperties: " + lDiagInt.ToString() + " - ReceivedByName as Subject with is maybe missing..." + Environment.NewLine;
            log += lDiagTxt;

        }

        /// <summary>
        /// Deletes the files, but not subfolders, in the six temp folders under TmpPath. Each
        /// folder and each file has its own try, so a missing folder or a locked file skips only
        /// itself. An error outside those is swallowed as well.
        /// </summary>
        private static void emptyTmpFiles()
        {

            //Delete all files in the tmp dirs
            try
            {
                // DirectoryInfo turns each relative name into a full path when it is constructed,
                // so the current directory must be set before them.
                Environment.CurrentDirectory = GlobalVariable.TmpPath;
                DirectoryInfo tmpDir1 = new DirectoryInfo(GlobalVariable.TmpRemoteContact);
                DirectoryInfo tmpDir2 = new DirectoryInfo(GlobalVariable.TmpLocalContact);
                DirectoryInfo tmpDir3 = new DirectoryInfo(GlobalVariable.TmpRemoteCalendar);
                DirectoryInfo tmpDir4 = new DirectoryInfo(GlobalVariable.TmpLocalCalendar);
                DirectoryInfo tmpDir5 = new DirectoryInfo(GlobalVariable.TmpRemoteTask);
                DirectoryInfo tmpDir6 = new DirectoryInfo(GlobalVariable.TmpLocalTask);

                //delete remote contact
                try
                {
                    // GetFiles throws when the folder does not exist; the catch around it moves on
                    // to the next folder.
                    foreach (FileInfo oitem in tmpDir1.GetFiles())
                    {
                        try
                        {
                            oitem.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                //delete local contact
                try
                {
                    foreach (FileInfo oitem in tmpDir2.GetFiles())
                    {
                        try
                        {
                            oitem.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                //delete remote calendar
                try
                {
                    foreach (FileInfo oitem in tmpDir3.GetFiles())
                    {
                        try
                        {
                            oitem.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                //delete local calendar
                try
                {
                    foreach (FileInfo oitem in tmpDir4.GetFiles())
                    {
                        try
                        {
                            oitem.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                //delete remote task
                try
                {
                    foreach (FileInfo oitem in tmpDir5.GetFiles())
                    {
                        try
                        {
                            oitem.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                //delete local task
                try
                {
                    foreach (FileInfo oitem in tmpDir6.GetFiles())
                    {
                        try
                        {
                            oitem.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates TmpPath and, inside it, the six temp folders the sync reads and writes, leaving
        /// the current directory at TmpPath. Any exception silently stops the remaining creations.
        /// </summary>
        private static void createTmpFolder()
        {
            //Create the parent directory structure if it doesn't exist
            //not safety critical
            try
            {
                if (!(Directory.Exists(GlobalVariable.TmpPath)))
                {
                    // Path.Combine with one argument returns it unchanged, and CreateDirectory
                    // also makes any missing parent folders.
                    string mySlideFolderPath = Path.Combine(GlobalVariable.TmpPath);
                    DirectoryInfo di = Directory.CreateDirectory(mySlideFolderPath);
                }

                //go there
                Environment.CurrentDirectory = GlobalVariable.TmpPath;

                //create Remote and Local calendar dir if not exist
                if (!(Directory.Exists(GlobalVariable.TmpRemoteCalendar)))
                {
                    // These names are relative, so they are created under TmpPath, where the
                    // current directory was just set. CreateDirectory does nothing for a folder
                    // that already exists.
                    DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.TmpRemoteCalendar);
                }
                if (!(Directory.Exists(GlobalVariable.TmpLocalCalendar)))
                {
                    DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.TmpLocalCalendar);
                }

                //create Remote contact dir if not exist
                if (!(Directory.Exists(GlobalVariable.TmpRemoteContact)))
                {
                    DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.TmpRemoteContact);
                }

                //create Remote and Local task dir if not exist
                if (!(Directory.Exists(GlobalVariable.TmpLocalTask)))
                {
                    DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.TmpLocalTask);
                }
                if (!(Directory.Exists(GlobalVariable.TmpRemoteTask)))
                {
                    DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.TmpRemoteTask);
                }

                if (!(Directory.Exists(GlobalVariable.TmpLocalContact)))
                {
                    DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.TmpLocalContact);
                }
            }
            catch
            {
            }
        }

    }
}
