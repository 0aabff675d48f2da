/*
 * Static helpers for a sync program that moves calendar, task and contact items between a local
 * Redemption (RDO) message store and a CalDAV/CardDAV server. The text helpers split iCalendar or
 * vCard style content into lines and return the text after a property prefix, either from a file
 * or from a string. RemoteFolders discovers server collections with a chain of PROPFIND requests,
 * each using an href read from the previous reply. Its XML is passed through RemoveXMLNS first, so
 * the XPath queries can use unprefixed names. The local-folder methods call PrepareLocalSession
 * before touching GlobalVariable.LocalSession, and every method shares the folder type convention
 * 1 calendar, 2 tasks, 3 address book.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Redemption;
using Independentsoft.Webdav;
using System.Xml;
using System.IO;

namespace nordaren {
    /// <summary>
    /// Keeps no state of its own; anything shared, such as the local RDO session and the marker
    /// strings, is read from GlobalVariable.
    /// </summary>
    class Helper {
        /// <summary>
        /// A thin wrapper around the HTTP request
        /// </summary>        
        public static string GetRemoteItem(string username, string password, string endPointAddress, string property) {
            // Any exception from Http.Request is swallowed and turned into null, so a caller sees
            // a failed request and a null reply the same way.
            try {
                return Http.Request(username, password, endPointAddress, "GET");
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Get a property from a file
        /// </summary>
        public static string GetFileItemProperty(string filePath, string property, bool replaceNewline) {
            // The try also covers the file read, so a missing or locked file gives null rather
            // than an exception.
            try {
                string fileContent = System.IO.File.ReadAllText(filePath);

                if (replaceNewline) {
                    // Removing every space here also means that, on single-line text, the later
                    // fallback split at spaces has nothing left to split on.
                    fileContent = fileContent.Replace(GlobalVariable.NewStringNewline, string.Empty);
                    fileContent = fileContent.Replace(" ", string.Empty);
                }

                // The text is split at line ends, so each property is matched at the start of its
                // line. Only text of a single line is split at spaces instead.
                string[] bih = { "\r\n", "\n" };
                string[] colon = { " " };
                // "\r\n" comes before "\n" in the separator list, so a CRLF ending is consumed as
                // one separator and no stray "\r" is left at the end of a line.
                string[] lines = fileContent.Split(bih, System.StringSplitOptions.None);

                // Fewer than two pieces means the text had no line break at all. For example,
                // "BEGIN:VCARD FN:Ann" is then split into "BEGIN:VCARD" and "FN:Ann".
                if (lines.Length < 2) {
                    lines = fileContent.Split(colon, System.StringSplitOptions.None);
                }

                foreach (string line in lines) {
                    // A semicolon turns the property into a list of alternatives, such as
                    // "SUMMARY:;DESCRIPTION:", so no single alternative can itself contain a
                    // semicolon. The list is split again for every line.
                    if (property.Contains(";")) {
                        string[] split = { ";" };
                        string[] options = property.Split(split, System.StringSplitOptions.None);

                        foreach (string option in options) {
                            // An alternative matches only at the very start of the line. An empty
                            // alternative, as left by a trailing semicolon, matches every line
                            // because IndexOf of an empty string is 0.
                            if (line.IndexOf(option) == 0) {
                                // The first hit wins: the earliest matching line, and within that
                                // line the earliest alternative in the list.
                                string result = line.Substring(option.Length);
                                return result;
                            }
                        }
                    }
                    else if (line.Contains(property)) {
                        string result = line.Substring(property.Length);
                        return result;
                    }
                }
            }
            catch {
            }

            // Reached when no line matches, or when reading or splitting failed.
            return null;
        }

        /// <summary>
        /// Get a property from a file, even if it appears more than once
        /// </summary>
        public static List<string> GetFileItemProperties(string filePath, string property, bool replaceNewline) {
            try {
                // The list collects every match. Unlike the single-value version, this method does
                // not stop at the first match.
                List<string> resutls = new List<string>();
                string fileContent = System.IO.File.ReadAllText(filePath);

                if (replaceNewline) {
                    fileContent = fileContent.Replace(GlobalVariable.NewStringNewline, string.Empty);
                    fileContent = fileContent.Replace(" ", string.Empty);
                }

                string[] bih = { "\r\n", "\n" };
                string[] colon = { " " };
                string[] lines = fileContent.Split(bih, System.StringSplitOptions.None);

                if (lines.Length < 2) {
                    lines = fileContent.Split(colon, System.StringSplitOptions.None);
                }

                foreach (string line in lines) {
                    if (property.Contains(";")) {
                        string[] split = { ";" };
                        string[] options = property.Split(split, System.StringSplitOptions.None);

                        foreach (string option in options) {
                            if (line.IndexOf(option) == 0) {
                                // A line can add several entries when more than one alternative
                                // prefixes it. For example, alternatives "A" and "AB" on the line
                                // "ABC" add both "BC" and "C".
                                resutls.Add(line.Substring(option.Length));
                            }
                        }
                    }
                    else if (line.Contains(property)) {
                        resutls.Add(line.Substring(property.Length));
                    }
                }

                // An empty list means nothing matched; null comes back only when an exception was
                // caught.
                return resutls;
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Get a message property from a string even if it spans multiple lines
        /// </summary>
        public static string GetStringItemSafeProperty(string content, string property) {
            try {
                string result = null;
                // A line that begins with this overflow marker continues the property on the line
                // before it.
                string overflow = GlobalVariable.NewStringSpaceOverflow;

                string[] bih = { "\r\n", "\n" };
                string[] colon = { " " };
                string[] lines = content.Split(bih, System.StringSplitOptions.None);

                if (lines.Length < 2) {
                    lines = content.Split(colon, System.StringSplitOptions.None);
                }

                // Because i is incremented before the match test, it already holds the index of
                // the line after the match. A match at lines[2] leaves i at 3, so the continuation
                // scan starts at lines[3].
                int i = 0;

                foreach (string line in lines) {
                    i++;

                    // Here the match is always at the start of the line, and semicolons in the
                    // property are not treated as alternatives.
                    if (line.IndexOf(property) == 0) {
                        result = line.Substring(property.Length);

                        // Continuation lines are appended whole, overflow marker included, until
                        // the first line that does not begin with the marker or the text ends.
                        for (int j = i; j <= lines.Length - 1; j++) {
                            if (lines[j].IndexOf(overflow) != 0) {
                                break;
                            }
                            else {
                                result = result + lines[j].ToString();
                            }
                        }

                        // Only the first occurrence and its continuations are returned. A null
                        // content throws inside the try and yields null.
                        return result;
                    }
                }
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Get a message property from a string even if it spans multiple lines, even if it appears more than once
        /// </summary>
        public static List<string> GetStringItemSafeProperties(string content, string property) {
            try {
                List<string> results = new List<string>();
                // The result string is rebuilt for each match, so each list entry holds one
                // occurrence together with its own continuation lines.
                string result = null;
                string overflow = GlobalVariable.NewStringSpaceOverflow;

                string[] bih = { "\r\n", "\n" };
                string[] colon = { " " };
                string[] lines = content.Split(bih, System.StringSplitOptions.None);

                if (lines.Length < 2) {
                    lines = content.Split(colon, System.StringSplitOptions.None);
                }

                int i = 0;

                foreach (string line in lines) {
                    i++;

                    if (line.IndexOf(property) == 0) {
                        result = line.Substring(property.Length);

                        // The scan starts from the running index i, exactly as in the single-value
                        // version, and stops at the first line without the marker.
                        for (int j = i; j <= lines.Length - 1; j++) {
                            if (lines[j].IndexOf(overflow) != 0) {
                                break;
                            }
                            else {
                                result = result + lines[j].ToString();
                            }
                        }

                        results.Add(result);
                    }
                }

                // Empty when the property never starts a line. The continuation lines are also
                // visited by the outer loop and are only added again if they themselves begin with
                // the property.
                return results;
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Get a message property from a string, maybe without the new line marker and/or replace the new line marker with something else
        /// </summary>
        public static string GetStringItemProperty(string content, string property, bool replaceNewline = false, string newTabChar = null, string newSpaceChar = null) {
            try {
                // Both markers are replaced before splitting, so the chosen replacements decide
                // what counts as a line afterwards. A null replacement removes the marker instead.
                if (replaceNewline) {
                    if (newTabChar != null) {
                        // newTabChar replaces the newline marker and newSpaceChar replaces the
                        // overflow marker; each is used only when replaceNewline is true.
                        content = content.Replace(GlobalVariable.NewStringNewline, newTabChar);
                    }
                    else {
                        content = content.Replace(GlobalVariable.NewStringNewline, string.Empty);
                    }

                    if (newSpaceChar != null) {
                        content = content.Replace(GlobalVariable.NewStringSpaceOverflow, newSpaceChar);
                    }
                    else {
                        content = content.Replace(GlobalVariable.NewStringSpaceOverflow, string.Empty);
                    }
                }

                string[] bih = { "\r\n", "\n" };
                string[] colon = { " " };
                string[] lines = content.Split(bih, System.StringSplitOptions.None);

                if (lines.Length < 2) {
                    lines = content.Split(colon, System.StringSplitOptions.None);
                }

                // The property is the literal start of its line, parameters included, such as
                // "DTSTART;TZID=".
                foreach (string line in lines) {
                    if (line.IndexOf(property) == 0) {
                        string result = line.Substring(property.Length);
                        // Only the first line starting with the property is returned. When none
                        // does, the method falls through to null.
                        return result;
                    }
                }
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Get a message property from a string, maybe without the new line marker and/or replace the new line marker with something else, even if it appears more than once
        /// </summary>
        public static List<string> GetStringItemProperties(string content, string property, bool replaceNewline, string newTabChar = null, string newSpaceChar = null) {
            try {
                // This is the same flow as GetStringItemProperty, but every matching line is
                // collected.
                List<string> results = new List<string>();

                if (replaceNewline) {
                    if (newTabChar != null) {
                        content = content.Replace(GlobalVariable.NewStringNewline, newTabChar);
                    }
                    else {
                        content = content.Replace(GlobalVariable.NewStringNewline, string.Empty);
                    }

                    if (newSpaceChar != null) {
                        content = content.Replace(GlobalVariable.NewStringSpaceOverflow, newSpaceChar);
                    }
                    else {
                        content = content.Replace(GlobalVariable.NewStringSpaceOverflow, string.Empty);
                    }
                }

                string[] bih = { "\r\n", "\n" };
                string[] colon = { " " };
                string[] lines = content.Split(bih, System.StringSplitOptions.None);

                if (lines.Length < 2) {
                    lines = content.Split(colon, System.StringSplitOptions.None);
                }

                foreach (string line in lines) {
                    if (line.IndexOf(property) == 0) {
                        results.Add(line.Substring(property.Length));
                    }
                }

                // An empty list means no line started with the property; null comes back only when
                // an exception was caught.
                return results;
            }
            catch {
            }

            return null;
        }

        /// <summary>
        /// Check if a remote item exists
        /// </summary>
        public static bool RemoteItemExists(string username, string password, string endPointAddress) {
            // There is no try here, so an exception from Http.Request propagates to the caller.
            // true only means the request returned something other than null.
            string xmlFolders = Http.Request(username, password, endPointAddress, "GET");

            if (xmlFolders != null) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get a proper C# datetime structure from an iCalendar format datetime properly with the local timezone
        /// </summary>
        public static DateTime CDateTime(string date) {
            // Convert.ToDateTime parses with the current culture and throws on text it cannot
            // read. A null string gives DateTime.MinValue.
            DateTime time = Convert.ToDateTime(date);

            return time;
        }

        /// <summary>
        /// Turn a C# datetime object into an iCalendar compatible datetime string with the local timezone
        /// </summary>
        public static string CDateTimeTZ(DateTime date) {
            // Each field is zero-padded to a fixed width and then joined into yyyyMMddTHHmmss, so
            // a time of 9:07:02 becomes "090702" after the T. No "Z" is added and date.Kind is not
            // consulted, so the clock fields are written exactly as they are.
            string time = "{0}{1}{2}T{3}{4}{5}";
            string[] times = { date.Year.ToString("0000"),
                               date.Month.ToString("00"),
                               date.Day.ToString("00"),
                               date.Hour.ToString("00"),
                               date.Minute.ToString("00"),
                               date.Second.ToString("00") };

            return string.Format(time, times);
        }

        /// <summary>
        /// Parse the last modified date from a file
        /// </summary>
        public static DateTime GetFileItemLastModified(string filePath) {
            // DateTime.Now is the fallback for both a missing property and an unparsable value.
            DateTime LastModified = DateTime.Now;
            string property = "LAST-MODIFIED:";

            try {
                // If the property is absent this returns null. The following Replace then throws,
                // the exception is caught, and DateTime.Now is kept.
                string lastModified = GetFileItemProperty(filePath, property, false);
                // The text is turned from yyyyMMddTHHmmssZ into yyyyMMdd;HHmmss so it fits the
                // exact format below. Because the trailing Z is simply dropped, the result is not
                // converted from UTC.
                lastModified = lastModified.Replace("T", ";");
                lastModified = lastModified.Replace("Z", string.Empty);
                lastModified = lastModified.Replace("\n", string.Empty);
                LastModified = DateTime.ParseExact(lastModified, "yyyyMMdd;HHmmss", null);
            }
            catch {
            }

            return LastModified;
        }

        /// <summary>
        /// Parse the last modified date from a remote item
        /// </summary>
        public static DateTime GetStringItemLastModified(string content) {
            // This mirrors GetFileItemLastModified, but reads from a string already in memory;
            // DateTime.Now is again the fallback.
            DateTime LastModified = DateTime.Now;
            string property = "LAST-MODIFIED:";

            try {
                // replaceNewline is false, so the markers are left alone and only the first line
                // starting with "LAST-MODIFIED:" is used.
                string lastModified = GetStringItemProperty(content, property, false);
                lastModified = lastModified.Replace("T", ";");
                lastModified = lastModified.Replace("Z", string.Empty);
                lastModified = lastModified.Replace("\n", string.Empty);
                LastModified = DateTime.ParseExact(lastModified, "yyyyMMdd;HHmmss", null);
            }
            catch {
            }

            return LastModified;
        }

        /// <summary>
        /// Set the file extension based on the type of object
        /// </summary>
        public static string SetFileExtension(bool isCalendar) {
            // Calendar and task data is stored as .ics; anything else is treated as a contact and
            // stored as .vcf.
            if (isCalendar) {
                return ".ics";
            }
            else {
                return ".vcf";
            }
        }

        /// <summary>
        /// From a RD XML string, return a collection of names and URIs
        /// </summary>
        public static Dictionary<string, string> RemoteItemPropertyListFromXml(string xml, int folderType) {
            // Entries added before any exception are kept. A bad document, a missing node or a
            // duplicate key ends the loop and returns what was collected so far.
            Dictionary<string, string> results = new Dictionary<string, string>();

            try {
                XmlDocument xmlDoc = new XmlDocument();
                // The XPath paths below use names without prefixes, so they depend on RemoveXMLNS
                // having stripped the namespace declarations first.
                xml = RemoveXMLNS(xml);
                xmlDoc.LoadXml(xml);

                string propItem = "propstat/prop/address-data";

                // Only folderType 3 reads address-data; every other value reads calendar-data.
                if (folderType != 3) {
                    propItem = "propstat/prop/calendar-data";
                }

                XmlNodeList xmlNodeList = xmlDoc.SelectNodes("multistatus/response");

                for (int i = 0; i < xmlNodeList.Count; i++) {
                    // The key is the part of the href after its last "/", escaped with
                    // Uri.EscapeDataString, so "/cal/home/abc 1.ics" gives "abc%201.ics". The
                    // value is the inner text of the data property. An href ending in "/" gives an
                    // empty key, and a repeated key throws.
                    results.Add((Uri.EscapeDataString(xmlNodeList[i].SelectSingleNode("href").InnerText.Substring((xmlNodeList[i].SelectSingleNode("href").InnerText.LastIndexOf("/")) + 1, xmlNodeList[i].SelectSingleNode("href").InnerText.Length - (xmlNodeList[i].SelectSingleNode("href").InnerText.LastIndexOf("/")) - 1))), (xmlNodeList[i].SelectSingleNode(propItem).InnerText));
                }

            }
            catch {
            }

            return results;
        }

        /// <summary>
        /// Check if the URL points to a calendar or addressbook, to stop "too many redirects"
        /// </summary>
        public static bool CheckRemoteFolderConnectivity(string username, string password, string endPointAddress) {
            try {
                // The same credential is handed to the WebDAV session below.
                NetworkCredential myNetworkCredential = new NetworkCredential(username, password);
                CredentialCache myCredentialCache = new CredentialCache();

                myCredentialCache.Add(new Uri(endPointAddress), GlobalVariable.BasicAuthenticationMethod, myNetworkCredential);
                myCredentialCache.Add(new Uri(endPointAddress), GlobalVariable.DigestAuthenticationMethod, myNetworkCredential);

                // The session and resource come from the Independentsoft WebDAV library and make
                // one request to endPointAddress.
                WebdavSession mySession = new WebdavSession(myNetworkCredential);
                Resource myResource = new Resource(mySession);
                myResource.Timeout = 10000;
                myResource.UserAgent = GlobalVariable.UserAgent;
                bool exists = myResource.Exists(endPointAddress);

                // Only the 207 Multi-Status code of the response counts as success. Any other
                // status, or any exception such as a missing response, gives false.
                if (myResource.HttpWebResponse.StatusCode == (HttpStatusCode)207) {
                    return true;
                }

                return false;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Return an integer byte count from a percentage of an original int byte count
        /// </summary>
        public static int PercentageToInt(int value, int percent) {
            // The multiplication happens first and integer division truncates, so value 1000 at 15
            // gives 150 and value 7 at 50 gives 3. In an unchecked context, a product beyond
            // int.MaxValue wraps; value 30,000,000 at percent 100 is one such case.
            return (value * percent) / 100;
        }

        /// <summary>
        /// A basic inputbox for use with a dialog new account step
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value) {
            // Builds and shows a modal dialog. value works both ways: it seeds the text box and is
            // overwritten with the box's text after the dialog closes, whichever button was
            // pressed.
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = (textBox.Anchor | AnchorStyles.Right);
            buttonOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            // The client size is set once before the controls are added and again after, so the
            // width can use the auto-sized label's right edge. It becomes the larger of 300 and
            // that edge plus 10.
            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter presses OK and Escape presses Cancel, and each button's DialogResult becomes
            // the return value.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Remove XML namespaces from a string (used by RemoteItemPropertyListFromXml)
        /// </summary>
        private static string RemoveXMLNS(string xml) {
            // Parsing throws on malformed or null text. Only some callers catch this.
            // PreserveWhitespace keeps the whitespace inside text nodes, which InnerText later
            // returns.
            XDocument doc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
            // Namespace declaration attributes are removed from the tree first. The regex below
            // then deletes any xmlns="..." or xmlns:p="..." text still present after
            // serialization.
            doc.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            xml = doc.ToString();
            xml = Regex.Replace(xml, @"xmlns[^""]*""[^""]*""", "", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return xml;
        }

        /// <summary>
        /// Get a list of folders from a remote URL
        /// </summary>
        public static List<DavFolder> RemoteFolders(string username, string password, string endPointAddress, int folderType) {
            // Discovery runs in four PROPFIND steps: the endpoint itself, then the user principal,
            // then the home set, and finally the collection listing whose responses become
            // DavFolder records. Only the last step is protected per response; an exception in the
            // first three propagates to the caller.
            List<DavFolder> results = new List<DavFolder>();

            string xmlPosition1 = GlobalVariable.xmlProperties;
            string xmlPosition2 =  GlobalVariable.xmlGetContentBasic;
            string xmlPosition3 = GlobalVariable.xmlGetAnything;
            string xmlPosition4 = GlobalVariable.xmlGetScheduleInbox;
            string xmlRet1 = "resourcetype/calendar";
            string xmlRet2 = "calendar-home-set";
            string xmlRet3 = "current-user-principal";

            // Type 3 swaps the request bodies and the property names for their address-book forms.
            // Every other value keeps the calendar ones.
            if (folderType == 3) {
                xmlPosition3 = GlobalVariable.xmlAddressbookPrincipal;
                xmlPosition4 = GlobalVariable.xmlGetAddressbookInbox;
                xmlRet1 = GlobalVariable.xmlAddressbookResult;
                xmlRet2 = "addressbook-home-set";
            }

            // A "/" is appended to the endpoint for this first request only. The reply is expected
            // to name the current-user-principal.
            string xmlFolders = Http.Request(username, password, endPointAddress + "/", GlobalVariable.ActionPROPFIND, GlobalVariable.TypeText, xmlPosition1, GlobalVariable.ZeroString, false);

            XmlDocument xmlDoc = new XmlDocument();
            xmlFolders = RemoveXMLNS(xmlFolders);
            xmlDoc.LoadXml(xmlFolders);

            string xmlPropFind = null;

            // The principal is found anywhere in the answer. Without one, the endpoint's own path
            // and query are used as the principal.
            if (xmlDoc.SelectSingleNode("//" + xmlRet3) != null) {
                xmlPropFind = xmlDoc.SelectSingleNode("//" + xmlRet3).InnerText;
            }
            else {
                var uri = new System.Uri(endPointAddress);
                xmlPropFind = uri.PathAndQuery;
            }

            var urlBase = new System.Uri(endPointAddress);
            // From here on, endPointAddress keeps only the scheme, host and port, and the paths
            // found in the replies are appended to it.
            endPointAddress = urlBase.GetLeftPart(UriPartial.Authority);

            // The principal path is made to start with "/" so it joins the authority cleanly. An
            // empty principal text makes the index throw.
            if (xmlPropFind[0].ToString() != "/") {
                xmlPropFind = "/" + xmlPropFind;
            }

            string xmlcontent = Http.Request(username, password, endPointAddress + xmlPropFind, GlobalVariable.ActionPROPFIND, GlobalVariable.TypeText, xmlPosition2, GlobalVariable.ZeroString, false);

            XmlDocument xmlDoc2 = new XmlDocument();
            xmlcontent = RemoveXMLNS(xmlcontent);
            xmlDoc2.LoadXml(xmlcontent);

            // The home-set path is read from the first matching response. If the node is absent,
            // SelectSingleNode returns null and InnerText throws.
            string xmlHome = xmlDoc2.SelectSingleNode("multistatus/response/propstat/prop/" + xmlRet2).InnerText;

            string xmlRequest3 = Http.Request(username, password, endPointAddress + xmlHome, GlobalVariable.ActionPROPFIND, GlobalVariable.TypeText, xmlPosition3, GlobalVariable.ZeroString, false);
            XmlDocument xmlDoc3 = new XmlDocument();
            xmlRequest3 = RemoveXMLNS(xmlRequest3);
            xmlDoc3.LoadXml(xmlRequest3);

            // The href inside the home-set property of the third reply gives the path that the
            // final PROPFIND lists.
            string xmlInbox = xmlDoc3.SelectSingleNode("multistatus/response/propstat/prop/" + xmlRet2 + "/href").InnerText;
            string xmlRequest4 = Http.Request(username, password, endPointAddress + xmlInbox, GlobalVariable.ActionPROPFIND, GlobalVariable.TypeText, xmlPosition4, GlobalVariable.ZeroTxtString, false);
            XmlDocument xmlDoc4 = new XmlDocument();
            xmlRequest4 = RemoveXMLNS(xmlRequest4);
            xmlDoc4.LoadXml(xmlRequest4);
            // Each response in the final reply is a candidate collection and is handled on its own
            // by the try inside the loop.
            XmlNodeList responseItems = xmlDoc4.SelectNodes("multistatus/response");

            foreach (XmlNode responseItem in responseItems) {
                try {
                    // Only responses carrying the xmlRet1 property among their found (200)
                    // properties become folders. Any exception inside one response, such as a
                    // missing displayname, skips just that response.
                    if (responseItem.SelectSingleNode("propstat[contains(status, ' 200 ')]/prop/" + xmlRet1) != null) {
                        DavFolder calendar = new DavFolder();

                        // A displayname is required; without one, the indexer chain throws and
                        // this response is skipped.
                        calendar.FolderName = responseItem["propstat"]["prop"]["displayname"].InnerText.ToString();
                        Uri uriValue;
                        // An absolute http or https href is used as it stands. Anything else,
                        // usually a path such as "/cal/work/", is appended to the authority.
                        var uriValidation = Uri.TryCreate(responseItem["href"].InnerText.ToString(), UriKind.Absolute, out uriValue) && uriValue.Scheme == Uri.UriSchemeHttp;
                        var uriValidationHttps = Uri.TryCreate(responseItem["href"].InnerText.ToString(), UriKind.Absolute, out uriValue) && uriValue.Scheme == Uri.UriSchemeHttps;
                        var calendarMerge = 0;

                        if (uriValidation == true || uriValidationHttps == true) {
                            calendar.FolderURL = responseItem["href"].InnerText.ToString();
                        }
                        else {
                            calendar.FolderURL = endPointAddress + responseItem["href"].InnerText.ToString();
                        }

                        // Several components are handled this way. VTODO makes this entry a task
                        // folder (2), and VEVENT adds a separate event entry (1) below. With both,
                        // two entries share the name and URL. VEVENT with VJOURNAL leaves
                        // FolderType at 0 and only the event entry is added. A single component
                        // gives 2 for vtodo and 1 otherwise, and a missing set gives 1.
                        if (folderType != 3) {
                            try {
                                var resultFolderTypes = responseItem["propstat"]["prop"]["supported-calendar-component-set"];
                                if (resultFolderTypes.SelectNodes("comp").Count > 1) {
                                    foreach(XmlNode resultFolderType in resultFolderTypes.SelectNodes("comp")) {
                                        if (resultFolderType.Attributes["name"].InnerText.ToLower() == "vtodo") {
                                            calendar.FolderType = 2;
                                        }
                                        if (resultFolderType.Attributes["name"].InnerText.ToLower() == "vevent") {
                                            calendarMerge = 1;
                                        }
                                    }
                                }
                                else {
                                    calendar.FolderType = responseItem["propstat"]["prop"]["supported-calendar-component-set"]["comp"].Attributes["name"].InnerText.ToString().ToLower() == "vtodo" ? 2 : 1;
                                }
                            }
                            catch {
                                calendar.FolderType = 1;
                            }
                        }
                        else {
                            calendar.FolderType = 3;
                        }

                        // These node sets are used only for the read-only test below.
                        var privSet = responseItem.SelectNodes("propstat/prop/current-user-privilege-set");
                        var writeNoContent = responseItem.SelectNodes("propstat/prop/getcontenttype");
                        var contentCalendarCheck = responseItem.SelectNodes("propstat/prop/getcontenttype[contains(., 'text/calendar')]");
                        var writeContentCheckDeprecated = responseItem.SelectNodes("propstat/prop/privilege[@multiple-bind-name='write-content']");

                        calendar.ReadOnly = false;

                        // The folder is marked read-only only when all four of these hold: there
                        // is no privilege set, no content type and no text/calendar type, and at
                        // least one privilege carries the multiple-bind-name write-content
                        // attribute.
                        if (privSet.Count < 1 && writeNoContent.Count < 1 && contentCalendarCheck.Count < 1 && writeContentCheckDeprecated.Count > 0) {
                            calendar.ReadOnly = true;
                        }

                        // A FolderType of 0 means no component decided the type, so no entry is
                        // added for it. An event entry from calendarMerge can still be added.
                        if (calendar.FolderType != 0) {
                            results.Add(calendar);
                        }

                        if (calendarMerge != 0) {
                            // The copy shares everything with calendar except FolderType, which is
                            // set from calendarMerge (1).
                            DavFolder calendarEvent = new DavFolder();
                            calendarEvent.FolderName = calendar.FolderName;
                            calendarEvent.FolderURL = calendar.FolderURL;
                            calendarEvent.ReadOnly = calendar.ReadOnly;
                            calendarEvent.FolderType = calendarMerge;
                            results.Add(calendarEvent);
                        }
                    }
                }
                catch {
                }
            }

            return results;
        }

        /// <summary>
        /// Get the collection of providers from the providers XML file
        /// </summary>
        public static List<Provider> Providers() {
            List<Provider> results = new List<Provider>();

            // With XmlResolver set to null, no external DTDs or entities are fetched while
            // loading. A missing or malformed providers file throws, because there is no try here.
            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(GlobalVariable.ProvidersFile);

            var pNodes = xmlDocument.SelectNodes("providers/provider");

            for (int i = 0; i < pNodes.Count; i++) {
                Provider result = new Provider();
                // Every provider node must contain these three child elements. A missing one makes
                // SelectSingleNode return null, and the InnerText access throws.
                result.ProviderName = pNodes[i].SelectSingleNode("provider_name").InnerText;
                result.CalendarBaseURL = pNodes[i].SelectSingleNode("calendar_base_url").InnerText;
                result.AddressBookBaseURL = pNodes[i].SelectSingleNode("addressbook_base_url").InnerText;

                var aNodes = pNodes[i].SelectNodes("attributes/attribute");

                for (int j = 0; j < aNodes.Count; j++) {
                    // The description comes from the attribute whose language equals
                    // GlobalVariable.ActiveLang. If several match, the last one wins; if none
                    // match, Description stays null.
                    if (GlobalVariable.ActiveLang == aNodes[j].SelectSingleNode("language").InnerText) {
                        result.Description = aNodes[j].SelectSingleNode("description").InnerText;
                    }
                }

                results.Add(result);
            }
            

            return results;
        }

        /// <summary>
        /// Get the collection of local folders
        /// </summary>
        public static List<string> LocalFolders(int folderType) {
            List<string> results = new List<string>();
            // The session must be logged on before its stores are read, so this call always comes
            // first.
            PrepareLocalSession();
            RDOStore rdoStore = GlobalVariable.LocalSession.Stores.DefaultStore;
            RDOStore realRDOStore = GlobalVariable.LocalSession.Stores.UnwrapStore(rdoStore);
            RDOFolder localFolders;

            // 1 means the calendar and 2 means tasks; every other value falls to the contacts
            // folder.
            if (folderType == 1) {
                localFolders = realRDOStore.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);

                if (realRDOStore.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).Name != null) {
                    // The list starts with the GlobalVariable label for the default folder, not
                    // the folder's own name. It is followed only by the names of the folder's
                    // direct subfolders.
                    results.Add(GlobalVariable.DefaultCalendar);
                }
            }
            else if (folderType == 2) {
                localFolders = realRDOStore.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);

                if (realRDOStore.GetDefaultFolder(rdoDefaultFolders.olFolderTasks).Name != null) {
                    results.Add(GlobalVariable.DefaultTask);
                }
            }
            else {
                localFolders = realRDOStore.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);

                if (realRDOStore.GetDefaultFolder(rdoDefaultFolders.olFolderContacts).Name != null) {
                    results.Add(GlobalVariable.DefaultContact);
                }
            }

            foreach (RDOFolder folder in localFolders.Folders) {
                results.Add(folder.Name);
            }

            return results;
        }

        /// <summary>
        /// Create a new folder if the folder doesn't already exist
        /// </summary>
        public static bool CreateLocalFolder(string folderName, int folderType) {
            PrepareLocalSession();
            // Existence is checked against LocalFolders' names, including the default-folder
            // label, with an exact and case-sensitive comparison.
            var folderList = LocalFolders(folderType);
            var folderExists = folderList.Exists(x => x == folderName);

            if (folderType == 1) {
                if (folderExists == false) {
                    // The new folder is added under the session's default folder of the matching
                    // type. Its name is then set again on the last folder of that collection.
                    RDOFolder calendarFolder = GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).Folders.Add(folderName, rdoDefaultFolders.olFolderCalendar);
                    GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).Folders.GetLast().Name = folderName;
                    return true;
                }
            }
            else if (folderType == 2) {
                if (folderExists == false) {
                    RDOFolder taskFolder = GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderTasks).Folders.Add(folderName, rdoDefaultFolders.olFolderTasks);
                    GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderTasks).Folders.GetLast().Name = folderName;
                    return true;
                }
            }
            else {
                if (folderExists == false) {
                    RDOFolder contactFolder = GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderContacts).Folders.Add(folderName, rdoDefaultFolders.olFolderContacts);
                    GlobalVariable.LocalSession.GetDefaultFolder(rdoDefaultFolders.olFolderContacts).Folders.GetLast().Name = folderName;
                    return true;
                }
            }
            
            // false means a folder with that name was already listed, so nothing was created.
            return false;
        }

        /// <summary>
        /// Verify that the response date is within two (2) days of present time
        /// </summary>
        public static bool VerifyDate(string responseDate) {
            try {
                // Parsing uses the current culture. Subtracting the two Date values ignores time
                // of day, so only whole calendar days count.
                var dt = Convert.ToDateTime(responseDate);
                TimeSpan ts = dt.Date - DateTime.Now.Date;

                // The accepted range is −2 to 2 days. A response dated two days from today passes;
                // one dated three days away does not.
                if (ts.Days == 0 || ts.Days == 1 || ts.Days == 2 || ts.Days == -1 || ts.Days == -2) {
                    return true;
                }
            }
            catch {
            }

            // Every false path ends here, including a date that fails to parse, so each rejection
            // is logged.
            Logging.errorLog(GlobalVariable.FailedResponseDate);

            return false;
        }

        /// <summary>
        /// Convert a URL string to something more universal
        /// </summary>
        public static string EscapeRemoteFolder(string folder) {
            // Only one trailing "/" is removed, so "a//" becomes "a/". An empty string makes the
            // index −1 and throws.
            if (folder[(folder.Length) - 1].ToString() == "/") {
                folder = folder.Remove(folder.Length - 1);
            }

            return folder;
        }

        /// <summary>
        /// URL location on breadcrumb
        /// </summary>
        public static void BreadcrumbLocation(Label path1 = null, Label path1Del = null, Label path2 = null, Label path2Del = null, Label path3 = null) {
            // Each label is placed 2 pixels to the right of the previous label's right edge and
            // keeps its own Y. A path1 at X 10 with width 50 puts path1Del at X 62.
            if (path1 != null) {
                if (path1Del != null) {
                    path1Del.Location = new System.Drawing.Point(path1.Location.X + path1.Width + 2, path1Del.Location.Y);
                }
            }

            if (path2 != null) {
                // This uses path1Del's already moved position, so the order of the steps matters.
                // Passing path2 without path1Del, or a later label without the one before it,
                // throws.
                path2.Location = new System.Drawing.Point(path1Del.Location.X + path1Del.Width + 2, path2.Location.Y);
            }
            if (path2Del != null) {
                path2Del.Location = new System.Drawing.Point(path2.Location.X + path2.Width + 2, path2Del.Location.Y);
            }
            if (path3 != null) {
                path3.Location = new System.Drawing.Point(path2Del.Location.X + path2Del.Width + 2, path3.Location.Y);
            }
        }

        /// <summary>
        /// If Outlook is not running, we don't want to reconnect every time 
        /// </summary>
        public static void PrepareLocalSession() {
            // Logon runs only while the shared session is not logged on, so repeated calls reuse
            // one session.
            if (GlobalVariable.LocalSession.LoggedOn == false) {
                GlobalVariable.LocalSession.MAPITimeoutShort = false;
                // Missing.Value is passed for all six optional logon arguments, so the library's
                // defaults apply to each.
                GlobalVariable.LocalSession.Logon(System.Reflection.Missing.Value,
                                      System.Reflection.Missing.Value,
                                      System.Reflection.Missing.Value,
                                      System.Reflection.Missing.Value,
                                      System.Reflection.Missing.Value,
                                      System.Reflection.Missing.Value);
            }
        }

        /// <summary>
        /// Convert a human transfer type string to its ID
        /// </summary>
        public static int TransferTypeToID(string transferType) {
            // The input is compared with translated labels, so it must be in the active language.
            // Anything unmatched gives 3, the same ID as "Don't Transfer".
            if (transferType == Language.Translate("Two Way")) {
                return 0;
            }

            if (transferType == Language.Translate("Export Only")) {
                return 1;
            }

            if (transferType == Language.Translate("Import Only")) {
                return 2;
            }

            if (transferType == Language.Translate("Don't Transfer")) {
                return 3;
            }

            return 3;
        }

        /// <summary>
        /// Convert a transfer type ID to a human string
        /// </summary>
        public static string TransferTypeIDToString(int transferType) {
            // This is the inverse of TransferTypeToID for IDs 0 to 3. Any other ID reads as "Don't
            // Transfer".
            if (transferType == 0) {
                return Language.Translate("Two Way");
            }

            if (transferType == 1) {
                return Language.Translate("Export Only");
            }

            if (transferType == 2) {
                return Language.Translate("Import Only");
            }

            if (transferType == 3) {
                return Language.Translate("Don't Transfer");
            }

            return Language.Translate("Don't Transfer");
        }

        /// <summary>
        /// Convert a human folder type string to a more universal string
        /// </summary>
        public static int FolderTypeToID(string folderType) {
            // The comparison is with the translated labels that FolderTypeIDToString produces, so
            // the two methods round-trip for 1, 2 and 3.
            if (folderType == Language.Translate("Calendar")) {
                return 1;
            }

            if (folderType == Language.Translate("Tasks")) {
                return 2;
            }

            // Anything other than Calendar or Tasks maps to 3, the address book.
            return 3;
        }

        /// <summary>
        /// Convert a human folder type string to a more universal string
        /// </summary>
        public static string FolderTypeIDToString(int folderType) {
            if (folderType == 1) {
                return Language.Translate("Calendar");
            }
            
            if (folderType == 2) {
                return Language.Translate("Tasks");
            }

            // Any ID other than 1 or 2 is shown as an address book.
            return Language.Translate("Addressbook");
        }

        /// <summary>
        /// The key under HKEY_CLASSES_ROOT that the installer writes
        /// </summary>
        public static string GetRegistryPath() {
            return GlobalVariable.ProductName;
        }

        /// <summary>
        /// Folder types passed to RemoteFolders
        /// </summary>
        public static class FolderType {
            /// <summary>
            /// Only 3 takes the address-book branch in RemoteFolders and
            /// RemoteItemPropertyListFromXml; every other value takes the calendar path.
            /// </summary>
            public const int Calendar = 1;
            public const int Addressbook = 3;
        }

        /// <summary>
        /// Upload a local Outlook item to the server (PUT), by the item's type. The callers' leading
        /// flag (always false) changes nothing here.
        /// </summary>
        public static void Upload_Put(bool wait, NetworkCredential credential, CredentialCache credentialCache, object item, string remoteItemAddress, string localItemFilename, int folderListID, string remoteFolder, string localFolder, bool isCreate, string localItemETag, int index) {
            // The method dispatches on the item's runtime type, and the same remaining arguments
            // go to the matching Sync method.
            if (item is RDOAppointmentItem) {
                Sync.AddRemoteCalendarItem(credential, credentialCache, (RDOAppointmentItem)item, localItemFilename, remoteItemAddress, folderListID, remoteFolder, localFolder, isCreate, localItemETag, index);
            }
            else if (item is RDOTaskItem) {
                Sync.AddRemoteTaskItem(credential, credentialCache, (RDOTaskItem)item, localItemFilename, remoteItemAddress, folderListID, remoteFolder, localFolder, isCreate, localItemETag, index);
            }
            else {
                // Anything that is neither an appointment nor a task is cast to a contact. A
                // non-null item of another type throws InvalidCastException, while null is passed
                // on as null.
                Sync.AddRemoteContactItem(credential, credentialCache, (RDOContactItem)item, localItemFilename, remoteItemAddress, folderListID, remoteFolder, localFolder, isCreate, localItemETag, index);
            }
        }

        /// <summary>
        /// Filled by RemoteFolders. FolderType is 1, 2 or 3, and 0 means it was left unset, which
        /// RemoteFolders does not add.
        /// </summary>
        internal class DavFolder{
            public string FolderName { get; set; }
            public string FolderURL { get; set; }
            public int FolderType { get; set; }
            public bool ReadOnly { get; set; }
        }

        /// <summary>
        /// One entry per provider element in the providers file, filled by Providers(). Description
        /// stays null when no attribute matches the active language.
        /// </summary>
        internal class Provider {
            public string ProviderName { get; set; }
            public string CalendarBaseURL { get; set; }
            public string AddressBookBaseURL { get; set; }
            public string Description { get; set; }
        }
    }
}
