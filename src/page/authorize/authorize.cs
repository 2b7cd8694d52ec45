/*
 * Obtains and stores shop authorization tokens, keeping results in Helper settings and the static
 * cookie_str. shouquan exchanges a saved code through the single-argument GetAccess_token, which
 * trades the code for a token, confirms it with a shop lookup and, on an invalid-token reply, gets
 * a new code and token through gettoken before trying once more. The two-argument GetAccess_token
 * posts a code as JSON, saves the token, looks up the mall name and inserts or updates a Dg_Info
 * row in SQLite. refreshAccess_token renews the token from the saved refresh_token. The nested
 * classes are the JSON shapes the replies are read into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pdd.common;
using System.Net;
using Newtonsoft.Json;
using System.Timers;
using System.Web;

namespace page.authorize
{
    public class authorize
    {
        /// <summary>
        /// Shared state: gettoken sends it on both its requests, the two-argument GetAccess_token
        /// stores it with trailing semicolons removed, and the single-argument one reloads it from
        /// the Cookie setting after a successful exchange. It is public and static, so other code
        /// can also set it.
        /// </summary>
        public static string cookie_str = "";
        /// <summary>
        /// With a saved code, returns the exchange result ("success" or an error text); without
        /// one, opens the authorization step through Helper.OpenShouQuan and returns an empty
        /// string.
        /// </summary>
        public static string shouquan()
        {
            string res = "";
            if (!string.IsNullOrEmpty(Helper.GetValue("code")))
            {
                string code = Helper.GetValue("code");
                res = GetAccess_token(code);
            }
            else
            {
                Helper.OpenShouQuan();
            }
            return res;
        }
        /// <summary>
        /// Token reply read by the two-argument GetAccess_token; expires_in is added to the current
        /// timestamp, and owner_id becomes the Dp_id that keys the Dg_Info row.
        /// </summary>
        public class Pdd_Shouquan
        {
            public List<string> scope { get; set; }
            public string access_token { get; set; }
            public string expires_in { get; set; }
            public string refresh_token { get; set; }
            public string owner_id { get; set; }
            public string owner_name { get; set; }
        }
        /// <summary>
        /// Mall info reply; the name is used only when error_response is null and
        /// mall_info_get_response is present.
        /// </summary>
        public class Pdd_GetDpName
        {
            public Pdd_GetDpName1 mall_info_get_response { get; set; }
            public Error_response error_response { get; set; }

            public class Pdd_GetDpName1
            {
                public string logo { get; set; }
                public string mall_name { get; set; }
                public string mall_desc { get; set; }
            }
            public class Error_response
            {
                public string error_code { get; set; }
                public string error_msg { get; set; }
            }
        }

        //获取token
        public static string GetAccess_token(string code,string Bing_str)
        {
            // Posts client_id, client_secret, code, grant_type and redirect_uri as JSON to the url
            // setting. A reply without access_token returns a fixed failure text and saves
            // nothing. Otherwise all work runs in one try, so a failure such as Convert.ToInt32
            // overflow or a database error returns the exception message, and settings saved
            // before it stay saved. Bing_str "2" skips saving the token to settings but still does
            // the mall lookup and database write.
            string DpName = "";
            string url = Helper.GetValue("url");
            Dictionary<string, object> cshead2 = new Dictionary<string, object>();
            cshead2.Add("client_id", Helper.GetValue("client_id"));
            cshead2.Add("client_secret", Helper.GetValue("client_secret"));
            cshead2.Add("code", code);
            cshead2.Add("grant_type", "authorization_code");
            cshead2.Add("redirect_uri", "http://www.shop-auth.example/app/pdd/open.php");

            string returnstr = HttpHelper.Post_Json(url, cshead2);
            Pdd_Shouquan tokenReply = JsonConvert.DeserializeObject<Pdd_Shouquan>(returnstr);
            if (!string.IsNullOrEmpty(tokenReply.access_token))
            {
                try
                {
                    // Each GetTimeStamp result passes through Convert.ToInt32, which throws for
                    // text outside the Int32 range; e.g. now 1000 and expires_in 3600 give expire
                    // "4600".
                    string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(tokenReply.expires_in)).ToString();//绑定日期+expires_in=access_token到期时间戳
                    string ref_expire = (Convert.ToInt32(Helper.GetTimeStamp()) + 2591999).ToString();//刷新access_token到期时间戳

                    if (Bing_str != "2")
                    {
                        Helper.SaveValue("access_token", tokenReply.access_token);
                        Helper.SaveValue("expire", expire);
                        Helper.SaveValue("ref_expire", ref_expire);
                        Helper.SaveValue("refresh_token", tokenReply.refresh_token);
                        Helper.SaveValue("cookie", cookie_str.TrimEnd(';'));
                        Helper.SaveValue("Dp_ZH", tokenReply.owner_name);
                        Helper.SaveValue("Dp_id", tokenReply.owner_id);
                    }

                    Dictionary<string, object> GetDpNameParm = new Dictionary<string, object>();
                    GetDpNameParm.Add("type", "pdd.mall.info.get");
                    string DpStr = PddHelper.common_api_pdd(GetDpNameParm, 1,"");
                    Pdd_GetDpName GetDpModel = JsonConvert.DeserializeObject<Pdd_GetDpName>(DpStr);
                    if (GetDpModel.error_response == null && GetDpModel.mall_info_get_response != null)
                    {
                        DpName = GetDpModel.mall_info_get_response.mall_name;
                    }
                    // An error reply or missing mall data leaves DpName empty, and Dp_Name is
                    // saved either way, so an earlier name is replaced by an empty string.
                    Helper.SaveValue("Dp_Name", DpName);

                    // Ins_Dp and Update_Dp receive Pdd.Model.Dg_Model, not the nested
                    // authorize.Dg_Model.
                    Pdd.Model.Dg_Model dg_model = new Pdd.Model.Dg_Model();
                    dg_model.Dp_id = tokenReply.owner_id;
                    dg_model.Dp_no = tokenReply.owner_name;
                    dg_model.Dp_type = "1";
                    dg_model.ShouQuan_state = "1";
                    dg_model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(expire));
                    dg_model.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    dg_model.access_token = tokenReply.access_token;
                    dg_model.expire = expire;
                    dg_model.code = code;
                    dg_model.refresh_token = tokenReply.refresh_token;
                    dg_model.ref_expire = ref_expire;
                    dg_model.cookie = cookie_str.TrimEnd(';');
                    dg_model.Dp_name = DpName;
                    dg_model.ShuaXin_Guoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(ref_expire));

                    // Single quotes in owner_id are doubled and a null id becomes an empty string
                    // before it goes into the SQL text, e.g. a'b becomes a''b; the database name
                    // comes from the Dp_DbName setting.
                    System.Data.DataTable dt = Pdd.common.SQLiteHelper.QueryData("select * from Dg_Info where Dp_id='" + (tokenReply.owner_id ?? "").Replace("'", "''") + "'", Helper.GetValue("Dp_DbName"));
                    // No row with this Dp_id leads to an insert, an existing row to an update.
                    if (dt.Rows.Count == 0)
                    {
                        Helper.Ins_Dp(dg_model);
                    }
                    else
                    {
                        Helper.Update_Dp(dg_model);
                    }
                    return "success";
                }
                catch (Exception x)
                {
                    return x.Message;
                }
            }
            else
            {
                return "授权失败";
            }
        }
        public static string GetAccess_token(string code)
        {
            // Form-posts app_key, app_secret, redirect_uri, code and grant_type to the url
            // setting, then tests the token with the shop lookup method and saves only when both
            // replies report success. The token reply counts as success when ErrorMsg equals the
            // text ending in a full-width exclamation mark, the shop reply when status.msg equals
            // the shorter text without it; both are exact string matches.
            string url = Helper.GetValue("url");
            Dictionary<string, string> cshead = new Dictionary<string, string>();
            cshead.Add("app_key", Helper.GetValue("AppKey"));
            cshead.Add("app_secret", Helper.GetValue("AppSecret"));
            cshead.Add("redirect_uri", "http://www.shop-auth.example/app/open/mogujie/api.php");
            cshead.Add("code", code);
            cshead.Add("grant_type", "authorization_code");
            string returnstr = HttpHelper.Post(url, cshead).TrimStart('"').TrimEnd('"');
            MoGuJie_returnAccessToken tokenReply = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(returnstr);

            string url2 = "https://openapi.mogujie.com/invoke";
            string timestamp2 = Helper.GetTimeStamp();
            string appSecret = "YOUR_APP_SECRET";
            // The signed text lists the fields in ordinal key order, each name followed by its
            // value, between two copies of the local appSecret, not the AppSecret setting; e.g.
            // token t, key k, timestamp 5 and secret S give
            // "Saccess_tokentapp_keykformatjsonmethodxiaodian.shop.getshopsign_methodmd5timestamp5version1.0S".
            string signText = appSecret + string.Format(
                "access_token{0}app_key{1}formatjson" +
                "method{2}sign_methodmd5" +
                "timestamp{3}" +
                "version1.0{4}",
                tokenReply.access_token, Helper.GetValue("AppKey"),
                "xiaodian.shop.getshop",
                timestamp2, appSecret);

            // Encoding.Default depends on the runtime and system; BitConverter gives
            // dash-separated hex such as "0a-ff" style pairs "0A-FF", which becomes "0AFF" once
            // dashes are removed and letters uppercased.
            byte[] md5bytes2 = Encoding.Default.GetBytes(signText);
            System.Security.Cryptography.MD5 md52 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] output2 = md52.ComputeHash(md5bytes2);
            string md5str2 = BitConverter.ToString(output2).Replace("-", "").ToUpper();

            Dictionary<string, string> paras2 = new Dictionary<string, string>();
            paras2.Add("access_token", tokenReply.access_token);
            paras2.Add("app_key", Helper.GetValue("AppKey"));
            paras2.Add("method", "xiaodian.shop.getshop");
            paras2.Add("format", "json");
            paras2.Add("sign", md5str2);
            paras2.Add("timestamp", timestamp2);
            paras2.Add("sign_method", "md5");
            paras2.Add("version", "1.0");
            string returnstr2 = HttpHelper.Post(url2, paras2).TrimStart('"').TrimEnd('"');
            // The shop reply is read into the same class as the token reply; only status and
            // result.data are used from it.
            MoGuJie_returnAccessToken shopReply = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(returnstr2);

            if (shopReply.status.msg == "成功" && tokenReply.ErrorMsg == "成功！")
            {
                try
                {
                    // The "expire" setting holds now plus refresh_expires_in, an absolute time as in
                    // the other exchanges.
                    string refresh_expires_in = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(tokenReply.refresh_expires_in)).ToString();
                    Helper.SaveValue("access_token", tokenReply.access_token);
                    Helper.SaveValue("expire", refresh_expires_in);
                    Helper.SaveValue("refresh_token", tokenReply.refresh_token);
                    // Dp_name, with a lowercase n, gets the userlogincode and userpassword
                    // settings joined by "|", while Dp_Name gets the shop name.
                    Helper.SaveValue("Dp_name", Helper.GetValue("userlogincode") + "|" + Helper.GetValue("userpassword"));
                    Helper.SaveValue("Dp_Name", shopReply.result.data.name);
                    Helper.SaveValue("Dp_id", shopReply.result.data.shopId);
                    cookie_str = Helper.GetValue("Cookie");
                    return "success";
                }
                catch (Exception x)
                {
                    return x.Message;
                }
            }
            else
            {
                try
                {
                    // Only this exact status text leads to a retry; any other failure returns the
                    // shop status message below and saves nothing.
                    if (shopReply.status.msg == "参数校验失败:accessToken不合法")
                    {
                        string tokenJson = "";
                        // gettoken returns an empty string on failure, so the loop stops at the
                        // first non-empty token JSON, trying at most 30 times with no delay; an
                        // exception from gettoken ends the loop at once.
                        for (int i = 0; i < 30; i++)
                        {
                            tokenJson = gettoken();
                            if (tokenJson != "")
                            {
                                break;
                            }
                        }
                        // Any exception from here on reaches the outer catch, which shows a
                        // message box; the method then returns shopReply's status message, from
                        // the retried lookup if it completed, otherwise from the first.
                        tokenReply = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(tokenJson);

                        string url3 = "https://openapi.mogujie.com/invoke";
                        string timestamp3 = Helper.GetTimeStamp();
                        appSecret = "YOUR_APP_SECRET";
                        // Same signing as the first shop lookup, with the new token and a fresh
                        // timestamp.
                        signText = appSecret + string.Format(
                            "access_token{0}app_key{1}formatjson" +
                            "method{2}sign_methodmd5" +
                            "timestamp{3}" +
                            "version1.0{4}",
                            tokenReply.access_token, Helper.GetValue("AppKey"),
                            "xiaodian.shop.getshop",
                            timestamp3, appSecret);

                        byte[] md5bytes3 = Encoding.Default.GetBytes(signText);
                        System.Security.Cryptography.MD5 md53 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] output3 = md53.ComputeHash(md5bytes3);
                        string md5str3 = BitConverter.ToString(output3).Replace("-", "").ToUpper();

                        Dictionary<string, string> paras3 = new Dictionary<string, string>();
                        paras3.Add("access_token", tokenReply.access_token);
                        paras3.Add("app_key", Helper.GetValue("AppKey"));
                        paras3.Add("method", "xiaodian.shop.getshop");
                        paras3.Add("format", "json");
                        paras3.Add("sign", md5str3);
                        paras3.Add("timestamp", timestamp3);
                        paras3.Add("sign_method", "md5");
                        paras3.Add("version", "1.0");
                        returnstr2 = HttpHelper.Post(url3, paras3).TrimStart('"').TrimEnd('"');
                        shopReply = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(returnstr2);

                        // Saves exactly as the first success branch; if the retried lookup still
                        // fails, control falls through to return its status message.
                        if (shopReply.status.msg == "成功" && tokenReply.ErrorMsg == "成功！")
                        {
                            try
                            {
                                string refresh_expires_in = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(tokenReply.refresh_expires_in)).ToString();
                                Helper.SaveValue("access_token", tokenReply.access_token);
                                Helper.SaveValue("expire", refresh_expires_in);
                                Helper.SaveValue("refresh_token", tokenReply.refresh_token);
                                Helper.SaveValue("Dp_name", Helper.GetValue("userlogincode") + "|" + Helper.GetValue("userpassword"));
                                Helper.SaveValue("Dp_Name", shopReply.result.data.name);
                                Helper.SaveValue("Dp_id", shopReply.result.data.shopId);
                                cookie_str = Helper.GetValue("Cookie");
                                return "success";
                            }
                            catch (Exception x)
                            {
                                return x.Message;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("授权失败，请多试几次");
                }
                return shopReply.status.msg;
            }


        }

        /// <summary>
        /// Requests a code from the authorization endpoint, passing cookie_str to
        /// HttpHelper.HttpGet4, then requests a token for that code the same way. Returns the raw
        /// token JSON only when ErrorMsg equals the success text, otherwise an empty string.
        /// Nothing here catches exceptions, so a failed request or parse reaches the caller.
        /// </summary>
        public static string gettoken()
        {
            string res = "";

            string url = "https://oauth.mogujie.com/auth?response_type=code&app_key=YOUR_APP_KEY&redirect_uri=http%3A%2F%2Fwww.shop-auth.example%2Fapp%2Fopen%2Fmogujie%2Fapi.php&state=1";
            string codeJson = HttpHelper.HttpGet4(url, "", "", cookie_str, "");
            MoGuJie_returnCode codeReply = JsonConvert.DeserializeObject<MoGuJie_returnCode>(codeJson);
            // The code from the first reply goes into the query string without URL encoding.
            string tokenUrl = "https://oauth.mogujie.com/token?code=" + codeReply.code + "&grant_type=authorization_code&app_key=YOUR_APP_KEY&app_secret=YOUR_APP_SECRET&redirect_uri=http%3A%2F%2Fwww.shop-auth.example%2Fapp%2Fopen%2Fmogujie%2Fapi.php&state=1";
            string tokenJson = HttpHelper.HttpGet4(tokenUrl, "", "", cookie_str, "");
            MoGuJie_returnAccessToken tokenReply = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(tokenJson);
            if (tokenReply.ErrorMsg == "成功！")
            {
                res = tokenJson;
            }
            else
            {
                res = "";
            }
            return res;
        }
        public static void JumpWeb()
        {
            string durl = Helper.GetValue("GetCode_Url");
        }
        //刷新access_token
        public static void refreshAccess_token()
        {
            // Posts a refresh_token grant with app_key, app_secret and the saved refresh_token. A
            // reply containing the checked mismatch text opens the authorization step instead of
            // being parsed. On an ErrorMsg success the new access_token and refresh_token are
            // saved and expire receives refresh_expires_in as returned, not added to the current
            // timestamp as in the exchange methods; any other reply changes nothing and shows
            // nothing.
            string url = "https://oauth.mogujie.com/token";
            Dictionary<string, string> paras = new Dictionary<string, string>();
            paras.Add("app_key", Helper.GetValue("AppKey"));
            paras.Add("app_secret", Helper.GetValue("AppSecret"));
            paras.Add("grant_type", "refresh_token");
            paras.Add("refresh_token", Helper.GetValue("refresh_token"));

            string returnstr = HttpHelper.Post(url, paras);
            if (returnstr.Contains("不匹配"))
            {
                Helper.OpenShouQuan();
            }
            else
            {
                MoGuJie_returnAccessToken refreshReply = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(returnstr);

                if (refreshReply.ErrorMsg == "成功！")
                {
                    try
                    {
                        Helper.SaveValue("access_token", refreshReply.access_token);
                        Helper.SaveValue("expire", refreshReply.refresh_expires_in);
                        Helper.SaveValue("refresh_token", refreshReply.refresh_token);
                        string ref_expire = refreshReply.refresh_expires_in;
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show(x.Message);
                    }
                }
            }
        }
        public class yun_model
        {
            public string usertoken { get; set; }
            public string appid { get; set; }//应用标识
            public string atoken { get; set; }//应用atoken
            public string rtoken { get; set; }//应用rtoken
            public string atoken_expiration { get; set; }//atokken到期
            public string rtoken_expiration { get; set; }//rtoken到期
            public string app_opendate { get; set; }//应用开通日期
            public string app_expiration { get; set; }//应用到期
            public string bangding { get; set; }//商户绑定是否成功
            public string dataupdate_date { get; set; }//资料更新时间
            public string shopname { get; set; }//商户名称
            public string shopid { get; set; }//商户id
            public string shop_open_date { get; set; }//开店日期
            public string shop_category_main { get; set; }//店铺主营类目
            public string shop_category_main_name { get; set; }//店铺主营类目
            public string shop_mobilephone { get; set; }//店铺手机号
            public string submit { get; set; }//最后一次提交该数据的时间
            public string cookie { get; set; }//商户cookie
            public int origin { get; set; }//数据来源
            public int Dp_type { get; set; }//商铺类型
        }
        /// <summary>
        /// Names every field GetAccess_token sets on Pdd.Model.Dg_Model, plus id.
        /// </summary>
        public class Dg_Model
        {
            public int id { get; set; }//自动获取
            public string Dp_id { get; set; }//商铺ID
            public string Dp_no { get; set; }//商铺账号
            public string Dp_type { get; set; }//商铺类型
            public string ShouQuan_state { get; set; }//授权状态
            public string ShouQuanGuoqi_time { get; set; }//授权过期时间
            public string save_time { get; set; }//保存时间
            public string access_token { get; set; }//accesstoken
            public string code { get; set; }//code
            public string expire { get; set; }//授权时间戳
            public string refresh_token { get; set; }//刷新token
            public string ShuaXin_Guoqi_time { get; set; }//刷新token过期时间
            public string Dp_name { get; set; }//商铺名称
            public string cookie { get; set; }//cookie
            public string ref_expire { get; set; }
        }
        /// <summary>
        /// Serves both the token replies, from which the code reads ErrorMsg, access_token,
        /// refresh_token and refresh_expires_in at the top level, and the shop lookup reply, from
        /// which it reads status.msg and result.data; fields a reply lacks stay null.
        /// </summary>
        public class MoGuJie_returnAccessToken
        {
            public MoGuJie_status status { get; set; }
            public MoGuJie_result result { get; set; }
            public string ErrorMsg { get; set; }
            public string refresh_expires_in { get; set; }
            public string access_token { get; set; }
            public string refresh_token { get; set; }
            public string name { get; set; }
            public string shopId { get; set; }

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
                public List<string> subList { get; set; }
                public string name { get; set; }
                public string id { get; set; }
                public string sort { get; set; }
            }

        }
        /// <summary>
        /// Reply of the code request in gettoken; only code is read.
        /// </summary>
        public class MoGuJie_returnCode
        {
            public string code { get; set; }
            public string code_expires_in { get; set; }
            public string errorMsg { get; set; }
            public string redirect_url { get; set; }
            public string state { get; set; }
            public string statusCode { get; set; }
        }
    }
}
