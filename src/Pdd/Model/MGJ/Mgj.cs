/*
 * Sends signed POST requests to a remote open-API invoke endpoint and returns the raw response
 * text. Each request-sending method in CallAPI reads the access token, app key and AppSecret
 * through Helper.GetValue and takes one timestamp. It collects the fixed parameters plus any
 * business parameters and derives a sign. To do so it joins each key with its value (through
 * SignSort.GetSortSign, or through signRequest in api_mgj and api_mgjfahuo), wraps the result in
 * AppSecret on both ends and hashes it with SignSort.SysMd5. The same parameters, with sign added,
 * then go to HttpHelper. The classes after CallAPI are property bags for an access-token reply
 * with nested status, result, shop data and categories.
 */
using SignSort = page.SignSort;
using Pdd.common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace Pdd.Model.MGJ
{
    /// <summary>
    /// Keeps no fields, so instances are interchangeable. Each request method captures its
    /// timestamp once and reuses it, which keeps the signed timestamp identical to the posted one.
    /// </summary>
    public class CallAPI
    {
        /// <summary>
        /// Signs seven fixed entries plus at most one business parameter, each handed to SignSort
        /// as a key glued directly to its value (for example "formatjson"), then posts the same
        /// keys as separate fields with sign added. The business parameter is used only when
        /// neither name nor value is the empty string; if either is "", it is left out of both the
        /// signature and the post, so the two stay in step.
        /// </summary>
        public string GetApi(string paramName, string paramValue, string method)
        {

            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();
            SignSort sortObj = new SignSort();
            // The token is lowercased here and again when posted, so the signed value equals the
            // sent value.
            sortObj.Add("access_token" + Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            sortObj.Add("app_key" + Helper.GetValue("AppKey"));//分配的app_key
            sortObj.Add("formatjson");//固定为json
            sortObj.Add("method" + method);//接口方法名
            if (paramName != "" && paramValue != "")
            {
                // The signature uses the URL-decoded value while the posted field keeps paramValue
                // as given; for example paramValue "a%20b" is signed as "a b" but sent as "a%20b".
                sortObj.Add(paramName + HttpUtility.UrlDecode(paramValue));
            }
            sortObj.Add("sign_methodmd5");//签名方式
            sortObj.Add("timestamp" + timestamp);//当前时间戳
            sortObj.Add("version1.0");//API协议版本，可选值:1.0
            string signText = sortObj.GetSortSign();
            // AppSecret is placed on both ends of the joined text before hashing; with secret S
            // and joined text X the hashed input is "SXS".
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            if (paramName != "" && paramValue != "")
            {
                dict.Add(paramName, paramValue);
            }
            // sign is computed before it is added here and is never part of the text it was
            // computed from.
            dict.Add("sign", sign);
            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign_method", "md5");//签名方式
            dict.Add("version", "1.0");//API协议版本，可选值:1.0
            // The response is returned unparsed, so callers must interpret it themselves.
            string returnVal = HttpHelper.Post(url, dict);
            return returnVal;

        }
        /// <summary>
        /// Builds the signature with signRequest over a dictionary instead of SignSort, and leaves
        /// sign_method and version out of both the signed set and the posted fields, so the posted
        /// set is exactly the signed set plus sign.
        /// </summary>
        public string api_mgj(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();


            // Dictionary.Add throws if paramName equals one of the fixed keys such as "method" or
            // "timestamp".
            Dictionary<string, string> signParas = new Dictionary<string, string>();
            signParas.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            signParas.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            signParas.Add("format", "json");//固定为json
            signParas.Add("method",  method);//接口方法名
            if (paramName != "" && paramValue != "")
            {
                // As in GetApi, the decoded value is signed while the raw value is posted below.
                signParas.Add(paramName, HttpUtility.UrlDecode(paramValue));
            }
            signParas.Add("timestamp", timestamp);//当前时间戳
            string signText = signRequest(signParas, Helper.GetValue("AppSecret"), method);


            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            if (paramName != "" && paramValue != "")
            {
                dict.Add(paramName, paramValue);
            }

            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign", sign);
            string returnVal = HttpHelper.Post(url, dict);
            return returnVal;

        }
        /// <summary>
        /// 拼接待签名的字符串
        /// </summary>
        /// <param name="dic">请求参数的key、value字典</param>
        /// <param name="appSecret">密钥</param>
        /// <param name="signMethod">接口方法名</param>
        /// <returns>待签名的字符串</returns>
        public static string signRequest(Dictionary<string, string> dic, string appSecret, string signMethod)
        {
            // Builds the text that is hashed: the secret, then every key immediately followed by
            // its value in ordinal key order, then the secret again. For example, {method: m.get,
            // format: json, app_key: k} with secret S gives "Sapp_keykformatjsonmethodm.getS".
            StringBuilder query = new StringBuilder(appSecret);
            string[] keys = dic.Keys.ToArray();
            // Ordinal comparison orders by UTF-16 code unit, independent of culture. Uppercase
            // letters sort before lowercase and "_" (0x5F) sorts before any lowercase letter;
            // "access_token" precedes "app_key" because 'c' comes before 'p'.
            Array.Sort(keys, (string a, string b) => { return string.CompareOrdinal(a, b); });

            //参数名和参数值连接到一起
            foreach (var key in keys)
            {
                // No separator is inserted between key and value or between pairs. An empty
                // dictionary yields the secret written twice.
                query.Append(key).Append(dic[key]);
            }

            //两边加密钥
            query.Append(appSecret);

            return query.ToString();
        }
        /// <summary>
        /// Builds, signs and posts exactly as api_mgj does, with the same parameter set and the
        /// same HttpHelper.Post call.
        /// </summary>
        public string api_mgjfahuo(string paramName, string paramValue, string method)
        {
            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();


            Dictionary<string, string> signParas = new Dictionary<string, string>();
            signParas.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            signParas.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            signParas.Add("format", "json");//固定为json
            signParas.Add("method", method);//接口方法名
            if (paramName != "" && paramValue != "")
            {
                signParas.Add(paramName, HttpUtility.UrlDecode(paramValue));
            }
            signParas.Add("timestamp", timestamp);//当前时间戳
            string signText = signRequest(signParas, Helper.GetValue("AppSecret"), method);


            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            if (paramName != "" && paramValue != "")
            {
                dict.Add(paramName, paramValue);
            }

            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign", sign);
            string returnVal = HttpHelper.Post(url, dict);
            return returnVal;

        }

        /// <summary>
        /// Performs the same seven-entry signature and post as GetApi without a business parameter,
        /// so it matches GetApi called with an empty paramName.
        /// </summary>
        public string GetNoParmApi(string method)
        {
            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();
            SignSort sortObj = new SignSort();
            sortObj.Add("access_token" + Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            sortObj.Add("app_key" + Helper.GetValue("AppKey"));//分配的app_key
            sortObj.Add("formatjson");//固定为json
            sortObj.Add("method" + method);//接口方法名
            sortObj.Add("sign_methodmd5");//签名方式
            sortObj.Add("timestamp" + timestamp);//当前时间戳
            sortObj.Add("version1.0");//API协议版本，可选值:1.0
            string signText = sortObj.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            dict.Add("sign", sign);
            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign_method", "md5");//签名方式
            dict.Add("version", "1.0");//API协议版本，可选值:1.0
            string returnVal = HttpHelper.Post(url, dict);
            return returnVal;

        }


        /// <summary>
        /// Uses the same signing and parameters as GetApi; only the transport differs, handing the
        /// dictionary to HttpHelper.Post_Json instead of HttpHelper.Post.
        /// </summary>
        public string GetApi_json(string paramName, string paramValue, string method)
        {

            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();
            SignSort sortObj = new SignSort();
            sortObj.Add("access_token" + Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            sortObj.Add("app_key" + Helper.GetValue("AppKey"));//分配的app_key
            sortObj.Add("formatjson");//固定为json
            sortObj.Add("method" + method);//接口方法名
            if (paramName != "" && paramValue != "")
            {
                sortObj.Add(paramName + HttpUtility.UrlDecode(paramValue));
            }
            sortObj.Add("sign_methodmd5");//签名方式
            sortObj.Add("timestamp" + timestamp);//当前时间戳
            sortObj.Add("version1.0");//API协议版本，可选值:1.0
            string signText = sortObj.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            if (paramName != "" && paramValue != "")
            {
                dict.Add(paramName, paramValue);
            }
            dict.Add("sign", sign);
            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign_method", "md5");//签名方式
            dict.Add("version", "1.0");//API协议版本，可选值:1.0
            string returnVal = HttpHelper.Post_Json(url, dict);
            return returnVal;

        }
        /// <summary>
        /// Sends the same request as GetApi; the difference is that double quotes surrounding the
        /// response text are stripped before returning.
        /// </summary>
        public string GetApiBase(string paramName, string paramValue, string method)
        {

            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();
            SignSort sortObj = new SignSort();
            sortObj.Add("access_token" + Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            sortObj.Add("app_key" + Helper.GetValue("AppKey"));//分配的app_key
            sortObj.Add("formatjson");//固定为json
            sortObj.Add("method" + method);//接口方法名
            if (paramName != "" && paramValue != "")
            {
                sortObj.Add(paramName + HttpUtility.UrlDecode(paramValue));
            }
            sortObj.Add("sign_methodmd5");//签名方式
            sortObj.Add("timestamp" + timestamp);//当前时间戳
            sortObj.Add("version1.0");//API协议版本，可选值:1.0
            string signText = sortObj.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            if (paramName != "" && paramValue != "")
            {
                dict.Add(paramName, paramValue);
            }
            dict.Add("sign", sign);
            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign_method", "md5");//签名方式
            dict.Add("version", "1.0");//API协议版本，可选值:1.0
            // TrimStart and TrimEnd remove every leading and trailing '"', not just one pair; for
            // example "\"\"ok\"" becomes ok. A response without surrounding quotes is returned
            // unchanged.
            string returnVal = HttpHelper.Post(url, dict).TrimStart('"').TrimEnd('"');
            return returnVal;

        }
        /// <summary>
        /// Accepts any number of business parameters: each BaseModel's name and value are signed as
        /// one joined string and posted as one field. Unlike GetApi, values are not URL-decoded
        /// before signing. An empty list sends only the fixed parameters, and a null list fails at
        /// list.Count with a NullReferenceException.
        /// </summary>
        public string GetApis(List<BaseModel> list, string method)
        {

            string url = "https://openapi.mogujie.com/invoke";//请求的API地址
            string timestamp = Helper.GetTimeStamp();
            SignSort sortObj = new SignSort();
            sortObj.Add("access_token" + Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            sortObj.Add("app_key" + Helper.GetValue("AppKey"));//分配的app_key
            sortObj.Add("formatjson");//固定为json
            sortObj.Add("method" + method);//接口方法名
            for (int i = 0; i < list.Count; i++)
            {
                // The same list is read again below to post each pair, so the signed and sent
                // values are identical.
                sortObj.Add(list[i].name + list[i].value);
            }
            sortObj.Add("sign_methodmd5");//签名方式
            sortObj.Add("timestamp" + timestamp);//当前时间戳
            sortObj.Add("version1.0");//API协议版本，可选值:1.0
            string signText = sortObj.GetSortSign();
            signText = Helper.GetValue("AppSecret") + signText + Helper.GetValue("AppSecret");
            string sign = SignSort.SysMd5(signText);//sign值，32位小写签名
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("access_token", Helper.GetValue("access_token").ToLower());//商家OAuth授权码
            dict.Add("app_key", Helper.GetValue("AppKey"));//分配的app_key
            dict.Add("method", method);//接口方法名
            dict.Add("format", "json");//固定为json
            for (int i = 0; i < list.Count; i++)
            {
                // Dictionary.Add throws ArgumentException when two list entries share a name or a
                // name equals a fixed key such as "sign" or "method".
                dict.Add(list[i].name, list[i].value);
            }
            dict.Add("sign", sign);
            dict.Add("timestamp", timestamp);//当前时间戳
            dict.Add("sign_method", "md5");//签名方式
            dict.Add("version", "1.0");//API协议版本，可选值:1.0
            // Quotes are trimmed from the response in the same way as in GetApiBase.
            string returnVal = HttpHelper.Post(url, dict).TrimStart('"').TrimEnd('"');
            return returnVal;

        }
    }

    /// <summary>
    /// Property bag for an access-token reply. Token fields appear both at this level and inside
    /// result, and status carries the outcome code and messages.
    /// </summary>
    public class MoGuJie_returnAccessToken
    {
        public MoGuJie_status status { get; set; }
        public MoGuJie_result result { get; set; }
        public string ErrorMsg { get; set; }
        /// <summary>
        /// refresh_expires_in is a string here and in MoGuJie_result, so any numeric use needs
        /// parsing first.
        /// </summary>
        public string refresh_expires_in { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string name { get; set; }
        public string shopId { get; set; }
    }
    public class MoGuJie_status
    {
        public int status_code { get; set; }
        public string status_reason { get; set; }
        public string errorMsg { get; set; }
        public string msg { get; set; }
        public string code { get; set; }
    }
    public class MoGuJie_result
    {
        public string access_token { get; set; }
        public string refresh_expires_in { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        public string shop_name { get; set; }
        public string scope { get; set; }
        public string shop_logo { get; set; }
        /// <summary>
        /// data nests the shop identity and a category list.
        /// </summary>
        public MoGuJie_data data { get; set; }
    }
    public class MoGuJie_data
    {
        public string name { get; set; }
        public string shopId { get; set; }
        public string categoryId { get; set; }
        public string parentId { get; set; }
        public List<MoGuJie_Category> category { get; set; }
    }
    public class MoGuJie_Category
    {
        /// <summary>
        /// subList holds plain strings rather than nested MoGuJie_Category objects, so this model
        /// has only two levels of categories.
        /// </summary>
        public List<string> subList { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string sort { get; set; }
    }
}
