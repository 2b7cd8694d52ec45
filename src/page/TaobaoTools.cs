using Pdd.common;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace page
{
    /// <summary>
    /// Requests to Taobao's pages with the signed-in buyer's cookies.
    /// </summary>
    public class TaobaoTools
    {
        /// <summary>
        /// An HTTP request ("get" or "post") with that Cookie header and those extra headers; the
        /// answer is decoded with the encoding given.
        /// </summary>
        public string OpenUrl2(string url, string method, string postData, string cookie, Dictionary<string, string> headers, Encoding encoding)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    request.Headers[header.Key] = header.Value;
                }
            }
            bool post = method.ToUpper() == "POST";
            return HttpHelper.Read(request, method.ToUpper(), post ? postData : null, "application/x-www-form-urlencoded", cookie, encoding);
        }
    }
}
