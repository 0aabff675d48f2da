// Replacement for Independentsoft.Webdav, a closed WebDAV/CalDAV client library: a small working
// client doing real WebDAV requests (PROPFIND, GET, PUT, DELETE) over HttpWebRequest. Only the
// members the program calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace Independentsoft.Webdav
{
    public class WebdavSession
    {
        public WebdavSession(ICredentials credentials) { Credentials = credentials; }
        public ICredentials Credentials { get; private set; }
    }

    public class PropertyName
    {
        public PropertyName(string name, string namespaceUri) { Name = name; Namespace = namespaceUri; }
        public string Name { get; private set; }
        public string Namespace { get; private set; }
        public override bool Equals(object obj) { var p = obj as PropertyName; return p != null && p.Name == Name && p.Namespace == Namespace; }
        public override int GetHashCode() { return (Name + " " + Namespace).GetHashCode(); }
    }

    public class Property
    {
        public PropertyName Name { get; internal set; }
        public string Value { get; internal set; }
    }

    public static class DavProperty
    {
        public static readonly PropertyName GetETag = new PropertyName("getetag", "DAV:");
    }

    public class ResourceInfo
    {
        public string Address { get; internal set; }
        public Dictionary<PropertyName, Property> Properties { get; } = new Dictionary<PropertyName, Property>();
    }

    public class Resource
    {
        private readonly WebdavSession session;

        public Resource(WebdavSession session) { this.session = session; }

        /// <summary>Milliseconds.</summary>
        public int Timeout { get; set; } = 100000;
        public string UserAgent { get; set; }
        /// <summary>Extra request headers, each "Name: value", sent with Upload.</summary>
        public string[] RequestHeader { get; set; }
        public string ContentType { get; set; }
        /// <summary>The response to the last request.</summary>
        public HttpWebResponse HttpWebResponse { get; private set; }

        private HttpWebResponse Send(string url, string method, string contentType, byte[] body, string depth, IEnumerable<string> headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = session.Credentials;
            // Basic credentials go with the first request, as DAV clients do, so that a request
            // body is never sent twice.
            NetworkCredential basic = session.Credentials == null ? null : session.Credentials.GetCredential(new Uri(url), "Basic");
            if (basic != null)
            {
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(basic.UserName + ":" + basic.Password));
            }
            request.Timeout = Timeout;
            request.UserAgent = UserAgent;
            request.AllowAutoRedirect = false;
            if (depth != null)
            {
                request.Headers["Depth"] = depth;
            }
            foreach (string header in headers ?? new string[0])
            {
                int colon = header.IndexOf(':');
                request.Headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
            }
            if (body != null)
            {
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            try
            {
                HttpWebResponse = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                HttpWebResponse = ex.Response as HttpWebResponse;
                throw;
            }
            return HttpWebResponse;
        }

        private XmlDocument PropFind(string url, string depth, IEnumerable<PropertyName> properties)
        {
            var body = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><propfind xmlns=\"DAV:\"><prop>");
            foreach (PropertyName p in properties)
            {
                body.Append("<x:").Append(p.Name).Append(" xmlns:x=\"").Append(SecurityElementEscape(p.Namespace)).Append("\"/>");
            }
            body.Append("</prop></propfind>");
            using (HttpWebResponse response = Send(url, "PROPFIND", "application/xml; charset=utf-8", Encoding.UTF8.GetBytes(body.ToString()), depth, null))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(reader.ReadToEnd());
                return doc;
            }
        }

        private static string SecurityElementEscape(string s) { return System.Security.SecurityElement.Escape(s); }

        private static List<ResourceInfo> Parse(XmlDocument doc, string baseUrl, IEnumerable<PropertyName> properties)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("d", "DAV:");
            var results = new List<ResourceInfo>();
            foreach (XmlNode response in doc.SelectNodes("/d:multistatus/d:response", ns))
            {
                // The callers take the address unescaped, as ".../cal/a b.ics".
                var info = new ResourceInfo { Address = Uri.UnescapeDataString(new Uri(new Uri(baseUrl), response.SelectSingleNode("d:href", ns).InnerText).AbsoluteUri) };
                foreach (XmlNode propstat in response.SelectNodes("d:propstat[contains(d:status, ' 200 ')]/d:prop/*", ns))
                {
                    PropertyName name = properties.FirstOrDefault(p => p.Name == propstat.LocalName && p.Namespace == propstat.NamespaceURI);
                    if (name != null)
                    {
                        info.Properties[name] = new Property { Name = name, Value = propstat.InnerText };
                    }
                }
                results.Add(info);
            }
            return results;
        }

        /// <summary>True when a PROPFIND on the address succeeds.</summary>
        public bool Exists(string url)
        {
            try
            {
                using (Send(url, "PROPFIND", "application/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><propfind xmlns=\"DAV:\"><prop><resourcetype/></prop></propfind>"), "0", null))
                {
                    return true;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return false;
            }
        }

        /// <summary>The members of a collection (not the collection itself) with the asked properties.</summary>
        public ResourceInfo[] List(string url, PropertyName[] properties)
        {
            string self = new Uri(url).AbsolutePath.TrimEnd('/');
            return Parse(PropFind(url, "1", properties), url, properties).Where(r => Uri.UnescapeDataString(new Uri(r.Address).AbsolutePath.TrimEnd('/')) != Uri.UnescapeDataString(self)).ToArray();
        }

        public Property GetProperty(string url, PropertyName name)
        {
            Property property;
            Parse(PropFind(url, "0", new[] { name }), url, new[] { name }).First().Properties.TryGetValue(name, out property);
            return property;
        }

        /// <summary>GET the resource into a local file.</summary>
        public void Download(string url, string localFile)
        {
            using (HttpWebResponse response = Send(url, "GET", null, null, null, null))
            using (Stream input = response.GetResponseStream())
            using (Stream output = File.Create(localFile))
            {
                input.CopyTo(output);
            }
        }

        /// <summary>PUT a local file, with ContentType and RequestHeader.</summary>
        public void Upload(string url, string localFile)
        {
            Send(url, "PUT", ContentType, File.ReadAllBytes(localFile), null, RequestHeader).Close();
        }

        public bool Delete(string url)
        {
            try
            {
                Send(url, "DELETE", null, null, null, null).Close();
                return true;
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return false;
            }
        }
    }
}

namespace Independentsoft.Webdav.Caldav { }

namespace Independentsoft.Webdav.Carddav { }
