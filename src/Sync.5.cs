/*
 * Pushes one Outlook appointment to a CalDAV/WebDAV server and records the result in the local
 * Item table. The appointment is exported through Redemption to a temporary iCalendar file in the
 * calendar temp folder. The text is then rewritten: attendee lines, PRODID and TZID names. The
 * file is written back and uploaded with a conditional PUT header, If-None-Match for a create or
 * If-Match for an update. Afterwards the new ETag is read from the response or from a DAV:getetag
 * lookup, and a server-chosen name from a Location header is adopted. The database row keyed by
 * the item's ReceivedByName and folderID is then updated or inserted, and the temp file is
 * deleted.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Security.Cryptography;



using System.Net;

using System.Management;

using System.Data.SQLite;

using Microsoft.Win32;

using Independentsoft.Webdav;

using Redemption;

namespace nordaren
{
    partial class Sync
    {
        internal static void AddRemoteCalendarItem(NetworkCredential credential, CredentialCache credentialCache, Redemption.RDOAppointmentItem localItem, string localItemFilename, string remoteItemAddress, int folderListID, string remoteFolder, string localFolder, bool isCreate, string localItemETag = null, int index = 0)
        {
            checkLogSize();
            // One session and one Resource are used for the whole method, so the request header,
            // ContentType and last HttpWebResponse set or read below all belong to this Resource.
            WebdavSession webdavSession = new WebdavSession(credentialCache);
            Resource webdavResource = new Resource(webdavSession);
            webdavResource.Timeout = 10000;
            webdavResource.UserAgent = GlobalVariable.UserAgent;
            
            // This changes the process-wide current directory; every later relative file name such
            // as index plus extension resolves inside this temp folder.
            Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpLocalCalendar));
            
            log += nordaren.Properties.Resources.AddRemoteCalendarItem0 + Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpLocalCalendar) + nordaren.Properties.Resources.AddRemoteCalendarItem1 + Environment.NewLine;
            
            try
            {
                // The temp file name is the index plus the extension of localItemFilename, so
                // index 3 with "abc.ics" gives "3.ics". A failed export is only logged, and
                // execution continues to the read below, which throws if no such file exists.
                localItem.SaveAs(index + Path.GetExtension(localItemFilename), Redemption.rdoSaveAsType.olICal);
                log += nordaren.Properties.Resources.AddRemoteCalendarItem2 + index + Path.GetExtension(localItemFilename) + nordaren.Properties.Resources.AddRemoteCalendarItem3 + Environment.NewLine;
            }
            catch (Exception e)
            {
                log += nordaren.Properties.Resources.AddRemoteCalendarItem2 + index + Path.GetExtension(localItemFilename) + nordaren.Properties.Resources.AddRemoteCalendarItem4 + Environment.NewLine + e.Message + Environment.NewLine;
            }

            string strLocalCalendarICS = null;
            // The reader detects the encoding from a byte order mark if one is present, so an
            // exported UTF-16 or UTF-8 file is read correctly.
            using (StreamReader localCalendarICSReader = new StreamReader(index + Path.GetExtension(localItemFilename), true))
            {
                strLocalCalendarICS = localCalendarICSReader.ReadToEnd();                              
            }
            if (strLocalCalendarICS == null)
            {
                log += nordaren.Properties.Resources.AddRemoteCalendarItem5 + Environment.NewLine + Environment.NewLine;
                return;
            }
            System.Threading.Thread.Sleep(100);
            string strProductId = Helper.GetStringItemProperty(strLocalCalendarICS, "PRODID:", true);
            string STARTtzid = Helper.GetStringItemProperty(strLocalCalendarICS, "DTSTART;TZID=", false);
            string ENDtzid = Helper.GetStringItemProperty(strLocalCalendarICS, "DTEND;TZID=", false);
            string CREATEDtzid = Helper.GetStringItemProperty(strLocalCalendarICS, "CREATED;TZID=", false);
            List<string> strTimezoneDTStart = Helper.GetStringItemProperties(strLocalCalendarICS, "DTSTART;TZID=", true);

            List<string> strAttendee = Helper.GetStringItemSafeProperties(strLocalCalendarICS, "ATTENDEE;");
            // With more than one ATTENDEE entry, every entry after the first is overwritten with
            // the first entry's text.
            if (strAttendee.Count > 1)
            {
                List<string> strOrganizer = Helper.GetStringItemSafeProperties(strLocalCalendarICS, "ORGANIZER;");
                string strOptional = "";
                // The extra text, a resource string followed by the subject, is appended only when
                // exactly one ORGANIZER entry was found; otherwise strOptional stays empty.
                if (strOrganizer.Count == 1)
                {
                    strOptional = nordaren.Properties.Resources.AddRemoteCalendarItem6 + localItem.Subject;
                }
                for (int value = 1; value < strAttendee.Count; value++)
                {
                    // The stored value has escaped commas ("\,") turned back into plain commas
                    // before searching, so the Replace only matches ATTENDEE text that contains
                    // unescaped commas. The substituted first entry has its "\," sequences removed
                    // entirely.
                    string strOriginal = strAttendee[value].ToString().Replace(@"\,", ",");
                    strLocalCalendarICS = strLocalCalendarICS.Replace(@"ATTENDEE;" + strOriginal, @"ATTENDEE;" + strAttendee[0].ToString().Replace(@"\,", string.Empty) + strOptional);
                }
                log += nordaren.Properties.Resources.AddRemoteCalendarItem7 + Environment.NewLine;
            }
            else
            {
                // With one or no ATTENDEE entries, the value after "ATTENDEE;" is replaced by the
                // item's ReceivedByName.
                string strAttendeeCN = Helper.GetStringItemProperty(strLocalCalendarICS, "ATTENDEE;", true);
                strLocalCalendarICS = strLocalCalendarICS.Replace(@"ATTENDEE;" + strAttendeeCN, @"ATTENDEE;" + localItem.ReceivedByName);
            }
            // An existing PRODID value is swapped for product name/version. Without one, a PRODID
            // line is inserted right after BEGIN:VCALENDAR.
            if (strProductId != null)
            {
                strLocalCalendarICS = strLocalCalendarICS.Replace(@"PRODID:" + strProductId, @"PRODID:" + GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion);
            }
            else
            {
                strLocalCalendarICS = strLocalCalendarICS.Replace(@"BEGIN:VCALENDAR", @"BEGIN:VCALENDAR" + Environment.NewLine + @"PRODID:" + GlobalVariable.ProductName + "/" + GlobalVariable.ProductVersion);
            }
            
            
            
            if (STARTtzid != null && STARTtzid != "")
            {
                // Only the part before the first colon is mapped through
                // TimeZoneData.TimeZoneName, and the rest is kept verbatim. "W. Europe Daylight
                // Time:20101018T090000" becomes the mapped name followed by ":20101018T090000".
                strLocalCalendarICS = strLocalCalendarICS.Replace(@"DTSTART;TZID=" + STARTtzid, @"DTSTART;TZID=" + TimeZoneData.TimeZoneName(STARTtzid.Split(':')[0]) + STARTtzid.Substring(STARTtzid.Split(':')[0].Length));
                log += nordaren.Properties.Resources.AddRemoteCalendarItem8 + Environment.NewLine;                
            }
            if (ENDtzid != null)
            {
                //sample TZID=W. Europe Daylight Time:20101018T090000
                if (ENDtzid.Contains(":"))
                {
                    // Regex.Split on ":" keeps only the segment after the first colon and before
                    // any second colon as tzEND[1]. Values without a colon are left untouched.
                    string[] tzEND = Regex.Split(ENDtzid, @":"); //W. Europe Daylight Time>>20101018T090000
                    string tzENDTemp = tzEND[0];
                    strLocalCalendarICS = strLocalCalendarICS.Replace(@"DTEND;TZID=" + ENDtzid, @"DTEND;TZID=" + TimeZoneData.TimeZoneName(tzENDTemp) + @":" + tzEND[1]);
                    log += nordaren.Properties.Resources.AddRemoteCalendarItem9 + Environment.NewLine;                    
                }
            }
            if (CREATEDtzid != null)
            {
                //sample TZID=W. Europe Daylight Time:20101018T090000
                if (CREATEDtzid.Contains(":"))
                {
                    string[] tzCREATED = Regex.Split(CREATEDtzid, @":"); //W. Europe Daylight Time>>20101018T090000
                    string tzCREATEDTemp = tzCREATED[0];
                    strLocalCalendarICS = strLocalCalendarICS.Replace(@"CREATED;TZID=" + CREATEDtzid, @"CREATED;TZID=" + TimeZoneData.TimeZoneName(tzCREATEDTemp) + @":" + tzCREATED[1]);
                    log += nordaren.Properties.Resources.AddRemoteCalendarItem10 + Environment.NewLine;
                }
            }
            // Every DTSTART;TZID value is collected so that all occurrences, including ones beyond
            // the first, get mapped names.
            if (strTimezoneDTStart.Count > 0)
            {
                //sample TZID=W. Europe Daylight Time:20101018T090000
                string[] tzSTART;
                string strReplaceTZIDOld = null;
                string strReplaceTZIDNew = null;
                foreach (string key in strTimezoneDTStart)
                {

                    if (key.Contains(":"))
                    {
                        tzSTART = Regex.Split(key, @":");
                        string tzSTARTTemp = tzSTART[0];
                        // Old and new lines are concatenated as one block, each ending in
                        // Environment.NewLine. The single Replace below therefore only takes
                        // effect where these lines appear consecutively in that exact order and
                        // with that line ending.
                        strReplaceTZIDOld = strReplaceTZIDOld + @"DTSTART;TZID=" + key + Environment.NewLine;
                        strReplaceTZIDNew = strReplaceTZIDNew + @"DTSTART;TZID=" + TimeZoneData.TimeZoneName(tzSTARTTemp) + @":" + tzSTART[1] + Environment.NewLine;

                    }

                }
                // Both strings stay null when no collected value contains a colon, and then
                // nothing is replaced or logged.
                if (strReplaceTZIDOld != null && strReplaceTZIDNew != null)
                {
                    strLocalCalendarICS = strLocalCalendarICS.Replace(strReplaceTZIDOld, strReplaceTZIDNew);
                    log += nordaren.Properties.Resources.AddRemoteCalendarItem11 + Environment.NewLine;
                }
                
            }
            
            string[] requestHeader;
            string[] requestETag;
            string remoteItemNewETag;
            string responseHeaderMore = null;
            if (isCreate)
            {
                // "If-None-Match: *" makes a standards-following server refuse the PUT when a
                // resource already exists at that address, so a create cannot silently overwrite
                // an item.
                requestHeader = new string[1] { @"If-None-Match:*" };
                webdavResource.RequestHeader = requestHeader;
                log += nordaren.Properties.Resources.AddRemoteCalendarItem12 + Environment.NewLine;
            }
            else
            {
                // "If-Match" with the stored ETag makes the PUT conditional on the server copy
                // still having that ETag.
                requestETag = new string[1] { @"If-Match:" + localItemETag };
                webdavResource.RequestHeader = requestETag;
                log += nordaren.Properties.Resources.AddRemoteCalendarItem13 + localItemETag + nordaren.Properties.Resources.AddRemoteCalendarItem14 + Environment.NewLine;
            }
            webdavResource.ContentType = @"text/calendar";
            log += nordaren.Properties.Resources.AddRemoteCalendarItem15 + Environment.NewLine + strLocalCalendarICS + Environment.NewLine;
            // The temp file is overwritten (append false) with the rewritten text, and WriteLine
            // adds a trailing newline. The upload sends this file, not the original export.
            using (StreamWriter tempLocalICSWriter = new StreamWriter(index + Path.GetExtension(localItemFilename), false))
            {           
                
                tempLocalICSWriter.WriteLine(strLocalCalendarICS);
                tempLocalICSWriter.Flush();
                tempLocalICSWriter.Close();
            }

            try
            {
                webdavResource.Upload(remoteItemAddress, index + Path.GetExtension(localItemFilename));
                responseHeaderMore = nordaren.Properties.Resources.AddRemoteCalendarItem16 + Environment.NewLine;
                // The numeric status is cast to HttpStatusCode for its name and then followed by
                // every response header as "> key = value" lines.
                responseHeaderMore += nordaren.Properties.Resources.AddRemoteCalendarItem17 + ((HttpStatusCode)webdavResource.HttpWebResponse.StatusCode).ToString();
                for (int j = 0; j < webdavResource.HttpWebResponse.Headers.Count; j++)
                {
                    responseHeaderMore += Environment.NewLine + @"> " + webdavResource.HttpWebResponse.Headers.Keys[j].ToString() + " = " + webdavResource.HttpWebResponse.Headers[j].ToString();
                }
                log += nordaren.Properties.Resources.AddRemoteCalendarItem18 + Environment.NewLine + responseHeaderMore + Environment.NewLine;
                // Only 201 Created and 204 No Content count as success. Any other status, such as
                // 200 OK, is logged and the method returns before the ETag lookup, the database
                // update and the temp file deletion.
                if (webdavResource.HttpWebResponse.StatusCode != HttpStatusCode.Created)
                {
                    if (webdavResource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent)
                    {
                        log += nordaren.Properties.Resources.AddRemoteCalendarItem19 + ((HttpStatusCode)webdavResource.HttpWebResponse.StatusCode).ToString() + Environment.NewLine;
                        return;
                    
                    }
                }
                log += nordaren.Properties.Resources.AddRemoteCalendarItem20 + Environment.NewLine;
            }
            catch (Exception uploadError)
            {
                // When the upload throws, the Item row for this entry and folder gets eTag '0',
                // and the method returns without touching the temp file or releasing the COM
                // object.
                string tableFolderList_uploadError_condition_string = @"Item";
                string tableFolderList_uploadError_condition_value = @"eTag = '0'";
                string tableFolderList_uploadError_condition = @"eEntryID" + '\u003D' + "'" + localItem.ReceivedByName.Replace("'", "''") + @"' AND folderID = " + folderListID + "";
                Database.updateData(tableFolderList_uploadError_condition_string, tableFolderList_uploadError_condition_value, tableFolderList_uploadError_condition);
                log += nordaren.Properties.Resources.AddRemoteCalendarItem24 + Environment.NewLine + uploadError.Message + Environment.NewLine;
                return;
            }
            System.Threading.Thread.Sleep(100);
            // ContentType is cleared so the property request below is not sent as text/calendar.
            webdavResource.ContentType = null;

            string remoteItemNewETag_headerCheck = webdavResource.HttpWebResponse.GetResponseHeader("ETag");
            // When the PUT response carries no ETag, the DAV:getetag property is requested for the
            // same address instead.
            if (remoteItemNewETag_headerCheck == null || remoteItemNewETag_headerCheck == "")
            {
                try
                {
                    log += nordaren.Properties.Resources.AddRemoteCalendarItem25 + Environment.NewLine;
                    PropertyName remoteItemNewETag_propertyName = new PropertyName("getetag", "DAV:");                    
                    Property remoteItemNewETag_property = webdavResource.GetProperty(remoteItemAddress, remoteItemNewETag_propertyName);

                    log += nordaren.Properties.Resources.AddRemoteCalendarItem26 + Environment.NewLine;
                    remoteItemNewETag = remoteItemNewETag_property.Value;
                    log += nordaren.Properties.Resources.AddRemoteCalendarItem27 + remoteItemNewETag + nordaren.Properties.Resources.AddRemoteCalendarItem3 + Environment.NewLine;
                }
                catch (Exception noETagResponse)
                {
                    // The literal "noETag" is stored when the property lookup fails, so the
                    // database row always receives some ETag text.
                    remoteItemNewETag = @"noETag";
                    log += nordaren.Properties.Resources.AddRemoteCalendarItem27 + remoteItemNewETag + nordaren.Properties.Resources.AddRemoteCalendarItem4 + Environment.NewLine + noETagResponse.Message + Environment.NewLine;
                }
            }
            else
            {
                remoteItemNewETag = remoteItemNewETag_headerCheck;
                log += nordaren.Properties.Resources.AddRemoteCalendarItem28 + remoteItemNewETag + nordaren.Properties.Resources.AddRemoteCalendarItem3 + Environment.NewLine;
            }
            // A Location header, when the server sends one, gives the name under which the server
            // actually stored the resource.
            string remoteItemActualNameCheck = webdavResource.HttpWebResponse.GetResponseHeader("Location");            

            #region get remote item actual name (case sensitive)            
            if (remoteItemActualNameCheck != null)
            {
                if (remoteItemActualNameCheck != "")
                {
                    
                    // The last path segment is taken and percent-escaped. A Location of
                    // ".../calendar/ABC.ics" yields "ABC.ics", which is compared with
                    // localItemFilename exactly, case included.
                    remoteItemActualNameCheck = Uri.EscapeDataString(remoteItemActualNameCheck.Substring(remoteItemActualNameCheck.LastIndexOf(@"/") + 1, remoteItemActualNameCheck.Length - remoteItemActualNameCheck.LastIndexOf(@"/") - 1));
                    
                    if (localItemFilename != remoteItemActualNameCheck)
                    {
                        log += nordaren.Properties.Resources.AddRemoteCalendarItem29 + remoteItemActualNameCheck + Environment.NewLine;
                        //change value becasue in some webdav servers is case insensitive (often      
                        //trigger problems
                        //therefore ignore case and use actual name
                        localItemFilename = remoteItemActualNameCheck;
                        string tableFolderList_nameChange_condition_string = @"Item";
                        // The new eEntryID is the returned name without its extension ("ABC" for
                        // "ABC.ics"), and eURLName becomes the full returned name.
                        string tableFolderList_nameChange_condition_value = @"eEntryID = '" + System.IO.Path.GetFileNameWithoutExtension(remoteItemActualNameCheck).Replace("'", "''") + @"', eURLName " + '\u003D' + " '" + localItemFilename.Replace("'", "''") + "'";
                        string tableFolderList_nameChange_condition = @"eEntryID" + '\u003D' + "'" + localItem.ReceivedByName.Replace("'", "''") + @"' AND folderID = " + folderListID;
                        // The update's condition still uses the old ReceivedByName, so it must run
                        // before ReceivedByName is reassigned below; in the other order it would
                        // match no row.
                        Database.updateData(tableFolderList_nameChange_condition_string, tableFolderList_nameChange_condition_value, tableFolderList_nameChange_condition);
                        
                        // Saving writes the new name into the Outlook item, so later lookups keyed
                        // on ReceivedByName find the renamed row.
                        localItem.ReceivedByName = Path.GetFileNameWithoutExtension(remoteItemActualNameCheck);
                        localItem.Save();
                        log += nordaren.Properties.Resources.AddRemoteCalendarItem30 + remoteItemActualNameCheck + nordaren.Properties.Resources.AddRemoteCalendarItem3 + Environment.NewLine;
                    }
                }
            }
            #endregion

            System.Threading.Thread.Sleep(100);
            // The temp file name is rebuilt from the extension of localItemFilename, which may
            // have been replaced by the server's name above.
            if (File.Exists(index + Path.GetExtension(localItemFilename)))
            {
                File.Delete(index + Path.GetExtension(localItemFilename));
                log += nordaren.Properties.Resources.AddRemoteCalendarItem31 + Environment.NewLine;
            }
            DateTime remoteItemLastModifiedCheckOriginal = localItem.LastModificationTime;
            // Milliseconds are subtracted before converting to UTC, so a local 10:15:30.457 is
            // stored as the UTC equivalent of 10:15:30.000.
            remoteItemLastModifiedCheckOriginal = remoteItemLastModifiedCheckOriginal.AddMilliseconds(-localItem.LastModificationTime.Millisecond).ToUniversalTime();
            // The row is keyed by the current ReceivedByName and folderID: an existing row gets
            // the new ETag and time, otherwise a new row is inserted with folderType 1.
            if (Database.dataCount(@"Item", @"eEntryID" + '\u003D' + "'" + localItem.ReceivedByName.Replace("'", "''") + @"' AND folderID = " + folderListID + @"") > 0)
            {
                Database.updateData(@"Item", @"eTag = '" + remoteItemNewETag.Replace("'", "''") + @"', lastModified = '" + remoteItemLastModifiedCheckOriginal + @"'", @"eEntryID" + '\u003D' + "'" + localItem.ReceivedByName.Replace("'", "''") + @"' AND folderID = " + folderListID + @"");
            }
            else
            {
                Database.insertData(@"Item", @"eEntryID, eTag, lastModified, folderID, eURLName, folderType", @"'" + localItem.ReceivedByName.Replace("'", "''") + @"','" + remoteItemNewETag.Replace("'", "''") + @"','" + remoteItemLastModifiedCheckOriginal + @"'," + folderListID + @"," + '\u0027' + localItemFilename.Replace("'", "''") + '\u0027' + @",1");
            }
            
            log += nordaren.Properties.Resources.AddRemoteCalendarItem32 + Environment.NewLine;
            log += nordaren.Properties.Resources.AddRemoteCalendarItem33 + Environment.NewLine;

            //remember to release or will flock .ICS file
            try
            {
                // ReleaseComObject drops this runtime wrapper's reference to the Redemption item.
                // Any exception it raises is swallowed so the method still finishes normally.
                int cleanUp = Marshal.ReleaseComObject(localItem);
            }
            catch 
            {
                //do nothing
            }
        }
    }

}
