/*
 * Pushes one Outlook task to a CalDAV server over WebDAV and records the outcome in the local
 * SQLite item table. The task is exported through Redemption as a VTODO file in a temporary
 * folder, read back and rewritten: its PRODID, CATEGORIES and time zone names are changed, then it
 * is uploaded with a conditional header that depends on whether the item is new. The server's ETag
 * and Location response come back into the database and onto the task. Each step appends a tagged
 * line to the shared static log.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Timers;
using System.Threading;
using Independentsoft.Webdav;
using Microsoft.Win32;
using Redemption;
using nordaren.Properties;

namespace nordaren
{
    partial class Sync
    {
        /// <summary>
        /// The PUT is conditional: isCreate sends If-None-Match and otherwise sends If-Match with
        /// localItemETag. index only names the temporary file. On success the item's row is updated
        /// or inserted under folderListID, and the COM object for localItem is released at the end.
        /// </summary>
        internal static void AddRemoteTaskItem(NetworkCredential credential, CredentialCache credentialCache, RDOTaskItem localItem, String localItemFilename, String remoteItemAddress, Int32 folderListID, String remoteFolder, String localFolder, Boolean isCreate, String localItemETag = null, Int32 index = 0)
        {
            // gut push task item
            checkLogSize();
            // The resource sends every request through this session, and a request times out after
            // 10000 ms (ten seconds).
            WebdavSession session = new WebdavSession(credentialCache);
            Resource resource = new Resource(session);
            resource.Timeout = 10000;
            resource.UserAgent = GlobalVariable.UserAgent;
            // This sets the process-wide current directory, so every relative file name below
            // (SaveAs, the reader, the writer, Upload, Delete) resolves inside the temporary task
            // folder.
            Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpLocalTask));
            log += "SIGEN:" + Environment.NewLine + Path.Combine(GlobalVariable.TmpPath, GlobalVariable.TmpLocalTask) + Environment.NewLine;
            try
            {
                // The file name is index plus the extension of localItemFilename, so index 3 with
                // "abc.ics" gives "3.ics". If saving fails, only the error is logged and execution
                // continues.
                localItem.SaveAs(index + Path.GetExtension(localItemFilename), rdoSaveAsType.olVToDo);
                log += "SISAVE:" + index + Path.GetExtension(localItemFilename) + Environment.NewLine;
            }
            catch (System.Exception error)
            {
                log = log + "SIERROR:" + index + Path.GetExtension(localItemFilename) + Environment.NewLine + error.Message + Environment.NewLine;
            }
            String vtodoContent = null;
            using (StreamReader reader = new StreamReader(index + Path.GetExtension(localItemFilename), true))
            {
                vtodoContent = reader.ReadToEnd();
            }
            if (vtodoContent == null)
            {
                log += "SINULL:" + Environment.NewLine + Environment.NewLine;
                return;
            }
            // wait for the saving success understand
            Thread.Sleep(100);
            // property handling
            String vtodoContentPROID = Helper.GetStringItemProperty(vtodoContent, "PRODID");
            String vtodoContentTZID = Helper.GetStringItemProperty(vtodoContent, "TZID:");
            // Despite its name, this variable holds the value after "DTSTART". The next one holds
            // the value after "DUE".
            String vtodoContentLastModified = Helper.GetStringItemProperty(vtodoContent, "DTSTART");
            String vtodoContentCreatedOn = Helper.GetStringItemProperty(vtodoContent, "DUE");
            // This collects every DTSTART value, not just the first one, for the block replacement
            // further down.
            List<String> vtodoContentProperties = Helper.GetStringItemProperties(vtodoContent, "DTSTART", true);
            // if the PRODID exists replace it
            if (vtodoContentPROID != null)
            {
                // The existing PRODID value is replaced by the product name and version from
                // GlobalVariable.
                vtodoContent = vtodoContent.Replace("PRODID:" + vtodoContentPROID, "PRODID:-//" + GlobalVariable.ProductName + "//NONSGML v" + GlobalVariable.ProductVersion);
            }
            // there is no PRODID, add i
            else
            {
                vtodoContent = vtodoContent.Replace("BEGIN:VCALENDAR", "BEGIN:VCALENDAR" + Environment.NewLine + "PRODID:-//" + GlobalVariable.ProductName + "//NONSGML v" + GlobalVariable.ProductVersion);
            }
            // check the CATEGORIES exits and whether some properties exist there or not
            List<String> vtodoContentCategories = Helper.GetStringItemSafeProperties(vtodoContent, "CATEGORIES");
            // When no CATEGORIES line is found, one holding the task's ReceivedByName is added
            // right after the DESCRIPTION line.
            if (Helper.GetStringItemProperty(vtodoContent, "CATEGORIES", true) == null)
            {
                // no category detected
                // insert the category from the item's ReceivedByName
                String vtodoContentDescription = Helper.GetStringItemProperty(vtodoContent, "DESCRIPTION", true);
                vtodoContent = vtodoContent.Replace("DESCRIPTION:" + vtodoContentDescription, "DESCRIPTION:" + vtodoContentDescription + Environment.NewLine + "CATEGORIES:" + localItem.ReceivedByName);
            }
            // more than one CATEGORIES detected
            if (vtodoContentCategories.Count > 1)
            {
                List<String> vtodoContentSubjectCategory = Helper.GetStringItemSafeProperties(vtodoContent, "DESCRIPTION");
                String subjectCategory = "";
                // The "/Subject" suffix is added only when exactly one DESCRIPTION entry is found.
                // Otherwise the extra categories are rewritten without it.
                if (vtodoContentSubjectCategory.Count == 1)
                {
                    // create a sperator (prefix) concatenate the realy category and this will be inserted after the reall categories
                    subjectCategory = "/" + localItem.Subject;
                }
                // Starting at 1 keeps the first CATEGORIES entry as it is. Each later entry, with
                // its "data:" prefix stripped, has its text replaced by the first entry's value
                // plus the optional subject suffix.
                for (int i = 1; i < vtodoContentCategories.Count; i++)
                {
                    String vtodoContentCategoryAdded = vtodoContentCategories[i].ToString().Replace("data:", String.Empty);
                    vtodoContent = vtodoContent.Replace("CATEGORIES" + vtodoContentCategoryAdded, "CATEGORIES" + vtodoContentCategories[0].ToString().Replace("data:", string.Empty) + subjectCategory);
                }
                log += "MCATEGORY:" + Environment.NewLine;
            }
            // only one category detected
            else
            {
                // With zero or one category entry, whatever follows "CATEGORIES" is replaced by
                // the task's ReceivedByName.
                String vtodoContentDescription = Helper.GetStringItemProperty(vtodoContent, "CATEGORIES", true);
                vtodoContent = vtodoContent.Replace("CATEGORIES" + vtodoContentDescription, "CATEGORIES" + localItem.ReceivedByName);
            }
            // edit start and due time zone
            if (vtodoContentTZID != null && vtodoContentTZID != "")
            {
                // Both the TZID: occurrences and the VALUE=DATE: occurrences of the raw zone id
                // get the name returned by TimeZoneData.TimeZoneName.
                vtodoContent = vtodoContent.Replace("TZID:" + vtodoContentTZID, "TZID:" + TimeZoneData.TimeZoneName(vtodoContentTZID));
                vtodoContent = vtodoContent.Replace("VALUE=DATE:" + vtodoContentTZID, "VALUE=DATE:" + TimeZoneData.TimeZoneName(vtodoContentTZID));
                log += "OTZID:" + Environment.NewLine;
            }
            // edit start and due time
            if (vtodoContentLastModified != null)
            {
                if (vtodoContentLastModified.Contains("TZID"))
                {
                    // Splitting ";TZID=Zone:T1" on "TZID=" gives [";", "Zone:T1"], and splitting
                    // the second part on ":" gives ["Zone", "T1"]. The line is then rebuilt as
                    // "DTSTART;TZID=" + TimeZoneName("Zone") + ":T1".
                    string[] arrayStart = Regex.Split(vtodoContentLastModified, "TZID=");
                    arrayStart = Regex.Split(arrayStart[1], ":");
                    String vtodoContentStartTZID = arrayStart[0];
                    vtodoContent = vtodoContent.Replace("DTSTART" + vtodoContentLastModified, "DTSTART" + ";TZID=" + TimeZoneData.TimeZoneName(vtodoContentStartTZID) + ":" + arrayStart[1]);
                    log += "DETSTART:" + Environment.NewLine;
                }
            }
            if (vtodoContentCreatedOn != null)
            {
                if (vtodoContentCreatedOn.Contains("TZID"))
                {
                    // The DUE value is handled the same way as DTSTART: the zone id sits between
                    // "TZID=" and the first colon.
                    string[] arrayDue = Regex.Split(vtodoContentCreatedOn, "TZID=");
                    arrayDue = Regex.Split(arrayDue[1], ":");
                    String vtodoContentDueTZID = arrayDue[0];
                    vtodoContent = vtodoContent.Replace("DUE" + vtodoContentCreatedOn, "DUE" + ";TZID=" + TimeZoneData.TimeZoneName(vtodoContentDueTZID) + ":" + arrayDue[1]);
                    log += "DUE:" + Environment.NewLine;
                }
            }
            // date replace because of the special characters damage
            if (vtodoContentProperties.Count > 0)
            {
                String vtodoContentDateReplacement = null;
                String vtodoContentDateOld = null;
                // Old and new DTSTART lines are each joined with Environment.NewLine. The single
                // Replace below matches only if those lines appear one after another, in this
                // order and with these line endings, in the content.
                foreach (String vtodoContentX in vtodoContentProperties)
                {
                    if (vtodoContentX.Contains("TZID"))
                    {
                        string[] arrayX = Regex.Split(vtodoContentX, "TZID=");
                        arrayX = Regex.Split(arrayX[1], ":");
                        String vtodoContentPropertyX = arrayX[0];
                        vtodoContentDateOld += "DTSTART" + vtodoContentX + Environment.NewLine;
                        vtodoContentDateReplacement += "DTSTART" + ";TZID=" + TimeZoneData.TimeZoneName(vtodoContentPropertyX) + ":" + arrayX[1] + Environment.NewLine;
                    }
                }
                if (vtodoContentDateReplacement != null && vtodoContentDateOld != null)
                {
                    vtodoContent = vtodoContent.Replace(vtodoContentDateOld, vtodoContentDateReplacement);
                    log += "OTDTSTART:" + Environment.NewLine;
                }
            }
            if (isCreate)
            {
                // "If-None-Match: *" asks the server to reject the PUT if a resource already
                // exists at the address, so a create cannot overwrite anything.
                String[] requestHeader = { "If-None-Match: *" };
                resource.RequestHeader = requestHeader;
                log += "HFORCE:" + Environment.NewLine;
            }
            else
            {
                // "If-Match" with the stored ETag makes the server accept the update only if its
                // copy has not changed since that ETag was recorded.
                String[] requestHeader = { "If-Match: " + localItemETag };
                resource.RequestHeader = requestHeader;
                log += "HFETAG:" + localItemETag + Environment.NewLine;
            }
            resource.ContentType = "text/calendar;charset=UTF-8";
            log = log + "OTODOMOD:" + Environment.NewLine +  vtodoContent + Environment.NewLine;
            // The modified text overwrites the exported file, because append is false. Upload then
            // sends this rewritten file, not the original export.
            using (StreamWriter vtodoWriter = new StreamWriter(index + Path.GetExtension(localItemFilename), false))
            {
                vtodoWriter.Write(vtodoContent);
                vtodoWriter.Flush();
                vtodoWriter.Close();
            }
            try
            {
                resource.Upload(remoteItemAddress, index + Path.GetExtension(localItemFilename));
                String makeAssertion = "PROPPATCHA:" + Environment.NewLine + "RESPONSECODE:" + resource.HttpWebResponse.StatusCode.ToString();
                for (int i = 0; i < resource.HttpWebResponse.Headers.Count; i++)
                {
                    makeAssertion = makeAssertion + Environment.NewLine + "RESPONSEHEADER:" + resource.HttpWebResponse.Headers.Keys[i].ToString() + ":" + resource.HttpWebResponse.Headers[i].ToString();
                }
                log = log + "PROPHEADER:" + Environment.NewLine + makeAssertion + Environment.NewLine;
                // Only 201 Created and 204 No Content count as success. Any other status returns
                // early, leaving the temporary file and the database row untouched.
                if ((resource.HttpWebResponse.StatusCode != HttpStatusCode.Created) && (resource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent))
                {
                    log = log + "PROFAILEDX:" + resource.HttpWebResponse.StatusCode.ToString() + Environment.NewLine;
                    return;
                }
                log = log + "PROPSUCCEED:" + Environment.NewLine;
            }
            catch (System.Exception error)
            {
                // If the upload throws, the row's eTag is reset to '0'. Single quotes are doubled
                // in every SQL literal here so that names containing apostrophes stay inside the
                // string.
                Database.updateData("Item", "eTag = '0'", "eEntryID = " + "'" + localItem.ReceivedByName.Replace("'", "''") + "'" + " AND folderID = " + folderListID);
                log = log + "PROPFAILEDA:" + Environment.NewLine + error.Message + Environment.NewLine;
                return;
            }
            // wait for the saving success understand
            Thread.Sleep(100);
            resource.ContentType = null;
            // The ETag response header is used when present. Otherwise getetag is read from the
            // "DAV:" namespace, and if that fails too, the literal "\"fail\"" is stored as the
            // ETag.
            String tmpEtag = resource.HttpWebResponse.GetResponseHeader("ETag");
            if (tmpEtag == null || tmpEtag == "")
            {
                log += "GETERX:" + Environment.NewLine;
                try
                {
                    PropertyName propertyName = new PropertyName("getetag", "DAV:");
                    Property property = resource.GetProperty(remoteItemAddress, propertyName);
                    log = log + "GETERG:" + Environment.NewLine;
                    tmpEtag = property.Value;
                    log += "GETERETAG:" + tmpEtag + Environment.NewLine;
                }
                catch (System.Exception error)
                {
                    tmpEtag = "\"fail\"";
                    log += "GETERFAILED:" + tmpEtag + Environment.NewLine + error.Message + Environment.NewLine;
                }
            }
            else
            {
                log += "GETES:" + tmpEtag + Environment.NewLine;
            }
            // Renew the file name after conversion by setting the href with tmpHref which read from the web server, so if there is any change will not complain about the corresponding href
            String tmpHref = resource.HttpWebResponse.GetResponseHeader("Location");
            if (tmpHref != null && tmpHref != "")
            {
                // Only the last path segment of Location is kept, then escaped. For example,
                // ".../cal/xyz.ics" becomes "xyz.ics".
                tmpHref = Uri.EscapeDataString(tmpHref.Substring(tmpHref.LastIndexOf("/") + 1, tmpHref.Length - tmpHref.LastIndexOf("/") - 1));
                if (localItemFilename != tmpHref)
                {
                    log = log + "LOCATIONPR:" + tmpHref + Environment.NewLine;
                    localItemFilename = tmpHref;
                    String tmpUid = System.IO.Path.GetFileNameWithoutExtension(tmpHref).Replace("'", "''");
                    String tmpDue = localItem.ReceivedByName.Replace("'", "''");
                    // The row is found by the old ReceivedByName, so this update must run before
                    // ReceivedByName is overwritten below. It sets both the new id (the file name
                    // without extension) and the new URL name.
                    Database.updateData("Item", "eEntryID = " + "'" + tmpUid + "'" + ", " + "eURLName = " + "'" + localItemFilename.Replace("'", "''") + "'", "eEntryID = " + "'" + tmpDue + "'" + " AND folderID = " + folderListID);
                    // update Outlook task item eudid
                    localItem.ReceivedByName = System.IO.Path.GetFileNameWithoutExtension(tmpHref);
                    // This saves the new id onto the Outlook task, so later lookups by
                    // ReceivedByName match the renamed database row.
                    localItem.Save();
                    log = log + "MEDIFY:" + Environment.NewLine;
                }
            }
            Thread.Sleep(100);
            // Because localItemFilename may have been replaced above, the name is rebuilt from the
            // new extension. It matches the uploaded file only while the extension is the same.
            if (File.Exists(index + Path.GetExtension(localItemFilename)))
            {
                File.Delete(index + Path.GetExtension(localItemFilename));
                log += "DELTMP:" + Environment.NewLine;
            }
            // set the file name only sql table insert
            DateTime localItemLastModificationUTC = localItem.LastModificationTime;
            // Milliseconds are removed before converting to UTC, so a local time ending in 30.456
            // seconds is stored with 30.000 seconds. Concatenating the value into the SQL writes
            // it as a string in the current culture's format.
            localItemLastModificationUTC = localItemLastModificationUTC.AddMilliseconds(-localItem.LastModificationTime.Millisecond).ToUniversalTime();
            // This is an upsert keyed on the task id and folderListID. A new row also stores the
            // URL name and folderType 2.
            if (Database.dataCount("Item", "eEntryID = " + "'" + localItem.ReceivedByName.Replace("'", "''") + "'" + " AND folderID = " + folderListID) > 0)
            {
                Database.updateData("Item", "eTag = " + "'" + tmpEtag.Replace("'", "''") + "'" + ", lastModified = '" + localItemLastModificationUTC + "' ", "eEntryID = " + "'" + localItem.ReceivedByName.Replace("'", "''") + "'" + " AND folderID = " + folderListID);
            }
            else
            {
                Database.insertData("Item", "eEntryID, eTag, lastModified, folderID, eURLName, folderType", "'" + localItem.ReceivedByName.Replace("'", "''") + "'" + ", " + "'" + tmpEtag.Replace("'", "''") + "'" + ", " + "'" + localItemLastModificationUTC + "'" + ", " + folderListID + ", " + "'" + localItemFilename.Replace("'", "''") + "'" + ", 2");
            }
            log = log + "SQLOG:" + Environment.NewLine;
            log = log + "TASKMATCHED:" + Environment.NewLine;
            try
            {
                // This releases the runtime wrapper for the COM task. Any error from the release
                // is ignored, and localItem should not be used after this call returns.
                Marshal.ReleaseComObject(localItem);
            }
            catch
            {
                // ignore
            }
        }
    }
}
