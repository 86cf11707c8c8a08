/*
 * Sends HTTP GET requests and returns the response body as a string, or null on any failure. The
 * one-argument overload forwards with an empty header set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using SYBEVAN.Common.GoogleIntegration.Interfaces;

namespace SYBEVAN.Common.GoogleIntegration
{
    public class WebCaller : IWebCaller
    {
        public string Get(Uri uri)
        {
            return Get(uri, new Dictionary<string, string>());
        }

        public string Get(Uri uri, IDictionary<string, string> header)
        {
            // If the URI does not produce an HttpWebRequest, the cast gives null and the method
            // returns null without sending anything.
            var request = WebRequest.Create(uri) as HttpWebRequest;
            if (request == null) return null;

            foreach (var head in header)
            {
                request.Headers.Add(head.Key, head.Value);
            }

            // Five-second timeout and no connection reuse apply to every request.
            request.Timeout = 5000;
            request.KeepAlive = false;
            request.Method = "GET";
            try
            {
                // GetResponse throws a WebException for error status codes, so those responses
                // also end in the catch below and return null.
                using (var webResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (webResponse == null) return null;

                    var responseStream = webResponse.GetResponseStream();
                    if (responseStream == null) return null;
                    // The body is decoded as UTF-8 whatever charset the server declares.
                    using (var reader = new StreamReader(responseStream, Encoding.UTF8)) return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return null;
        }
    }
}
