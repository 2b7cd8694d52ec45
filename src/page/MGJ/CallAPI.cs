using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Pdd.common;

namespace page.MGJ
{
    /// <summary>
    /// Builds signed calls to the marketplace invoke endpoint. Each method must post exactly the
    /// fields it signed, with the same keys and values, or the server rejects the digest.
    /// </summary>
    public class CallAPI
    {
        /// <summary>
        /// Signs and posts the common fields plus sign_method md5 and version 1.0. The one extra
        /// parameter is added only when both its name and value are non-empty. Returns the raw
        /// response body.
        /// </summary>
        public string GetApi(string cat_name, string cat_id, string functions)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            // Each entry is key and value joined with no separator, such as "formatjson".
            // GetSortSign orders these joined strings, so the key prefix decides the order. The
            // token is lowercased here and again in the posted form, so both sides match.
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + functions);
            if (cat_name != "" && cat_id != "")
            {
                // The value is URL-decoded for signing but posted as given. The posted form is
                // encoded again on sending, so the server checks the digest against the decoded
                // value.
                sign_s.Add(cat_name + HttpUtility.UrlDecode(cat_id));
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string psname = sign_s.GetSortSign();
            // The app secret wraps the sorted string at both ends before hashing, as secret +
            // pairs + secret.
            psname = Helper.GetValue("AppSecret") + psname + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(psname);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", functions);
            paras.Add("format", "json");
            if (cat_name != "" && cat_id != "")
            {
                paras.Add(cat_name, cat_id);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string provider = HttpHelper.Post(url, paras);
            return provider;
        }
        /// <summary>
        /// Signs through signRequest without sign_method and version, and also leaves both out of
        /// the post. The posted set must stay equal to the signed set.
        /// </summary>
        public string api_mgj(string cat_name, string cat_id, string functions)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            Dictionary<string, string> dic1 = new Dictionary<string, string>();
            dic1.Add("access_token", Helper.GetValue("access_token").ToLower());
            dic1.Add("app_key", Helper.GetValue("AppKey"));
            dic1.Add("format", "json");
            dic1.Add("method", functions);
            if (cat_name != "" && cat_id != "")
            {
                dic1.Add(cat_name, HttpUtility.UrlDecode((cat_id)));
            }
            dic1.Add("timestamp", timestamp);
            // The result already holds the secret at both ends, so only the hash remains to
            // compute.
            string psname = signRequest(dic1, Helper.GetValue("AppSecret"), functions);
            string sign = SignSort.SysMd5(psname);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", functions);
            paras.Add("format", "json");
            if (cat_name != "" && cat_id != "")
            {
                paras.Add(cat_name, cat_id);
            }
            paras.Add("timestamp", timestamp);
            paras.Add("sign", sign);
            string provider = HttpHelper.Post(url, paras);
            return provider;
        }

        /// <summary>
        /// Joins the secret, then each key and its value in ordinal key order, then the secret
        /// again. Example: with a=1, b=2 and secret S the result is "Sa1b2S". An empty dictionary
        /// gives secret + secret.
        /// </summary>
        public static string signRequest(Dictionary<string, string> dic, string appSecret, string signMethod)
        {
            StringBuilder sb = new StringBuilder(appSecret);
            string[] keyArray = dic.Keys.ToArray();
            // Ordinal comparison puts uppercase before lowercase and does not depend on the
            // machine's culture, so the order is stable across machines.
            Array.Sort(keyArray, delegate (string a, string b) { return string.CompareOrdinal(a, b); });

            foreach (string key in keyArray)
            {
                sb.Append(key).Append(dic[key]);
            }
            sb.Append(appSecret);
            return sb.ToString();
        }

        /// <summary>
        /// Signs and posts the same field set as api_mgj, with the extra parameter decoded for
        /// signing only.
        /// </summary>
        public string api_mgjfahuo(string cat_name, string cat_id, string functions)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            Dictionary<string, string> signParas = new Dictionary<string, string>();
            signParas.Add("access_token", Helper.GetValue("access_token").ToLower());
            signParas.Add("app_key", Helper.GetValue("AppKey"));
            signParas.Add("format", "json");
            signParas.Add("method", functions);
            if (cat_name != "" && cat_id != "")
            {
                signParas.Add(cat_name, HttpUtility.UrlDecode(cat_id));
            }
            signParas.Add("timestamp", timestamp);
            string psname1 = signRequest(signParas, Helper.GetValue("AppSecret"), functions);
            string sign = SignSort.SysMd5(psname1);

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", functions);
            paras.Add("format", "json");
            if (cat_name != "" && cat_id != "")
            {
                paras.Add(cat_name, cat_id);
            }
            paras.Add("timestamp", timestamp);
            paras.Add("sign", sign);

            string provider = HttpHelper.Post(url, paras);
            return provider;
        }
        /// <summary>
        /// For methods that take no business parameters. It signs the seven fixed fields only.
        /// </summary>
        public string GetNoParmApi(string funstr)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + funstr);
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string psname = sign_s.GetSortSign();
            psname = Helper.GetValue("AppSecret") + psname + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(psname);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", funstr);
            paras.Add("format", "json");
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string provider = HttpHelper.Post(url, paras);
            return provider;
        }
        /// <summary>
        /// Same signing as GetApi. The parameters go through Post_Json instead of a form post.
        /// </summary>
        public string GetApi_json(string cat_name, string cat_id, string functions)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + functions);
            if (cat_name != "" && cat_id != "")
            {
                sign_s.Add(cat_name + HttpUtility.UrlDecode(cat_id));
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string psname = sign_s.GetSortSign();
            psname = Helper.GetValue("AppSecret") + psname + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(psname);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", functions);
            paras.Add("format", "json");
            if (cat_name != "" && cat_id != "")
            {
                paras.Add(cat_name, cat_id);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string provider = HttpHelper.Post_Json(url, paras);
            return provider;
        }

        public string GetApiBase(string cat_name, string cat_id, string functions)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + functions);
            if (cat_name != "" && cat_id != "")
            {
                sign_s.Add(cat_name + HttpUtility.UrlDecode(cat_id));
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string psname = sign_s.GetSortSign();
            psname = Helper.GetValue("AppSecret") + psname + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(psname);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", functions);
            paras.Add("format", "json");
            if (cat_name != "" && cat_id != "")
            {
                paras.Add(cat_name, cat_id);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            // Strips the enclosing double quotes from the body so callers can parse the JSON
            // inside it directly.
            string provider = HttpHelper.Post(url, paras).TrimStart('"').TrimEnd('"');
            return provider;
        }


        /// <summary>
        /// Every list entry is both signed and posted. A repeated name, or a name equal to a fixed
        /// key such as "method", makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public string GetApis(List<BaseModel> list, string functions)
        {
            string url = "https://openapi.mogujie.com/invoke";
            string timestamp = Helper.GetTimeStamp();
            SignSort sign_s = new SignSort();
            sign_s.Add("access_token" + Helper.GetValue("access_token").ToLower());
            sign_s.Add("app_key" + Helper.GetValue("AppKey"));
            sign_s.Add("formatjson");
            sign_s.Add("method" + functions);
            for (int i = 0; i < list.Count; i++)
            {
                // List values are signed as given, not URL-decoded as in the single-parameter
                // methods. A value that needs encoding on the wire may therefore yield a different
                // digest.
                sign_s.Add(list[i].name + list[i].value);
            }
            sign_s.Add("sign_methodmd5");
            sign_s.Add("timestamp" + timestamp);
            sign_s.Add("version1.0");
            string psname = sign_s.GetSortSign();
            psname = Helper.GetValue("AppSecret") + psname + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(psname);
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("access_token", Helper.GetValue("access_token").ToLower());
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("method", functions);
            paras.Add("format", "json");
            for (int i = 0; i < list.Count; i++)
            {
                paras.Add(list[i].name, list[i].value);
            }
            paras.Add("sign", sign);
            paras.Add("timestamp", timestamp);
            paras.Add("sign_method", "md5");
            paras.Add("version", "1.0");
            string provider = HttpHelper.Post(url, paras).TrimStart('"').TrimEnd('"');
            return provider;
        }


        /// <summary>
        /// One extra request parameter given as a name and a value.
        /// </summary>
        public class BaseModel
        {
            public string name { get; set; }
            public string value { get; set; }
        }
    }
}
