/*
 * Sends a caller-supplied SOAP XML string to a URL over HTTP and returns the response body as
 * text, or null if any step throws. Post parses the string into an XmlDocument, builds the
 * request, writes the document to the request stream, then blocks until the response arrives and
 * reads it to the end.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;

namespace nordaren
{
  class WsClient
  {
    public WsClient()
    {
    }

    public static string Post(string _url, string _action, string _request) 
    {
      string response = null;

      try 
      {
        // Parsing comes first, so malformed XML throws here and Post returns null without opening
        // a connection.
        XmlDocument soapEnvelopeXml = CreateSoapEnvelope(_request);
        HttpWebRequest webRequest = CreateWebRequest(_url, _action, _request);
        InsertSoapEnvelopeIntoWebRequest(soapEnvelopeXml, webRequest);

        // The asynchronous call is waited on at once, so Post blocks the caller like a synchronous
        // request.
        IAsyncResult asyncResult = webRequest.BeginGetResponse(null, null);
        asyncResult.AsyncWaitHandle.WaitOne();

        using (WebResponse webResponse = webRequest.EndGetResponse(asyncResult)) 
        using (StreamReader rd = new StreamReader(webResponse.GetResponseStream())) 
        {
          response = rd.ReadToEnd();
        }
      } 
      catch {}

      return response;
    }

    private static HttpWebRequest CreateWebRequest(string url, string action, string request)
    {
      HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
      webRequest.Headers.Add(A.c302bc44e0a60370a761590187985e86c.c260b1a763343106e608a7fc827a7ce19(45841), action);
      webRequest.ContentType = A.c302bc44e0a60370a761590187985e86c.c260b1a763343106e608a7fc827a7ce19(45862);
      webRequest.Accept = A.c302bc44e0a60370a761590187985e86c.c260b1a763343106e608a7fc827a7ce19(39844);
      webRequest.Method = A.c302bc44e0a60370a761590187985e86c.c260b1a763343106e608a7fc827a7ce19(45911);
      return webRequest;
    }

    private static XmlDocument CreateSoapEnvelope(string _request) 
    {
      XmlDocument soapEnvelopeDocument = new XmlDocument();
      // With no resolver, loading never fetches external entities or DTDs named in the XML.
      soapEnvelopeDocument.XmlResolver = null;
      soapEnvelopeDocument.LoadXml(_request);
      return soapEnvelopeDocument;
    }

    private static void InsertSoapEnvelopeIntoWebRequest(XmlDocument soapEnvelopeXml, HttpWebRequest webRequest) 
    {
      using (Stream stream = webRequest.GetRequestStream()) 
      {
        soapEnvelopeXml.Save(stream);
      }
    }
  }
}
