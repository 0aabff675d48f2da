using System;
using System.IO;
using System.Net;
using System.Text;

namespace nordaren
{
    /// <summary>
    /// One WebDAV/HTTP request with basic or digest credentials; returns the response body. An
    /// error status throws a WebException.
    /// </summary>
    class Http
    {
        /// <summary>Values of the Depth header.</summary>
        public static class Depth
        {
            public const string Zero = "0";
            public const string One = "1";
            public const string Infinity = "infinity";
        }

        public static string Request(string username, string password, string url, string method, string contentType = null, string body = null, string depth = null, bool allowAutoRedirect = false)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = new NetworkCredential(username, password);
            // Basic credentials go with the first request, so that the body is not sent twice.
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
            request.UserAgent = GlobalVariable.UserAgent;
            request.AllowAutoRedirect = allowAutoRedirect;
            if (depth != null)
            {
                request.Headers["Depth"] = depth;
            }
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
