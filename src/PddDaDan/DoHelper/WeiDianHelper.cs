/*
 * Wraps calls to the Weidian open API: paged order lists, single-order detail, order-note edits, a
 * category lookup used as a token check, and the OAuth code and refresh-token exchanges. Each API
 * request is a form string with a JSON "param" part and a JSON "public" part carrying the method
 * name, access token and version, sent through Pdd.common.HttpHelper. GetAccess_token saves the
 * authorized shop in the local SQLite Dg_info table (insert or update by Dp_id) and pushes the
 * same data to a server through ShouQuan_yunHelper. refreshAccess_token later finds that row by
 * its refresh token and writes the new access token and expiry.
 */
using JD.common;
using yun_model = page.authorize.authorize.yun_model;
using Newtonsoft.Json;
using Pdd;
using Pdd.common;
using Pdd.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace PddDaDan.DoHelper
{
    public class WeiDianHelper
    {

      

        
        /// <summary>
        /// Asks for one page of 50 orders of the given type in the add-time window; page is spliced
        /// in as a bare JSON number, so it must be numeric text. Any exception gives back an empty
        /// string instead of a response.
        /// </summary>
        public static string getDingDan(string page, string order_type,string add_start, string add_end, string is_wei_order,string access_token)
        {
            string result = "";
            try
            {
                // page_size and group_type are fixed, so only the page number, order type, time
                // window and is_wei_order flag vary between calls.
                string param = "param={\"page_num\":" + page + ",\"page_size\":50,\"order_type\":\"" + order_type + "\",\"add_start\":\"" + add_start + "\",\"add_end\":\"" + add_end + "\",\"is_wei_order\":\"" + is_wei_order + "\",\"group_type\":\"1\"}&public={\"method\":\"vdian.order.list.get\",\"access_token\":\"" + access_token + "\",\"version\":\"1.2\"}";
                result = Pdd.common.HttpHelper.HttpPost("https://api.vdian.com/api", param, "utf-8");
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Static and shared by every caller; it has to be set before GetAccess_token runs, which
        /// stores it with trailing spaces and then trailing semicolons trimmed, e.g. "a=1; b=2; "
        /// becomes "a=1; b=2".
        /// </summary>
        public static string cookie_str = "";
        /// <summary>
        /// Exchanges an OAuth code for tokens. Returns "success" once the shop is saved locally and
        /// sent to the server, the exception message if saving throws, or the API's status_reason
        /// or a fixed message if the exchange itself failed.
        /// </summary>
        public static string GetAccess_token(string code)
        {
            string url = "https://oauth.open.weidian.com/oauth2/access_token";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("appkey", "YOUR_WEIDIAN_APP_KEY");
            dic.Add("secret", "YOUR_WEIDIAN_APP_SECRET");
            dic.Add("code", code);
            dic.Add("grant_type", "authorization_code");
            var res = Pdd.common.HttpHelper.Post(url, dic).TrimStart('"').TrimEnd('"');
            Pdd.Model.WeiDian.WeiDian_returnAccessToken tokenReply = JsonConvert.DeserializeObject<Pdd.Model.WeiDian.WeiDian_returnAccessToken>(res);
            // An empty body parses to null, and the exchange has failed.
            if (tokenReply != null && tokenReply.status.status_reason == "success")
            {
                try
                {
                    // Expiry is the current timestamp plus expire_in, e.g. 1700000000 + 7200 gives
                    // "1700007200"; the same string goes into both the local row and the server
                    // copy.
                    string ExpiresDate = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(tokenReply.result.expire_in)).ToString();
                    Dg_Model model = new Dg_Model();
                    model.Dp_id = tokenReply.result.openid;
                    model.Dp_no = tokenReply.result.shop_name;
                    // State "1" marks the shop as authorized; refreshAccess_token sets the same
                    // value.
                    model.ShouQuan_state = "1";
                    model.ShouQuanGuoqi_time = Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(ExpiresDate));
                    model.save_time = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    model.access_token =tokenReply.result.access_token;
                    model.expire = ExpiresDate;
                    model.cookie = cookie_str.TrimEnd(' ').TrimEnd(';');
                    model.refresh_token = tokenReply.result.refresh_token;
                    model.Dp_name = tokenReply.result.shop_name;
                    model.Dp_type = "3";//微店
                    // The openid has its single quotes doubled before it is placed in the SQL; no
                    // matching row means a new shop is inserted, otherwise the existing one is
                    // updated.
                    DataTable dt = SQLiteHelper.QueryData("select * from Dg_info where Dp_id='" + (tokenReply.result.openid ?? "").Replace("'", "''") + "'", Helper.GetValue("Dp_DbName"));
                    if (dt.Rows.Count == 0)
                    {
                        Helper.Ins_Dp(model);
                    }
                    else
                    {
                        Helper.Update_Dp(model);
                    }
                    //上传服务器
                    yun_model yunmodel = new yun_model();
                    // The server copy carries the same tokens and expiry as the local row, plus
                    // licence values from GlobalParams; origin 3 sits alongside the local Dp_type
                    // "3".
                    yunmodel.submit = "1";
                    yunmodel.usertoken = GlobalParams.usertoken;
                    yunmodel.shopid = model.Dp_id;
                    yunmodel.shopname = model.Dp_name;
                    yunmodel.atoken = tokenReply.result.access_token;
                    yunmodel.atoken_expiration = ExpiresDate;
                    yunmodel.rtoken = tokenReply.result.refresh_token;
                    yunmodel.app_opendate = GlobalParams.DateLine;
                    yunmodel.app_expiration = GlobalParams.OverTime;
                    yunmodel.bangding = GlobalParams.bdtype;
                    yunmodel.dataupdate_date = Helper.GetTimeStamp();
                    yunmodel.origin = 3;
                    // Reads the second element, so banben_Array must hold at least two entries by
                    // this point.
                    yunmodel.appid = GlobalParams.banben_Array[1];
                    yunmodel.cookie = model.cookie;
                    ShouQuan_yunHelper.AddOrUpdate(yunmodel);
                    return "success";
                }
                catch (Exception ex)
                {
                    // The local save has already happened if only the upload throws, so callers
                    // should compare the result against "success" rather than test for emptiness.
                    return ex.Message;
                }
            }
            else
            {
                return tokenReply == null ? "授权失败" : tokenReply.status.status_reason;
            }
        }

        /// <summary>
        /// Fetches one order by id; returns the raw JSON, or an empty string on any exception.
        /// </summary>
        public static string getOrderDetail(string ddid, string token)
        {
            string result = "";
            try
            {
                string param = "param={\"order_id\":\""+ddid+"\"}&public={\"method\":\"vdian.order.get\",\"access_token\":\"" + token + "\",\"version\":\"1.0\",\"format\":\"json\"}";
                result = Pdd.common.HttpHelper.HttpPost("https://api.vdian.com/api", param, "utf-8");
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Replaces the order's note with beizhu through vdian.order.note.modify and returns the
        /// raw reply, or an empty string on any exception.
        /// </summary>
        public static string Beizhu(string beizhu,string ddid,string token)
        {
            string result = "";
            try
            {
                string param = "param={\"order_id\":\"" + ddid + "\",\"note\":\"" + beizhu + "\"}&public={\"method\":\"vdian.order.note.modify\",\"access_token\":\"" + token + "\",\"version\":\"1.0\",\"format\":\"json\"}";
                result = Pdd.common.HttpHelper.HttpPost("https://api.vdian.com/api", param, "utf-8");
            }
            catch (Exception)
            {
            }
            return result; 
        }




        //判断是所有权是否已失效
        public static bool judgeShouquan(string acctoken_str)
        {
            // Checks a token by making a cheap category-list GET call. The result is true only
            // when the reply parses and its status_reason is null or empty; an unparsable or null
            // reply throws and yields false.
            bool flag = false;
            try
            {
                string url = "https://api.vdian.com/api";
                string param = "param={\"showNoCate\":\"0\"}&public={\"method\":\"weidian.cate.get.list\",\"access_token\":\"" + acctoken_str + "\",\"version\":\"1.0\"}";
                string result = Pdd.common.HttpHelper.HttpGet(url, param);
                Pdd.Model.WeiDian.WeiDianfenLei cateReply = JsonConvert.DeserializeObject<Pdd.Model.WeiDian.WeiDianfenLei>(result);
                if (string.IsNullOrEmpty(cateReply.status.status_reason))
                {
                    flag = true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return flag;
        }


        /// <summary>
        /// Refreshes the access token. Known expiry or invalid-token texts in the raw body
        /// short-circuit to false. On success the Dg_info row with this refresh token gets the new
        /// access token and expiry and state "1"; the refresh token itself is left unchanged.
        /// </summary>
        public static bool refreshAccess_token(string refresh_token)
        {
            bool flag = false;
            string url = "https://oauth.open.weidian.com/oauth2/refresh_token";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("appkey", "YOUR_WEIDIAN_APP_KEY");
            dic.Add("grant_type", "refresh_token");
            dic.Add("refresh_token", refresh_token);
            var res = Pdd.common.HttpHelper.Post(url, dic);
            // These substring checks run on the raw body before any JSON parsing.
            if (res.Contains("过期") || res.Contains("refresh_access_token错误") || res.Contains("已失效"))
            {
                flag = false;
            }
            else
            {
                
                    Pdd.Model.WeiDian.WeiDian_returnAccessToken tokenReply = JsonConvert.DeserializeObject<Pdd.Model.WeiDian.WeiDian_returnAccessToken>(res);
                    if (tokenReply != null && tokenReply.status.status_reason == "success")
                    {
                        try
                        {
                            // flag is set before the expiry and update steps; any exception in
                            // them turns it back to false. It does not depend on how many rows the
                            // update changed.
                            flag = true;
                            string ExpiresDate = (Convert.ToInt32(Helper.GetTimeStamp()) + Convert.ToInt32(tokenReply.result.expire_in)).ToString();
                            string sql = "update Dg_info set access_token='" + (tokenReply.result.access_token ?? "").Replace("'", "''") + "',expire='" + ExpiresDate + "',ShouQuan_state='1' where refresh_token='" + (refresh_token ?? "").Replace("'", "''") + "'";
                            SQLiteHelper.CUDData(sql, Helper.GetValue("Dp_DbName"));
                    }
                        catch (Exception)
                        {
                            flag = false;
                        }
                    }
                
            }
            return flag;
        }
    }
}
