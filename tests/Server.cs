/*
 * Talks straight to the CalDAV/CardDAV test server over HTTP, beside the program, so tests can
 * build collections, put and fetch items, and check what a sync did. Send carries every request.
 * Calendar and AddressBook replace a collection by deleting and recreating it, and Clear deletes
 * each collection found in the user's home listing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace nordaren.Tests
{
    /// <summary>The radicale server of the test run (tests/radicale/start), for the tests' own setup and checks.</summary>
    static class Server
    {
        /// <summary>
        /// The root and the Basic credentials; Pair in SyncDownloadTests stores the same user and
        /// password, so the program logs in as the same account.
        /// </summary>
        public const string Root = "http://127.0.0.1:5232/";
        public const string User = "alice";
        public const string Password = "secret";

        /// <summary>
        /// Sends one request with Basic authentication and returns the body as text, or null on
        /// 404; any other WebException is rethrown with the method and URL in its message. Depth is
        /// sent only when given, as PROPFIND listings need it.
        /// </summary>
        public static string Send(string method, string url, string body = null, string contentType = "application/xml; charset=utf-8", string depth = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(User + ":" + Password));
            if (depth != null)
            {
                request.Headers["Depth"] = depth;
            }
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                // Content type and length are set only with a body, since only then is a request
                // stream opened.
                request.ContentType = contentType;
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotFound)
            {
                // A missing resource is a normal answer here: tests check deletions with
                // Assert.Null on GET, and the DELETE before creating a collection may find
                // nothing.
                return null;
            }
            catch (WebException ex)
            {
                // The original exception stays as the inner exception.
                throw new WebException(method + " " + url + ": " + ex.Message, ex);
            }
        }

        /// <summary>A fresh calendar collection for VEVENT or VTODO items; returns its URL.</summary>
        public static string Calendar(string name, string displayName, string component)
        {
            string url = Root + User + "/" + name + "/";
            // Deleting first makes the collection new for each test; when none exists the 404
            // gives null, not an error.
            Send("DELETE", url);
            // component is VEVENT or VTODO; the display name goes into the XML unescaped, so it
            // must hold no XML markup characters.
            Send("MKCALENDAR", url, "<?xml version=\"1.0\"?><C:mkcalendar xmlns:D=\"DAV:\" xmlns:C=\"urn:ietf:params:xml:ns:caldav\"><D:set><D:prop><D:displayname>" + displayName + "</D:displayname><C:supported-calendar-component-set><C:comp name=\"" + component + "\"/></C:supported-calendar-component-set></D:prop></D:set></C:mkcalendar>");
            return url;
        }

        /// <summary>A fresh address book; returns its URL.</summary>
        public static string AddressBook(string name, string displayName)
        {
            string url = Root + User + "/" + name + "/";
            Send("DELETE", url);
            // An extended MKCOL with an addressbook resource type is how a CardDAV address book is
            // created.
            Send("MKCOL", url, "<?xml version=\"1.0\"?><D:mkcol xmlns:D=\"DAV:\" xmlns:CR=\"urn:ietf:params:xml:ns:carddav\"><D:set><D:prop><D:resourcetype><D:collection/><CR:addressbook/></D:resourcetype><D:displayname>" + displayName + "</D:displayname></D:prop></D:set></D:mkcol>");
            return url;
        }

        /// <summary>Removes every collection of the user, so that a test sees only its own.</summary>
        public static void Clear()
        {
            // Depth 1 lists the home and its direct children; a 404 listing becomes empty and
            // nothing is deleted.
            string listing = Send("PROPFIND", Root + User + "/", "<?xml version=\"1.0\"?><D:propfind xmlns:D=\"DAV:\"><D:prop><D:resourcetype/></D:prop></D:propfind>", depth: "1") ?? "";
            // The pattern needs at least one character after the user's folder, so the home href
            // itself does not match; it only finds unprefixed href tags.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(listing, "<href>(/" + User + "/[^<]+/)</href>"))
            {
                // The root without its trailing slash, joined to the absolute href, gives the full
                // URL.
                Send("DELETE", Root.TrimEnd('/') + m.Groups[1].Value);
            }
        }
    }
}
