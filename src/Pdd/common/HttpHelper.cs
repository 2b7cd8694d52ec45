/*
 * Sends HTTP requests and returns the response body as text. Every method funnels into Read: Post
 * turns a dictionary into a URL-encoded form, Post_Json into JSON, HttpGet appends a query, and
 * HttpGet4 sets headers on its own request first. Read sets the method, a 30-second timeout and an
 * optional Cookie header, writes the body in the given encoding, and decodes the answer in that
 * same encoding. Only HttpPost catches exceptions.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Pdd.common
{
    /// <summary>
    /// HTTP requests of both parts. Each returns the response body, also for an error status.
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// URL-encoded form POST, UTF-8.
        /// </summary>
        public static string Post(string url, Dictionary<string, object> values)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, object> item in values)
            {
                // Keys and values are URL-encoded with spaces as '+', so {"a": "x y"} becomes
                // "a=x+y". A null value is sent as "a=".
                pairs.Add(HttpUtility.UrlEncode(item.Key) + "=" + HttpUtility.UrlEncode(Convert.ToString(item.Value)));
            }
            return Send("POST", url, string.Join("&", pairs), "application/x-www-form-urlencoded", "", Encoding.UTF8);
        }

        /// <summary>
        /// Copies the entries into an object dictionary so the form goes through the same encoding
        /// path.
        /// </summary>
        public static string Post(string url, Dictionary<string, string> values)
        {
            Dictionary<string, object> form = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> item in values)
            {
                form.Add(item.Key, item.Value);
            }
            return Post(url, form);
        }

        /// <summary>
        /// POST of a ready "a=b&amp;c=d" body in the encoding named ("utf-8", "gbk"); "" on any
        /// failure.
        /// </summary>
        public static string HttpPost(string url, string postData, string encoding)
        {
            try
            {
                // Any failure, including an encoding name that is not recognised, returns ""
                // rather than throwing.
                return Send("POST", url, postData, "application/x-www-form-urlencoded", "", Encoding.GetEncoding(encoding));
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string Post_Json(string url, Dictionary<string, object> values)
        {
            return Send("POST", url, JsonConvert.SerializeObject(values), "application/json", "", Encoding.UTF8);
        }

        /// <summary>
        /// GET with that Cookie header; referer and userAgent are sent when not empty.
        /// </summary>
        public static string HttpGet4(string url, string referer, string userAgent, string cookie, string accept)
        {
            // Referer, UserAgent and Accept are set here, before Read, because they are properties
            // of the request. There is no body.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (!string.IsNullOrEmpty(referer)) request.Referer = referer;
            if (!string.IsNullOrEmpty(userAgent)) request.UserAgent = userAgent;
            if (!string.IsNullOrEmpty(accept)) request.Accept = accept;
            return Read(request, "GET", null, null, cookie, Encoding.UTF8);
        }

        /// <summary>
        /// GET of url?query.
        /// </summary>
        public static string HttpGet(string url, string query)
        {
            // The query is appended exactly as given, without encoding.
            return Send("GET", url + (string.IsNullOrEmpty(query) ? "" : "?" + query), null, null, "", Encoding.UTF8);
        }

        private static string Send(string method, string url, string body, string contentType, string cookie, Encoding encoding)
        {
            return Read((HttpWebRequest)WebRequest.Create(url), method, body, contentType, cookie, encoding);
        }

        internal static string Read(HttpWebRequest request, string method, string body, string contentType, string cookie, Encoding encoding)
        {
            request.Method = method;
            // The value is in milliseconds: 30 seconds for the connection and the response
            // headers.
            request.Timeout = 30000;
            // For "" or null, no Cookie header is sent.
            if (!string.IsNullOrEmpty(cookie))
            {
                request.Headers[HttpRequestHeader.Cookie] = cookie;
            }
            // When body is null (GET), no content headers are set. An empty body still sends
            // Content-Length 0.
            if (body != null)
            {
                byte[] bytes = encoding.GetBytes(body);
                // With UTF-8 and JSON this gives "application/json; charset=utf-8".
                request.ContentType = contentType + "; charset=" + encoding.WebName;
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
