/*
 * Sends signed POST requests to one open-API invoke endpoint, reading the app key, app secret and
 * access token from Helper.GetValue settings. Two signing schemes exist: GetApi, GetNoParmApi,
 * GetApi_json, GetApiBase and GetApis hand name-plus-value strings, sign_method and version
 * included, to SignSort and wrap its GetSortSign text in the secret; api_mgj and api_mgjfahuo put
 * the fields, without those two, in a dictionary for signRequest. Each then hashes the text with
 * SignSort.SysMd5 and posts the same fields plus sign. The variants differ in parameter count,
 * JSON posting and quote stripping of the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Pdd.common;

namespace page.MGJ
{
    public class CallAPI
    {
        /// <summary>
        /// Signs and posts a call with at most one extra parameter, included only when both
        /// paramName and paramValue differ from the empty string. Every signed entry has a posted
        /// counterpart with the same value, and access_token is lowercased in both places, so the
        /// signature stays consistent with what is sent.
        /// </summary>
        public string GetApi(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            // One timestamp feeds both the signature and the posted fields; calling GetTimeStamp
            // twice could give two different values.
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + method);
            if (paramName != "" && paramValue != "")
            {
                // The signature covers the URL-decoded value while the posted field keeps
                // paramValue as passed in; e.g. paramValue "a%20b" is signed as "a b" but posted
                // as "a%20b".
                sign_s.Add(paramName + HttpUtility.UrlDecode(paramValue));
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string signText = sign_s.GetSortSign();
            // The joined entries are wrapped in the secret on both sides, e.g. secret S gives
            // "S…S", and SysMd5 hashes that whole string.
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            if (paramName != "" && paramValue != "")
            {
                // A paramName equal to a fixed key such as format or method makes Dictionary.Add
                // throw ArgumentException before anything is posted.
                paras.Add(paramName, paramValue);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string result = HttpHelper.Post(url, paras);
            return result;
        }
        /// <summary>
        /// Same call as GetApi but signed through signRequest: the signed set holds access_token,
        /// app_key, format, method, the optional parameter and timestamp, and neither the signature
        /// nor the posted fields carry sign_method or version.
        /// </summary>
        public string api_mgj(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            Dictionary<string, string> dic1 = new Dictionary<string, string>();
            dic1.Add("access_token", Helper.GetValue("access_token").ToLower());
            dic1.Add("app_key", Helper.GetValue("AppKey"));
            dic1.Add("format", "json");
            dic1.Add("method", method);
            if (paramName != "" && paramValue != "")
            {
                dic1.Add(paramName, HttpUtility.UrlDecode((paramValue)));
            }
            dic1.Add("timestamp", timestamp);
            string signText = signRequest(dic1, Helper.GetValue("AppSecret"), method);
            string sign = SignSort.SysMd5(signText);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            if (paramName != "" && paramValue != "")
            {
                paras.Add(paramName, paramValue);
            }
            paras.Add("timestamp", timestamp);
            paras.Add("sign", sign);
            string result = HttpHelper.Post(url, paras);
            return result;
        }

        /// <summary>
        /// Builds the text to hash: appSecret, then each key immediately followed by its value in
        /// ordinal key order, then appSecret again. Sorting makes the text independent of the
        /// dictionary's enumeration order; ordinal comparison uses UTF-16 code units, so uppercase
        /// letters sort before lowercase. Example: {method:"m", app_key:"k"} with secret "S" yields
        /// "Sapp_keykmethodmS". An empty dictionary yields the secret twice, and a null value
        /// appends nothing after its key.
        /// </summary>
        public static string signRequest(Dictionary<string, string> dic, string appSecret, string signMethod)
        {
            StringBuilder sb = new StringBuilder(appSecret);
            string[] keyArray = dic.Keys.ToArray();
            Array.Sort(keyArray, delegate (string a, string b) { return string.CompareOrdinal(a, b); });

            foreach (string key in keyArray)
            {
                sb.Append(key).Append(dic[key]);
            }
            sb.Append(appSecret);
            return sb.ToString();
        }

        /// <summary>
        /// Same signing, fields and posting as api_mgj; only the local names differ.
        /// </summary>
        public string api_mgjfahuo(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            Dictionary<string, string> signParas = new Dictionary<string, string>();
            signParas.Add("access_token", Helper.GetValue("access_token").ToLower());
            signParas.Add("app_key", Helper.GetValue("AppKey"));
            signParas.Add("format", "json");
            signParas.Add("method", method);
            if (paramName != "" && paramValue != "")
            {
                signParas.Add(paramName, HttpUtility.UrlDecode(paramValue));
            }
            signParas.Add("timestamp", timestamp);
            string signText = signRequest(signParas, Helper.GetValue("AppSecret"), method);
            string sign = SignSort.SysMd5(signText);

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            if (paramName != "" && paramValue != "")
            {
                paras.Add(paramName, paramValue);
            }
            paras.Add("timestamp", timestamp);
            paras.Add("sign", sign);

            string result = HttpHelper.Post(url, paras);
            return result;
        }
        /// <summary>
        /// GetApi without an extra parameter: the signed and posted sets hold only the fixed
        /// fields, sign_method and version included.
        /// </summary>
        public string GetNoParmApi(string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + method);
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string signText = sign_s.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string result = HttpHelper.Post(url, paras);
            return result;
        }
        /// <summary>
        /// Signs exactly as GetApi but sends the fields through HttpHelper.Post_Json instead of
        /// HttpHelper.Post, returning the reply untouched.
        /// </summary>
        public string GetApi_json(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + method);
            if (paramName != "" && paramValue != "")
            {
                sign_s.Add(paramName + HttpUtility.UrlDecode(paramValue));
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string signText = sign_s.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            if (paramName != "" && paramValue != "")
            {
                paras.Add(paramName, paramValue);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string result = HttpHelper.Post_Json(url, paras);
            return result;
        }

        /// <summary>
        /// Same request and signing as GetApi.
        /// </summary>
        public string GetApiBase(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + method);
            if (paramName != "" && paramValue != "")
            {
                sign_s.Add(paramName + HttpUtility.UrlDecode(paramValue));
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string signText = sign_s.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            if (paramName != "" && paramValue != "")
            {
                paras.Add(paramName, paramValue);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            // TrimStart and TrimEnd remove every leading and trailing double quote, so a reply
            // "abc" with its quotes comes back as abc, and repeated quotes at either end all go.
            string result = HttpHelper.Post(url, paras).TrimStart('"').TrimEnd('"');
            return result;
        }


        /// <summary>
        /// Posts any number of parameters in list order, signing each as name plus value with no
        /// URL decoding, unlike the single-parameter methods. An empty list sends the same fields
        /// as GetNoParmApi, with the reply's quotes trimmed. A name repeated in the list, or equal
        /// to a fixed key, makes paras.Add throw.
        /// </summary>
        public string GetApis(List<BaseModel> list, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + method);
            for (int i = 0; i < list.Count; i++)
            {
                sign_s.Add(list[i].name + list[i].value);
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string signText = sign_s.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", method);
            paras.Add("format", "json");
            for (int i = 0; i < list.Count; i++)
            {
                paras.Add(list[i].name, list[i].value);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string result = HttpHelper.Post(url, paras).TrimStart('"').TrimEnd('"');
            return result;
        }


        /// <summary>
        /// One name/value pair for GetApis; both parts enter the signature and the posted fields
        /// unchanged.
        /// </summary>
        public class BaseModel
        {
            public string name { get; set; }
            public string value { get; set; }
        }
    }
}
