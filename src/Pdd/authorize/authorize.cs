/*
 * Exchanges an authorization code from one of four shop platforms for access and refresh tokens,
 * passes them to Helper.SaveValue, and inserts or updates the shop's row in the Dg_info table of
 * the SQLite database named by the Dp_DbName setting. shouquan reads the pingtaishouquan and code
 * settings and routes to the matching Get*Access_token method, and each of those writes the same
 * number into Dp_type. Without a code, shouquan opens the authorization window instead. The
 * refresh methods later renew tokens for three of the platforms. One re-saves everything like the
 * first exchange; the other two update only the token columns of the row found by refresh token.
 * The static cookie_str is shared by all of them and is copied into both the settings and each
 * row.
 */
using Newtonsoft.Json;
using Pdd.common;
using Pdd.Model;
using Pdd.Model.Pdd;
using Pdd.Model.CCJ;
using Pdd.Model.MGJ;
using Pdd.Model.WeiDian;
using daigou.Model.CCJ;
using PTTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Pdd.authorize
{
    /// <summary>
    /// Holds only static members, so cookie_str and dic_cookie_str keep their values across every
    /// call in the process.
    /// </summary>
    public class authorize
    {
        /// <summary>
        /// Returns the chosen method's result, either "success" or a message. It stays "" when the
        /// code setting is empty or pingtaishouquan is none of "1" to "4". Bing_str reaches only
        /// the two methods that take it.
        /// </summary>
        public static string shouquan(string Bing_str)
        {
            string pingtaishouquan = Helper.GetValue("pingtaishouquan");

            string shouquantatu = "";

            // A null or empty code setting means no exchange can happen, so control goes to the
            // else branch.
            if (!string.IsNullOrEmpty(Helper.GetValue("code")))
            {
                string code = Helper.GetValue("code");

                if (pingtaishouquan == "1")
                {
                    shouquantatu = GetAccess_token(code, Bing_str);
                }
                else if (pingtaishouquan == "3")
                {
                    shouquantatu = GetweidianAccess_token(code, Bing_str);
                }
                else if (pingtaishouquan == "2")
                {
                    shouquantatu = GetmgjAccess_token(code);
                }
                else if (pingtaishouquan == "4")
                {
                    shouquantatu = GetccjAccess_token(code);
                }

            }
            else
            {
                // state is reset to "0" before Helper.OpenShouQuan runs; nothing is exchanged on
                // this path and "" is returned.
                GlobalParams.state = "0";
                Helper.OpenShouQuan();
            }

            return shouquantatu;

        }

        /// <summary>
        /// Trades the code for tokens through the getshouquan endpoint, asks for the mall name,
        /// then stores everything and upserts the row with Dp_type "1". Returns "success", the text
        /// of an exception raised while saving, or the fixed failure text when no access_token came
        /// back.
        /// </summary>
        public static string GetAccess_token(string code, string Bing_str)
        {
            string Mendian_name = "";

            string url = Helper.GetValue("url");

            string json = "";

            // Makes up to five attempts, and an empty reply waits one second before the next. Five
            // empty replies cost about five seconds of sleeping and leave json as "", which parses
            // to null and ends in the failure text.
            for (var i = 0; i < 5; i++)
            {
                string url1 = "https://api.orderhelper.example/app/getshouquan.php";

                // medalid takes element 1 of GlobalParams.banben_Array, so that array needs at
                // least two entries.
                string data1 = "usertoken=" + GlobalParams.usertoken + "&medalid=" + GlobalParams.banben_Array[1] + "&grant_type=authorization_code&code=" + code;

                json = HttpHelper.HttpPost(url1, data1, "utf-8");

                if (json != "")
                {

                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }



            Pdd_Shouquan obj = JsonConvert.DeserializeObject<Pdd_Shouquan>(json);



            if (obj != null && !string.IsNullOrEmpty(obj.access_token))
            {
                try
                {
                    // If GetTimeStamp returns "1700000000" and expires_in is 86400, expire is
                    // "1700086400". ref_expire adds the fixed 2591999 instead, giving
                    // "1702591999". Both are kept as strings.
                    string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.expires_in)).ToString();

                    string ref_expire = (Convert.ToInt32(Helper.GetTimeStamp()) + 2591999).ToString();

                    // With Bing_str "2" these current-shop settings are left as they were, but
                    // Dp_Name is still saved and the shop's row is still written below.
                    if (Bing_str != "2")
                    {
                        Helper.SaveValue("access_token", obj.access_token);
                        Helper.SaveValue("expire", expire);
                        Helper.SaveValue("ref_expire", ref_expire);
                        Helper.SaveValue("refresh_token", obj.refresh_token);
                        // cookie_str is stored with trailing semicolons removed, holding whatever
                        // the shared field contains at this moment.
                        Helper.SaveValue("cookie", cookie_str.TrimEnd(';'));

                        Helper.SaveValue("Dp_ZH", obj.owner_name);
                        Helper.SaveValue("Dp_id", obj.owner_id);
                    }


                    Dictionary<string, object> System_Api_Values = new Dictionary<string, object>();

                    System_Api_Values.Add("type", "pdd.mall.info.get");

                    // The mall lookup runs after the token settings above are saved, or left alone
                    // when Bing_str is "2", and its reply supplies the shop name.
                    string strInfo = PddHelper.common_api_pdd(System_Api_Values, 1);

                    Pdd_GetDpName jiekou_GetDpName = JsonConvert.DeserializeObject<Pdd_GetDpName>(strInfo);

                    // An error_response or a missing mall_info_get_response leaves Mendian_name as
                    // "", and that empty name is still saved and written to the row.
                    if (jiekou_GetDpName.error_response == null)
                    {
                        if (jiekou_GetDpName.mall_info_get_response != null)
                        {

                            Mendian_name = jiekou_GetDpName.mall_info_get_response.mall_name;
                        }

                    }

                    Helper.SaveValue("Dp_Name", Mendian_name);




                    Dg_Model add_model = new Dg_Model();

                    add_model.Dp_id = obj.owner_id;
                    add_model.Dp_no = obj.owner_name;
                    add_model.Dp_type = "1";

                    add_model.ShouQuan_state = "1";



                    // ShiJianChuoZhuanHuan receives the same expire number computed above, so the
                    // row holds both the raw string and its converted form.
                    add_model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(expire));

                    add_model.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    add_model.access_token = obj.access_token;
                    add_model.expire = expire;
                    add_model.code = code;
                    add_model.refresh_token = obj.refresh_token;
                    add_model.ref_expire = ref_expire;
                    add_model.cookie = cookie_str.TrimEnd(';');

                    add_model.Dp_name = Mendian_name;

                    add_model.ShuaXin_Guoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(ref_expire));



                    // SqlText doubles any quotes in owner_id. If one or more rows already have
                    // that Dp_id the row is updated, otherwise a new one is inserted, so shops are
                    // keyed by Dp_id.
                    DataTable dt_sel = SQLiteHelper.QueryData("select * from Dg_info where Dp_id='" + SqlText(obj.owner_id) + "'", Helper.GetValue("Dp_DbName"));

                    if (dt_sel.Rows.Count == 0)
                    {
                        Helper.Ins_Dp(add_model);
                    }
                    else
                    {
                        Helper.Update_Dp(add_model);
                    }





                    return "success";
                }
                catch (Exception ex)
                {
                    // Settings saved before the failing step stay saved, and the Dg_info row may
                    // not have been written.
                    return ex.Message;
                }
            }
            else
            {
                return "授权失败";

            }
        }

        #region 微店获取Access_token
        /// <summary>
        /// Posts the code with the app_id and app_secret settings to the url setting, stores the
        /// returned tokens and shop name, and upserts the row with Dp_type "3". zh and mima fill
        /// the row's phone and password. Returns "success", an exception message, or the failure
        /// reason below.
        /// </summary>
        public static string GetweidianAccess_token(string code, string Bing_str, string zh = "", string mima = "")
        {
            string url = Helper.GetValue("url");

            Dictionary<string, object> json_value = new Dictionary<string, object>();

            json_value.Add("appkey", Helper.GetValue("app_id"));
            json_value.Add("secret", Helper.GetValue("app_secret"));

            json_value.Add("code", code);
            json_value.Add("grant_type", "authorization_code");

            // TrimStart and TrimEnd strip every leading and trailing double quote, so a body that
            // arrives wrapped in quote characters is parsed as the bare text inside.
            string strM = HttpHelper.Post(url, json_value).TrimStart('"').TrimEnd('"');

            WeiDian_returnAccessToken obj = JsonConvert.DeserializeObject<WeiDian_returnAccessToken>(strM);

            // Each dic_cookie_str pair is appended to the existing cookie_str before the result is
            // checked, so this happens even on failure. Starting from "" with pairs a=1 and b=2,
            // it gives "a=1; b=2; ".
            foreach (var item in dic_cookie_str.Keys)
            {
                cookie_str = cookie_str + item + "=" + dic_cookie_str[item] + "; ";
            }

            // An empty body parses to null, and the exchange has failed.
            if (obj != null && obj.status.status_reason == "success")
            {
                try
                {
                    // expire_in comes from result here. ref_expire uses the same fixed addition as
                    // the other exchanges.
                    string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.result.expire_in)).ToString();

                    string ref_expire = (Convert.ToInt32(Helper.GetTimeStamp()) + 2591999).ToString();

                    // Bing_str "2" skips only these settings; the row is still inserted or
                    // updated.
                    if (Bing_str != "2")
                    {
                        Helper.SaveValue("access_token", obj.result.access_token);
                        Helper.SaveValue("expire", expire);
                        Helper.SaveValue("refresh_token", obj.result.refresh_token);
                        // Trimming the space and then the semicolon turns "a=1; b=2; " into "a=1;
                        // b=2" under the Cookie_str key, while the row below trims only
                        // semicolons.
                        Helper.SaveValue("Cookie_str", cookie_str.TrimEnd(' ').TrimEnd(';'));

                        // shop_name fills Dp_Name here and both Dp_no and Dp_name in the row;
                        // openid serves as the shop id.
                        Helper.SaveValue("Dp_Name", obj.result.shop_name);

                        Helper.SaveValue("Dp_id", obj.result.openid);
                    }


                    Dg_Model add_model = new Dg_Model();

                    add_model.Dp_id = obj.result.openid;
                    add_model.Dp_no = obj.result.shop_name;
                    add_model.Dp_type = "3";

                    add_model.ShouQuan_state = "1";

                    add_model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(expire));

                    add_model.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    add_model.access_token = obj.result.access_token;
                    add_model.expire = expire;
                    add_model.code = code;
                    add_model.Dp_name = obj.result.shop_name;
                    add_model.refresh_token = obj.result.refresh_token;
                    add_model.ref_expire = ref_expire;
                    add_model.cookie = cookie_str.TrimEnd(';');

                    add_model.ShuaXin_Guoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(ref_expire));
                    // phone and password come straight from the optional arguments, so they are ""
                    // when shouquan is the caller.
                    add_model.phone = zh;
                    add_model.password = mima;


                    // Rows here are matched by phone and updated through Update_Dp_auto. Without a
                    // phone (zh empty, as shouquan calls it), only this shop's own row among them
                    // counts, and it is updated by its Dp_id.
                    DataTable dt_sel = SQLiteHelper.QueryData("select * from Dg_info where phone='" + SqlText(zh) + "'", Helper.GetValue("Dp_DbName"));

                    // DataTable.Select with an empty filter returns every row, so when zh is given
                    // the test reduces to whether the query found any row with that phone.
                    if (dt_sel.Select(zh == "" ? "Dp_id='" + SqlText(obj.result.openid) + "'" : "").Length == 0)
                    {
                        Helper.Ins_Dp(add_model);
                    }
                    else if (zh == "")
                    {
                        Helper.Update_Dp(add_model);
                    }
                    else
                    {
                        Helper.Update_Dp_auto(add_model);
                    }

                    return "success";
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            else
            {
                // On failure the platform's own status_reason is returned instead of a fixed
                // message, when there is one.
                return obj == null ? "授权失败" : obj.status.status_reason;
            }
        }
        #endregion

        /// <summary>
        /// 蘑菇街
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetmgjAccess_token(string code)
        {
            // Makes two calls. The code is first exchanged at the url setting, then the new
            // access_token signs a shop lookup against the open API, whose reply gives the shop id
            // and name.
            string url = Helper.GetValue("url");

            Dictionary<string, object> json_value = new Dictionary<string, object>();

            json_value.Add("app_key", Helper.GetValue("AppKey"));
            json_value.Add("app_secret", Helper.GetValue("AppSecret"));
            // The redirect_uri sent with the exchange is fixed in code rather than read from
            // settings.
            json_value.Add("redirect_uri", "http://api.orderhelper.example/app/open/mogujie/api.php");

            json_value.Add("code", code);
            json_value.Add("grant_type", "authorization_code");

            string strM = HttpHelper.Post(url, json_value).TrimStart('"').TrimEnd('"');

            MoGuJie_returnAccessToken obj = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(strM);

            string url1 = "https://openapi.mogujie.com/invoke";

            // The timestamp is read once and used both inside the signature and as the sent
            // parameter, so the two match.
            string timestamp = Helper.GetTimeStamp();
            string secret = Helper.GetValue("AppSecret");

            // The signed text is the secret, then each parameter name directly followed by its
            // value in alphabetical name order (access_token, app_key, format, method,
            // sign_method, timestamp, version), then the secret again. sign itself is left out,
            // and any change to the parameters below must be mirrored here.
            string signText = secret + "access_token" + obj.access_token + "app_key" + Helper.GetValue("AppKey") + "formatjsonmethodxiaodian.shop.getshopsign_methodmd5timestamp" + timestamp + "version1.0" + secret;

            // The bytes come from Encoding.Default, so any non-ASCII character in the values
            // hashes according to that encoding.
            byte[] md5bytes = Encoding.Default.GetBytes(signText);

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            byte[] output = md5.ComputeHash(md5bytes);

            // BitConverter gives hyphenated hex such as "AB-0C", and removing the hyphens gives
            // "AB0C". The 16-byte MD5 becomes 32 characters.
            string sign = BitConverter.ToString(output).Replace("-", "").ToUpper();


            Dictionary<string, object> json_value1 = new Dictionary<string, object>();

            json_value1.Add("access_token", obj.access_token);
            json_value1.Add("app_key", Helper.GetValue("AppKey"));
            json_value1.Add("method", "xiaodian.shop.getshop");
            json_value1.Add("format", "json");
            json_value1.Add("sign", sign);
            json_value1.Add("timestamp", timestamp);
            json_value1.Add("sign_method", "md5");
            json_value1.Add("version", "1.0");

            string strM1 = HttpHelper.Post(url1, json_value1).TrimStart('"').TrimEnd('"');

            // The shop reply is parsed into the same MoGuJie_returnAccessToken type and read
            // through its status and result.data members.
            MoGuJie_returnAccessToken obj1 = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(strM1);




            // Success needs both replies: the lookup's status.msg and the exchange's ErrorMsg must
            // each equal their fixed success text exactly.
            if (obj1.status.msg == "成功" && obj.ErrorMsg == "成功！")
            {
                try
                {

                    // The lifetime in seconds is added to now, as in the other exchanges and the
                    // refresh, and converted as a timestamp below.
                    string refresh_expires_in = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.refresh_expires_in)).ToString();


                    // expire here holds the refresh_expires_in based value. This method saves no
                    // ref_expire, and the row's ref_expire and ShuaXin_Guoqi_time stay unset.
                    Helper.SaveValue("access_token", obj.access_token);
                    Helper.SaveValue("expire", refresh_expires_in);
                    Helper.SaveValue("refresh_token", obj.refresh_token);

                    Helper.SaveValue("Dp_Name", obj1.result.data.name);
                    Helper.SaveValue("Dp_id", obj1.result.data.shopId);
                    // cookie_str goes under the "Cookie" key, not the lowercase "cookie" the other
                    // methods use. It is then reassigned from Helper.GetValue("Cookie"), and the
                    // row takes that value untrimmed.
                    Helper.SaveValue("Cookie", cookie_str);
                    cookie_str = Helper.GetValue("Cookie");


                    Dg_Model add_model = new Dg_Model();

                    add_model.Dp_id = obj1.result.data.shopId;
                    add_model.Dp_no = obj1.result.data.name;
                    add_model.Dp_name = obj1.result.data.name;
                    add_model.Dp_type = "2";

                    add_model.ShouQuan_state = "1";



                    add_model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(refresh_expires_in));

                    add_model.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    add_model.access_token = obj.access_token;
                    add_model.expire = refresh_expires_in;
                    add_model.code = code;
                    add_model.refresh_token = obj.refresh_token;

                    add_model.cookie = cookie_str;






                    // The row is keyed by the shopId from the lookup reply, not by anything in the
                    // token reply.
                    DataTable dt_sel = SQLiteHelper.QueryData("select * from Dg_info where Dp_id='" + SqlText(obj1.result.data.shopId) + "'", Helper.GetValue("Dp_DbName"));

                    if (dt_sel.Rows.Count == 0)
                    {
                        Helper.Ins_Dp(add_model);
                    }
                    else
                    {
                        Helper.Update_Dp(add_model);
                    }


                    return "success";
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            else
            {
                // Only this one invalid-token message also shows a MessageBox; every failure
                // returns obj1.status.msg.
                if(obj1.status.msg== "参数校验失败:accessToken不合法")
                {
                    MessageBox.Show("操作失败,请您重新授权登录！");
                }
                return obj1.status.msg;
                
            }
        }



        /// <summary>
        /// Exchanges the code with form fields and stores the tokens and shop id. It then takes the
        /// shop name from a seller page fetched with the saved cookie and upserts the row with
        /// Dp_type "4". Returns "success", an exception message, or the fixed failure text.
        /// </summary>
        public static string GetccjAccess_token(string code)
        {
            string url = "http://open.chuchujie.com/index.php/Auth/Auth/token";

            // A literal "&state=STATE" is removed from the code first, so "abc&state=STATE" is
            // sent as "abc".
            string json = "app_id=" + "YOUR_CHUCHUJIE_APP_ID" + "&app_secret=" + "YOUR_CHUCHUJIE_APP_SECRET" + "&code=" + code.Replace("&state=STATE","") + "&response_type=" + "access_token";

            string strM = HttpHelper.HttpPost(url, json, "utf-8");

            Pdd.Model.CCJ.chuchujieshouquan obj = JsonConvert.DeserializeObject<Pdd.Model.CCJ.chuchujieshouquan>(strM);

            if (!string.IsNullOrEmpty(obj.data.access_token))
            {
                try
                {
                    string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.data.expire)).ToString();

                    string ref_expire = (Convert.ToInt32(Helper.GetTimeStamp()) + 2591999).ToString();

                    Helper.SaveValue("access_token", obj.data.access_token);
                    Helper.SaveValue("expire", expire);
                    Helper.SaveValue("ref_expire", ref_expire);
                    Helper.SaveValue("refresh_token", obj.data.refresh_token);
                    Helper.SaveValue("cookie", cookie_str.TrimEnd(';'));

                    Helper.SaveValue("Dp_id", obj.data.shop_id);
                    // Dp_Name starts as the shop id and is replaced below only when a name is
                    // found in the seller page.
                    Helper.SaveValue("Dp_Name", obj.data.shop_id);




                    //获取店铺信息

                    string url1 = "http://seller.chuchujie.com/sqe.php?s=/Product/view_defaultproductlist";

                    // The page request uses the cookie setting that was passed to SaveValue from
                    // cookie_str a few lines above.
                    string CookieValue = Helper.GetValue("cookie");

                    string sellerPage = HttpHelper.HttpGet4(url1, "", "", CookieValue, "");

                    string start = "user_model_data";
                    string end = "current_user";

                    // The first text between "user_model_data" and "current_user" is taken. Within
                    // it, the text between "('" and "')" is then treated as Base64 of a UTF-8 JSON
                    // object holding shopName.
                    List<string> list_Dd_json = BaseTools.str_FindStr(sellerPage, start, end, 1, true, false, false, "", "", "", "");

                    // When the outer marker is absent, Dp_Name keeps the shop id saved above, the
                    // same outcome as the inner else branch.
                    if (list_Dd_json.Count > 0)
                    {
                       start = "('";
                         end = "')";

                        List<string> list_base64 = BaseTools.str_FindStr(list_Dd_json[0], start, end, 1, true, false, false, "", "", "", "");

                        if (list_base64.Count > 0)
                        {
                            // Invalid Base64 makes Convert.FromBase64String throw FormatException.
                            // The catch returns its message after the settings are saved but
                            // before any row is written.
                            byte[] bytes = Convert.FromBase64String(list_base64[0]);
                            string s = Encoding.UTF8.GetString(bytes);

                            GetShopNameModel rs = JsonConvert.DeserializeObject<GetShopNameModel>(s);


                            Helper.SaveValue("Dp_Name", rs.shopName);
                        }
                        else
                        {
                            Helper.SaveValue("Dp_Name", obj.data.shop_id);
                        }
                    }

                   

                    Dg_Model add_model = new Dg_Model();

                    add_model.Dp_id = obj.data.shop_id;

                    add_model.Dp_type = "4";

                    add_model.ShouQuan_state = "1";

                    add_model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(expire));

                    add_model.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    add_model.access_token = obj.data.access_token;
                    add_model.expire = expire;
                    add_model.code = code;
                    add_model.refresh_token = obj.data.refresh_token;
                    add_model.ref_expire = ref_expire;
                    add_model.cookie = cookie_str.TrimEnd(';');

                    // Dp_name is read from the Dp_Name setting, which was last saved above with
                    // either the shop id or the shop name from the page. Dp_no is not set for this
                    // platform.
                    add_model.Dp_name = Helper.GetValue("Dp_Name");

                    add_model.ShuaXin_Guoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(ref_expire));



                    // The row is keyed by shop_id: an update when one exists, otherwise an insert.
                    DataTable dt_sel = SQLiteHelper.QueryData("select * from Dg_info where Dp_id='" + SqlText(obj.data.shop_id) + "'", Helper.GetValue("Dp_DbName"));

                    if (dt_sel.Rows.Count == 0)
                    {
                        Helper.Ins_Dp(add_model);
                    }
                    else
                    {
                        Helper.Update_Dp(add_model);
                    }





                    return "success";
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            else
            {
                return "授权失败";

            }
        }


        /// <summary>
        /// 打开授权框
        /// </summary>
        public static void JumpWeb()
        {
            // Opens the ShouQuan form centered on screen with Show, which does not block, so
            // JumpWeb returns while the window is still open.
            string url = Helper.GetValue("GetCode_Url");

            ShouQuan form = new ShouQuan();

            form.StartPosition = FormStartPosition.CenterScreen;

            form.Show();



        }



        /// <summary>
        /// 刷新Token
        /// </summary>
        /// <returns></returns>
        public static string refreshAccess_token(string refresh_token)
        {


            // Stays "" unless the grant was cancelled or the whole refresh succeeds. Any other
            // failure, including a caught exception, returns "".
            string refreshAccess_tokenInfo = "";

            // Posts a JSON refresh request with the client_id and client_secret settings. Unlike
            // GetAccess_token there is no retry loop.
            string url = "http://open-api.pinduoduo.com/oauth/token";

            Dictionary<string, object> json_value = new Dictionary<string, object>();

            json_value.Add("client_id", Helper.GetValue("client_id"));
            json_value.Add("client_secret", Helper.GetValue("client_secret"));
            json_value.Add("grant_type", "refresh_token");
            json_value.Add("refresh_token", refresh_token);


            string json = HttpHelper.Post_Json(url, json_value);

            // A body containing the cancellation text is reported as that text without being
            // parsed.
            if (json.Contains("授权已被取消"))
            {
                refreshAccess_tokenInfo = "授权已被取消";

            }
            else
            {
                Pdd_Shouquan obj = JsonConvert.DeserializeObject<Pdd_Shouquan>(json);

                // Without a new access_token, or with an empty body that parses to null, nothing
                // is saved and the method returns "".
                if (obj != null && !string.IsNullOrEmpty(obj.access_token))
                {
                    string Mendian_name = "";

                    // A refresh brings no new code, so the row keeps the code already in settings.
                    string code = Helper.GetValue("code");

                    try
                    {
                        string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.expires_in)).ToString();

                        string ref_expire = (Convert.ToInt32(Helper.GetTimeStamp()) + 2591999).ToString();

                        // Unlike the first exchange there is no Bing_str guard, so every setting
                        // is saved, and the token settings are written before the mall lookup
                        // runs.
                        Helper.SaveValue("access_token", obj.access_token);
                        Helper.SaveValue("expire", expire);
                        Helper.SaveValue("ref_expire", ref_expire);
                        Helper.SaveValue("refresh_token", obj.refresh_token);
                        Helper.SaveValue("cookie", cookie_str.TrimEnd(';'));

                        Dictionary<string, object> System_Api_Values = new Dictionary<string, object>();

                        System_Api_Values.Add("type", "pdd.mall.info.get");

                        string strInfo = PddHelper.common_api_pdd(System_Api_Values, 1);

                        Pdd_GetDpName jiekou_GetDpName = JsonConvert.DeserializeObject<Pdd_GetDpName>(strInfo);

                        if (jiekou_GetDpName.error_response == null)
                        {
                            if (jiekou_GetDpName.mall_info_get_response != null)
                            {

                                Mendian_name = jiekou_GetDpName.mall_info_get_response.mall_name;
                            }

                        }

                        // The shop name, owner name and owner id are saved only after the mall
                        // lookup finishes.
                        Helper.SaveValue("Dp_Name", Mendian_name);

                        Helper.SaveValue("Dp_ZH", obj.owner_name);
                        Helper.SaveValue("Dp_id", obj.owner_id);




                        Dg_Model add_model = new Dg_Model();

                        add_model.Dp_id = obj.owner_id;
                        add_model.Dp_no = obj.owner_name;
                        add_model.Dp_type = "1";

                        add_model.ShouQuan_state = "1";



                        add_model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(expire));

                        add_model.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                        add_model.access_token = obj.access_token;
                        add_model.expire = expire;
                        add_model.code = code;
                        add_model.refresh_token = obj.refresh_token;
                        add_model.ref_expire = ref_expire;
                        add_model.cookie = cookie_str.TrimEnd(';');

                        add_model.Dp_name = Mendian_name;

                        add_model.ShuaXin_Guoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(ref_expire));



                        DataTable dt_sel = SQLiteHelper.QueryData("select * from Dg_info where Dp_id='" + SqlText(obj.owner_id) + "'", Helper.GetValue("Dp_DbName"));

                        if (dt_sel.Rows.Count == 0)
                        {
                            Helper.Ins_Dp(add_model);
                        }
                        else
                        {
                            Helper.Update_Dp(add_model);
                        }



                        refreshAccess_tokenInfo = "刷新token刷新成功";
                    }
                    catch (Exception ex)
                    {
                        // The exception is shown in a MessageBox and the method still returns "",
                        // because the success text is set only as the last step.
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            return refreshAccess_tokenInfo;








        }




        /// <summary>
        /// 刷新Token
        /// </summary>
        /// <returns></returns>
        public static bool weidianrefreshAccess_token(string refresh_token)
        {
            // Returns true only when the reply parses with status_reason "success" and the
            // database update runs without an exception.
            bool isjiaoyan = false;
            string url = "https://oauth.open.weidian.com/oauth2/refresh_token";

            Dictionary<string, object> json_value = new Dictionary<string, object>();

            json_value.Add("appkey", "YOUR_WEIDIAN_APP_KEY");
            json_value.Add("grant_type", "refresh_token");
            json_value.Add("refresh_token", refresh_token);


            string json = HttpHelper.Post(url, json_value);

            // Any of these three failure texts in the body returns false without parsing.
            if (json.Contains("过期") || json.Contains("refresh_access_token错误") || json.Contains("已失效"))
            {
                isjiaoyan= false;

            }
            else
            {
                WeiDian_returnAccessToken obj = JsonConvert.DeserializeObject<WeiDian_returnAccessToken>(json);

                if (obj != null && obj.status.status_reason == "success")
                {
                    try
                    {   
                        // isjiaoyan is set before the work and reset in the catch, so a failing
                        // expire conversion or update yields false.
                        isjiaoyan = true;
                        string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.result.expire_in)).ToString();

                        // Only access_token, expire and ShouQuan_state change. The row is found by
                        // the old refresh_token, which stays in place, so the next refresh finds
                        // it by the same value; the reply's new refresh token is not stored.
                        string SQL = "update Dg_info set access_token='" + SqlText(obj.result.access_token) + "',expire='" + expire + "',ShouQuan_state='1' where refresh_token='" + SqlText(refresh_token) + "'";

                        SQLiteHelper.CUDData(SQL, Helper.GetValue("Dp_DbName"));

                        

                    }
                    catch (Exception)
                    {
                        isjiaoyan = false;
                       
                    }
                }
            }

            return isjiaoyan;

        }


        /// <summary>
        /// Follows the same pattern as weidianrefreshAccess_token. A reply with the mismatch text
        /// or without the success ErrorMsg gives false. Otherwise the row holding this
        /// refresh_token gets the new access_token, an expire based on refresh_expires_in, and
        /// ShouQuan_state "1".
        /// </summary>
        public static bool mgjrefreshAccess_token(string refresh_token)
        {
            bool isjiaoyan = false;
            string url = "https://oauth.mogujie.com/token";

            Dictionary<string, object> json_value = new Dictionary<string, object>();

            json_value.Add("app_key", "YOUR_MOGUJIE_APP_KEY");
            json_value.Add("app_secret", "YOUR_MOGUJIE_APP_SECRET");

            json_value.Add("grant_type", "refresh_token");
            json_value.Add("refresh_token", refresh_token);


            string json = HttpHelper.Post(url, json_value);

            if (json.Contains("不匹配"))
            {
                isjiaoyan = false;

            }
            else
            {
                MoGuJie_returnAccessToken obj = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(json);

                if (obj != null && obj.ErrorMsg == "成功！")
                {
                    try
                    {
                        isjiaoyan = true;
                        string expire = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(obj.refresh_expires_in)).ToString();

                        string SQL = "update Dg_info set access_token='" + SqlText(obj.access_token) + "',expire='" + expire + "',ShouQuan_state='1' where refresh_token='" + SqlText(refresh_token) + "'";

                        SQLiteHelper.CUDData(SQL, Helper.GetValue("Dp_DbName"));



                    }
                    catch (Exception)
                    {
                        isjiaoyan = false;

                    }
                }
            }

            return isjiaoyan;

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, and maps
        /// null to "". For example, a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        //全局cookie缓存
        public static CookieContainer container = new CookieContainer();

        /// <summary>
        /// Shared by every method here. GetweidianAccess_token appends to it and GetmgjAccess_token
        /// reassigns it from the Cookie setting. The others copy it, with trailing semicolons
        /// trimmed, into the settings and rows.
        /// </summary>
        public static string cookie_str = "";
        /// <summary>
        /// Read only by GetweidianAccess_token, whose loop turns each pair into "key=value; " text;
        /// this class never adds to it.
        /// </summary>
        public static Dictionary<string, string> dic_cookie_str = new Dictionary<string, string>();

    }
}
