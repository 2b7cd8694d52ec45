/*
 * Runs a WinForms window that hosts an embedded Chromium browser signed in to Taobao. On a timer
 * it reads the courier name and tracking number of purchased orders from Taobao trace pages and
 * writes them into a local SQLite order table. When auto-ship is on, it then ships the matching
 * orders on Pinduoduo, Weidian or Mogujie. Bind prepares the browser cache, initializes CefSharp,
 * creates the browser and starts timer1. Each tick confirms the saved login through a user call,
 * then Getwl loads each trace page and waits for WebBrowser1_FrameLoadEnd to raise wuliuflag
 * before parsing the page. Cookies gathered by CookieVisitor fill MyCookies and ltcook, which the
 * request sign and the saved login cookie depend on.
 */
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using Pdd.common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace page
{
    public class Form2 : Form
    {
        public TaobaoTools taobaoTools = new TaobaoTools();
        /// <summary>
        /// Static, so every Form2 instance shares one cookie map. visitor_SendCookie overwrites
        /// entries by cookie name, so the latest value seen for a name wins whatever its domain.
        /// </summary>
        public static Dictionary<string, string> MyCookies = new Dictionary<string, string>();
        /// <summary>
        /// Static order number, read only in Bind when dginfo is 2, to open that order's detail
        /// page as the start page.
        /// </summary>
        public static  string taobaoorderno="";
        /// <summary>
        /// Handshake between Getwl and WebBrowser1_FrameLoadEnd: Getwl clears it before loading a
        /// trace page, and the load handler sets it once the main frame shows a trace page.
        /// </summary>
        public bool wuliuflag = false;
        /// <summary>
        /// When not empty, this name is typed into the username field each time the desktop login
        /// page finishes loading.
        /// </summary>
        public string uname = "";
        /// <summary>
        /// Gathers "name=value; " pairs from every cookie visit. WebBrowser1_FrameLoadEnd saves it
        /// as the logincookie setting when certain pages load.
        /// </summary>
        private string ltcook = "";
        /// <summary>
        /// Chooses the start page in Bind: 2 opens the order detail page for taobaoorderno, and any
        /// other value opens the delivery address page.
        /// </summary>
        public int dginfo = 0;
        /// <summary>
        /// Raw reply of the last user check, which yanzhengcookie searches for the nick and user
        /// id.
        /// </summary>
        string userSimpleReply = "";
        /// <summary>
        /// Pinduoduo courier name to id. GetPddkuaidilist fills it and pddfahuo reads it. Entries
        /// are only ever added, never cleared, so they last across passes.
        /// </summary>
        Dictionary<string, string> kdDic_Name_Id1 = new Dictionary<string, string>();
        /// <summary>
        /// Reverse of kdDic_Name_Id1, filled in the same loop.
        /// </summary>
        Dictionary<string, string> kdDic_Id_Name1 = new Dictionary<string, string>();
        /// <summary>
        /// Weidian courier name to id. GetWeiDiankuaidilist fills it and weidianfahuo reads it.
        /// Like the Pinduoduo maps, it only grows.
        /// </summary>
        Dictionary<string, string> kdDic_Name_Id2 = new Dictionary<string, string>();
        Dictionary<string, string> kdDic_Id_Name2 = new Dictionary<string, string>();
        public Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each tick runs one synchronous pass on the UI thread: confirm the login, then sync
        /// tracking numbers. Any exception from network, parsing or database work is swallowed, so
        /// later ticks still run.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // An empty result means either no sign could be made or the reply lacked the
                // success text, and the whole pass is skipped.
                string tbname = yanzhengcookie();
                if (!string.IsNullOrEmpty(tbname))
                {
                    string[] stall = { "," };//逗号
                    // Only the text before the first comma is used. A name with no comma passes
                    // through whole.
                    String[] valtemp = tbname.Split(stall, System.StringSplitOptions.None);
                    string nick = valtemp[0];
                    Getwl(nick);
                }
            }
            catch (Exception)
            {

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 检查账号是否过期
        /// </summary>
        public string yanzhengcookie()
        {
            // Returns the nick of the logged-in account, or "" when the check cannot be made or
            // fails.
            string mallid = "";
            string usernick = "";
            string mallname = "";
            string Cookie = "";
            // The Cookie header is the ltcook snapshot saved by WebBrowser1_FrameLoadEnd, not the
            // live CEF cookie store.
            Cookie = Helper.GetValue("logincookie");
            // The loop body runs exactly once. The break and the return only end it early.
            for (int i = 0; i < 1; i++)
            {
                BaseTools.wait(1);
                string userdata = "{}";
                // The same timestamp t is both signed and sent in the query string, so the two
                // must come from this one value.
                string t = BaseTools.GetTimeStamp2(System.DateTime.Now);
                // getSign returns "" while no _m_h5_tk cookie is held, and the method then returns
                // "" at once.
                string sign = getSign(t, userdata);
                if (!string.IsNullOrEmpty(sign))
                {
                    // The data is URL-encoded only after signing, because the sign covers the raw
                    // JSON text {}.
                    userdata = System.Web.HttpUtility.UrlEncode(userdata, Encoding.UTF8);
                    string urladdress = "https://acs.m.taobao.com/h5/mtop.user.getusersimple/1.0/?jsv=2.3.26&appKey=YOUR_APP_KEY&t=" + t + "&sign=" + sign + "&api=mtop.user.getUserSimple&v=1.0&ecode=1&sessionOption=AutoLoginOnly&jsonpIncPrefix=liblogin&type=jsonp&dataType=jsonp&callback=mtopjsonpliblogin4&data=" + userdata;
                    userSimpleReply = taobaoTools.OpenUrl2(urladdress, "get", "", Cookie, null, Encoding.GetEncoding("utf-8"));
                    // Success is judged by a fixed text inside the JSONP reply, not by parsing it.
                    if (userSimpleReply.Contains("调用成功"))
                    {
                        string strleft_nick = "nick\":\"";
                        string strright_nick = "\"}";
                        // The nick is the first text between the markers nick":" and "}. The
                        // result list is indexed at 0, so a reply missing the markers throws here,
                        // and the exception reaches the catch in timer1_Tick.
                        usernick = BaseTools.str_FindStr(userSimpleReply, strleft_nick, strright_nick, 1, false, false, false, "", "", "", "")[0];
                        strleft_nick = "userNumId\":\"";
                        strright_nick = "\"";
                        mallid = BaseTools.str_FindStr(userSimpleReply, strleft_nick, strright_nick, 1, false, false, false, "", "", "", "")[0];
                        // The returned value is this nick. timer1_Tick passes it on to Getwl as
                        // the purchase account name.
                        mallname = usernick;
                        break;
                    }
                }
                else
                {
                    return "";
                }

            }

            return mallname;
        }
        /// <summary>
        /// Builds the request sign: lower-case MD5 hex of token&amp;t&amp;appKey&amp;data, where
        /// the token is the _m_h5_tk cookie up to its first underscore.
        /// </summary>
        public string getSign(string t, string theData)
        {
            Form2.CookieVisitor visitor = new Form2.CookieVisitor();
            visitor.SendCookie += new Action<Cookie>(visitor_SendCookie);
            ICookieManager globalCookieManager = Cef.GetGlobalCookieManager();
            // VisitAllCookies hands cookies to the visitor callback rather than before it returns.
            // The two-second wait gives visitor_SendCookie time to refresh MyCookies before the
            // token is read.
            globalCookieManager.VisitAllCookies(visitor);
            BaseTools.wait(2);
            string _m_h5_tk = null;
            MyCookies.TryGetValue("_m_h5_tk", out _m_h5_tk);
            // A cookie value "abc_123" gives the token "abc". A missing cookie, or a value with no
            // underscore, makes the method return "", and no request is sent.
            if (_m_h5_tk != null && _m_h5_tk.IndexOf("_") >= 0)
            {
                _m_h5_tk = _m_h5_tk.Substring(0, _m_h5_tk.IndexOf("_"));
            }
            else
            {
                return "";
            }
            string appKey = "YOUR_APP_KEY";
            // With token "abc", t "1000" and data "{}", the text hashed is abc&1000&appKey&{} with
            // the appKey value in place.
            string signText = _m_h5_tk + "&" + t + "&" + appKey + "&" + theData;
            string sign = SignSort.SysMd5(signText).ToLower();
            return sign;
        }
        /// <summary>
        /// Called by CookieVisitor.Visit once for each cookie in each visit, whether the visit
        /// starts from getSign or from WebBrowser1_FrameLoadEnd.
        /// </summary>
        private void visitor_SendCookie(Cookie obj)
        {
            System.Net.Cookie item = new System.Net.Cookie(obj.Name, obj.Value);
            // ltcook is only appended to, never reset, so each visit adds every cookie again. The
            // string grows, and later pairs of a name follow earlier ones.
            ltcook = ltcook + obj.Name + "=" + obj.Value + "; ";
            item.Domain = obj.Domain;
            // Upsert by name: an existing entry takes the new value, and a new name is added.
            if (MyCookies.ContainsKey(obj.Name))
            {
                MyCookies[obj.Name] = obj.Value;
            }
            else
            {
                MyCookies.Add(obj.Name, obj.Value);

            }
            // The cookie, with its domain, is also added to the shared BaseToolsCls.container.
            BaseToolsCls.container.Add(item);
        }
        private DateTime GetDateTime(int timeStamp)
        {
            // Turns a seconds count into a DateTime by adding it to 1970-01-01 converted to local
            // time. For example, 3600 gives one hour after that local start.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // The int is widened to long by the multiplication with TicksPerSecond, so the product
            // does not overflow int.
            long lTime = timeStamp * TimeSpan.TicksPerSecond;
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime targetDt = dtStart.Add(toNow);
            return targetDt;
        }
        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside '...' in SQL text. For
            // example, it's becomes it''s, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取物流信息
        /// </summary>
        private void Getwl(string tbname)
        {
            // Reads use orderdata.sqlite in the current directory. The update below and
            // uporderfahuostatu write through the path held in the orderdata_DbName setting.
            string databasesfilepath = Directory.GetCurrentDirectory() + "\\orderdata.sqlite";
            // Drops the last character of the name before matching purchase_zh. An empty name
            // makes Substring throw, and timer1_Tick catches it.
            tbname = tbname.Substring(0, tbname.Length - 1);
            // Only orders in state 1 with caigoustatu 1 for this purchase account are checked,
            // newest purchase first.
            string sql = "select * from order_info where order_state=1 and caigoustatu=1 and purchase_zh='" + SqlText(tbname) + "' order by purchase_time desc";
            DataTable dt = Pdd.common.SQLiteHelper.QueryData(sql, databasesfilepath);
            if (dt != null && dt.Rows.Count > 0)
            {

                string order_no = "";
                string userid = "";
                string order_info = "";
                string Tracking_number = "";
                string expName = "";
                List<string> ls = null;
                // Orders are handled one after another. The UI thread stays busy while each trace
                // page loads, for up to 30 seconds per order.
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    string purchase_time = dt.Rows[i]["purchase_time"].ToString();
                    string dt1 = System.DateTime.Now.ToString();//当前时间
                    // purchase_time holds a seconds count stored as text. A non-numeric value
                    // makes Convert.ToInt32 throw, which ends the whole pass.
                    System.DateTime dt2 = GetDateTime(Convert.ToInt32(purchase_time));
                    System.DateTime dt3 = Convert.ToDateTime(dt1);
                    TimeSpan t4 = dt3 - dt2;
                    double hours = t4.TotalHours;//返回相差的小时数
                    // Only orders at least textBox2 hours old are traced. Example: bought 5 hours
                    // ago with textBox2 at 3, 5 >= 3 so the page loads. At 2 hours old it is left
                    // for a later tick.
                    if (hours >= Convert.ToInt32(textBox2.Text))
                    {
                        // Cleared before Load, so a flag left over from an earlier page cannot
                        // count as this page having loaded.
                        wuliuflag = false;
                        order_no = dt.Rows[i]["taobao_order_no"].ToString();
                        userid = dt.Rows[i]["yuliu2"].ToString();
                        // The yuliu2 column supplies the userId sent in the trace URL.
                        string url = "https://detail.i56.taobao.com/trace/trace_detail.htm?tId=" + order_no + "&userId=" + userid;
                        webBrowser1.Load(url);
                        // FrameLoadEnd sets wuliuflag to true once a frame loads with a
                        // trace_detail URL in the main frame, so the page source below is read
                        // only after that event. A page that fails or is sent elsewhere never
                        // sets it: after 30 seconds the order is left for the next pass.
                        for (int waited = 0; !wuliuflag && waited < 30; waited++)
                        {
                            BaseTools.wait(1);
                        }
                        if (wuliuflag)
                        {
                            Tracking_number = "";
                            expName = "";
                            // .Result blocks until the main frame's source has been fetched.
                            order_info = webBrowser1.GetMainFrame().GetSourceAsync().Result;
                            //获取物流快递单号
                            string strleft = "mailNo = \"";
                            string strright = "\"";
                            // The tracking number is the first quoted value after mailNo = " in
                            // the page text. The courier below is found the same way after cpName
                            // = ".
                            ls = BaseTools.str_FindStr(order_info, strleft, strright, 1, false, false, false, "", "", "", "");
                            if (ls != null && ls.Count > 0)
                            {
                                Tracking_number = ls[0];
                            }
                            //获取物流快递公司
                            strleft = "cpName = \"";
                            ls = BaseTools.str_FindStr(order_info, strleft, strright, 1, false, false, false, "", "", "", "");
                            if (ls != null && ls.Count > 0)
                            {
                                expName = ls[0];
                            }
                            // Both values are required. With either missing, nothing is written
                            // and label5 reports the failure.
                            if (!string.IsNullOrEmpty(Tracking_number) && !string.IsNullOrEmpty(expName))
                            {
                                // Writes the courier name and number onto every row with this
                                // Taobao order number.
                                string sql2 = "update order_info set delivery_company='" + SqlText(expName) + "',waybill_no='" + SqlText(Tracking_number) + "' where taobao_order_no='" + SqlText(order_no) + "'";
                                Pdd.common.SQLiteHelper.CUDData(sql2, Helper.GetValue("orderdata_DbName"));
                                //如果自动发货勾选才执行发货
                                if (checkBox2.Checked)
                                {
                                    //发货，拼多多、淘宝、微店、蘑菇街  发货
                                    //获取所有已采购状态的未发货订单
                                    string sql1 = "select * from order_info where order_state=1 and caigoustatu=1 and shouhoustatu=0";
                                    // The shipping pass covers all purchased, unshipped rows with
                                    // shouhoustatu 0, not just this order. It runs again after
                                    // each order whose tracking is found, and rows shipped earlier
                                    // are already state 2, so they drop out.
                                    DataTable dt1info = Pdd.common.SQLiteHelper.QueryData(sql1, databasesfilepath);
                                    if (dt1info != null && dt1info.Rows.Count > 0)
                                    {
                                        //获取全部店铺信息
                                        DataTable dpinfo = GetDianpuInfo();
                                        if (dpinfo != null && dpinfo.Rows.Count > 0)
                                        {
                                            // Dp_type 1, 2 and 3 are matched with order_source
                                            // values 1, 2 and 3 in the loop below.
                                            DataRow[] dtpdd = dpinfo.Select("Dp_type=1");
                                            DataRow[] dtwdd = dpinfo.Select("Dp_type=3");
                                            DataRow[] dtmgj = dpinfo.Select("Dp_type=2");
                                            string weidian_accesstoken = "";
                                            // Courier lists load only for shop types that have
                                            // rows, which keeps the dd1[0] lookups inside the
                                            // loaders in range.
                                            if (dtpdd.Length != 0)
                                            {
                                                //获取拼多多快递列表
                                                GetPddkuaidilist();
                                            }
                                            if (dtwdd.Length != 0)
                                            {
                                                //获取微店快递列表
                                                GetWeiDiankuaidilist();
                                                // Every Weidian order is shipped with the token of
                                                // the first Weidian shop row.
                                                weidian_accesstoken = dtwdd[0]["access_token"].ToString();
                                            }

                                            // Counts orders that could not be shipped. It decides
                                            // which text label5 shows after the loop.
                                            int nosucc = 0;
                                            //循环所有自动发货订单跟据采购返回的快递公司去对应匹配快递公司
                                            for (int k = 0; k < dt1info.Rows.Count; k++)
                                            {
                                                // The courier name is the one written from a trace
                                                // page. A row without one counts as a failure.
                                                string kuaidi = dt1info.Rows[k]["delivery_company"].ToString().Trim();
                                                if (!string.IsNullOrEmpty(kuaidi))
                                                {
                                                    //订单类型 1拼多多2蘑菇街3微店 4淘宝
                                                    string order_type = dt1info.Rows[k]["order_source"].ToString();
                                                    //1拼多多2蘑菇街3微店4淘宝
                                                    string Tracking_number1 = dt1info.Rows[k]["waybill_no"].ToString();
                                                    string order_sn = dt1info.Rows[k]["order_no"].ToString();
                                                    if (order_type == "1")//拼多多发货
                                                    {
                                                        bool pddflag = pddfahuo(kuaidi, order_sn, Tracking_number1);
                                                        if (!pddflag)
                                                        {
                                                            nosucc++;
                                                        }
                                                    }
                                                    else if (order_type == "3")//微店发货
                                                    {
                                                        bool weidianfhflag = weidianfahuo(kuaidi, order_sn, Tracking_number1, weidian_accesstoken);
                                                        if (!weidianfhflag)
                                                        {
                                                            nosucc++;
                                                        }

                                                    }
                                                    else if (order_type == "2")//蘑菇街发货
                                                    {
                                                        // dtmgj[0] needs at least one Mogujie shop row.
                                                        // Without one this throws and ends the pass.
                                                        string mgj_accesstoken = dtmgj[0]["access_token"].ToString();
                                                        string expCode1 = GetMGJkuaidi(kuaidi);
                                                        // A courier name with no Mogujie code is skipped
                                                        // without counting as a failure.
                                                        if (!string.IsNullOrEmpty(expCode1))
                                                        {
                                                            bool mgjfhflag = mgjfahuo(expCode1, order_sn, Tracking_number1, mgj_accesstoken);
                                                            if (!mgjfhflag)
                                                            {
                                                                nosucc++;
                                                            }
                                                        }
                                                    }
                                                    else if (order_type == "4")//淘宝发货
                                                    { }
                                                }
                                                else
                                                {
                                                    nosucc++;
                                                }
                                            }
                                            if (nosucc == 0)
                                            {
                                                label5.Text = "发货成功";
                                            }
                                            else
                                            {
                                                label5.Text = "您有" + nosucc + "个订单发货失败，请检查！";
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                label5.Text = "快递单号获取失败";
                            }
                        }
                    }
                }
                label5.Text = "单号获取成功";
            }
            else
            {
                label5.Text = "暂无单号物流信息";

            }
            // The value converted is the autojiance setting, which checkBox1_CheckedChanged saves
            // as 1 or 0. It is handed to BaseTools.wait2 after every pass, whether or not orders
            // were found.
            int time = Convert.ToInt32(Helper.GetValue("autojiance"));
            BaseTools.wait2(time);
        }
        /// <summary>
        /// Reads every shop row, with its type and access token, from the Dg_Info table of the
        /// database named by the Dp_DbName setting. Callers pick rows by Dp_type.
        /// </summary>
        public DataTable GetDianpuInfo()
        {
            string sql = "select id,Dp_id,Dp_type,Dp_no,Dp_name,ShouQuanGuoqi_time,ShouQuan_state,access_token from  Dg_Info";
            DataTable dt2 = Pdd.common.SQLiteHelper.QueryData(sql, Helper.GetValue("Dp_DbName"));
            return dt2;
        }
        /// <summary>
        /// 获取拼多多物流信息列表快递公司
        /// </summary>
        public void GetPddkuaidilist()
        {
            // Requests the Pinduoduo courier list with the first type-1 shop's token and fills
            // kdDic_Name_Id1 and kdDic_Id_Name1.
            string orderInfo = "";
            Dictionary<string, object> resultDic = new Dictionary<string, object>();
            DataTable dpinfo = GetDianpuInfo();
            DataRow[] dd1 = dpinfo.Select("Dp_type=1");
            string access_token = dd1[0]["access_token"].ToString();
            resultDic.Clear();
            resultDic.Add("type", "pdd.logistics.companies.get");

            orderInfo = PddHelper.common_api_pdd(resultDic, 2, "1", access_token);
            // The reply is unwrapped level by level: each value is turned back into text with
            // ToString and parsed again. A missing key at any level leaves the maps unchanged.
            resultDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(orderInfo);
            if (resultDic.ContainsKey("logistics_companies_get_response"))
            {
                resultDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(resultDic["logistics_companies_get_response"].ToString());
                if (resultDic.ContainsKey("logistics_companies"))
                {
                    List<object> kuaidiList = JsonConvert.DeserializeObject<List<object>>(resultDic["logistics_companies"].ToString());
                    foreach (var item in kuaidiList)
                    {
                        resultDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(item.ToString());
                        // Names are trimmed before use as keys. With a duplicate name or id the
                        // first entry is kept and later ones are ignored.
                        if (!this.kdDic_Name_Id1.ContainsKey(resultDic["logistics_company"].ToString().Trim()))
                        {
                            this.kdDic_Name_Id1.Add(resultDic["logistics_company"].ToString().Trim(), resultDic["id"].ToString());
                        }
                        if (!this.kdDic_Id_Name1.ContainsKey(resultDic["id"].ToString()))
                        {
                            this.kdDic_Id_Name1.Add(resultDic["id"].ToString(), resultDic["logistics_company"].ToString().Trim());
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 获取微店的快递公司列表
        /// </summary>
        public void GetWeiDiankuaidilist()
        {

            // Requests the Weidian courier list with the first type-3 shop's token and fills
            // kdDic_Name_Id2 and kdDic_Id_Name2 in the same way.
            string orderInfo = "";
            Dictionary<string, object> resultDic = new Dictionary<string, object>();
            DataTable dpinfo = GetDianpuInfo();
            DataRow[] dd1 = dpinfo.Select("Dp_type=3");
            string access_token = dd1[0]["access_token"].ToString();
            orderInfo = PddHelper.api_weidiankuaidi(access_token);
            resultDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(orderInfo);
            // The list sits under result, then common_express, and each item gives express_company
            // and id.
            if (resultDic.ContainsKey("result"))
            {
                resultDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(resultDic["result"].ToString());
                if (resultDic.ContainsKey("common_express"))
                {
                    List<object> kuaidiList = JsonConvert.DeserializeObject<List<object>>(resultDic["common_express"].ToString());
                    foreach (var item in kuaidiList)
                    {
                        resultDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(item.ToString());
                        if (!this.kdDic_Name_Id2.ContainsKey(resultDic["express_company"].ToString().Trim()))
                        {
                            this.kdDic_Name_Id2.Add(resultDic["express_company"].ToString().Trim(), resultDic["id"].ToString());
                        }
                        if (!this.kdDic_Id_Name2.ContainsKey(resultDic["id"].ToString()))
                        {
                            this.kdDic_Id_Name2.Add(resultDic["id"].ToString(), resultDic["express_company"].ToString().Trim());
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 蘑菇街物流信息列表快递公司
        /// </summary>
        public string GetMGJkuaidi(string kuaidiname)
        {
            // Maps a courier name to a Mogujie express code by exact, case-sensitive match. Each
            // name appears in one branch only, so at most one assignment happens. Example: "中通快递"
            // gives "zhongtong", while "中通" alone matches nothing and returns "".
            string kuaidi = "";
            if (kuaidiname == "圆通速递" || kuaidiname == "圆通快递")
            {
                kuaidi = "yuantong";
            }
            if (kuaidiname == "中通速递" || kuaidiname == "中通快递")
            {
                kuaidi = "zhongtong";
            }
            if (kuaidiname == "申通快递")
            {
                kuaidi = "shentong";
            }
            if (kuaidiname == "韵达快运" || kuaidiname == "韵达快递")
            {
                kuaidi = "yunda";
            }
            if (kuaidiname == "百世汇通")
            {
                kuaidi = "huitongkuaidi";
            }
            if (kuaidiname == "天天快递")
            {
                kuaidi = "tiantian";
            }
            if (kuaidiname == "顺丰速运" || kuaidiname == "顺丰" || kuaidiname == "顺丰快递")
            {
                kuaidi = "shunfeng";
            }
            if (kuaidiname == "全峰快递")
            {
                kuaidi = "quanfengkuaidi";
            }
            if (kuaidiname == "EMS")
            {
                kuaidi = "ems";
            }
            if (kuaidiname == "快捷速递")
            {
                kuaidi = "kuaijiesudi";
            }
            if (kuaidiname == "邮政包裹")
            {
                kuaidi = "youzhengguonei";
            }
            if (kuaidiname == "优速快递")
            {
                kuaidi = "youshuwuliu";
            }
            if (kuaidiname == "国通快递")
            {
                kuaidi = "guotongkuaidi";
            }
            if (kuaidiname == "宅急送")
            {
                kuaidi = "zhaijisong";
            }
            if (kuaidiname == "USPS")
            {
                kuaidi = "usps";
            }
            if (kuaidiname == "中铁物流")
            {
                kuaidi = "zhongtielogistic";
            }
            if (kuaidiname == "明大快递")
            {
                kuaidi = "adaexpress";
            }
            if (kuaidiname == "PCA")
            {
                kuaidi = "pcaexpress";
            }
            if (kuaidiname == "cnpex中邮快递")
            {
                kuaidi = "cnpex";
            }
            if (kuaidiname == "Australiapost")
            {
                kuaidi = "auspost";
            }
            if (kuaidiname == "Parcelforce")
            {
                kuaidi = "parcelforce";
            }
            if (kuaidiname == "dhl")
            {
                kuaidi = "dhlen";
            }
            if (kuaidiname == "法国邮局")
            {
                kuaidi = "chronopostfren";
            }
            if (kuaidiname == "colissimo")
            {
                kuaidi = "colissimo";
            }
            if (kuaidiname == "美国顺达快递")
            {
                kuaidi = "sundarexpress";
            }
            if (kuaidiname == "捷记方舟")
            {
                kuaidi = "ajexpress";
            }
            if (kuaidiname == "方舟速递")
            {
                kuaidi = "arkexpress";
            }
            if (kuaidiname == "长江国际速递")
            {
                kuaidi = "changjiang";
            }
            if (kuaidiname == "CJ物流")
            {
                kuaidi = "doortodoor";
            }
            if (kuaidiname == "logen路坚")
            {
                kuaidi = "ilogen";
            }
            if (kuaidiname == "日本郵便")
            {
                kuaidi = "japanposten";
            }
            if (kuaidiname == "ヤマト運輸")
            {
                kuaidi = "yamato";
            }
            if (kuaidiname == "佐川急便")
            {
                kuaidi = "sagawa";
            }
            if (kuaidiname == "西濃運輸")
            {
                kuaidi = "seino";
            }
            if (kuaidiname == "贝海国际速递")
            {
                kuaidi = "xlobo";
            }
            if (kuaidiname == "韩国邮政")
            {
                kuaidi = "koreapost";
            }
            if (kuaidiname == "其它")
            {
                kuaidi = "others";
            }
            if (kuaidiname == "德邦物流")
            {
                kuaidi = "debangwuliu";
            }
            if (kuaidiname == "安能物流")
            {
                kuaidi = "annengwuliu";
            }
            if (kuaidiname == "安鲜达")
            {
                kuaidi = "exfresh";
            }
            if (kuaidiname == "跨越速运")
            {
                kuaidi = "kuayue";
            }
            if (kuaidiname == "京东快递")
            {
                kuaidi = "jd";
            }
            return kuaidi;
        }


        //拼多多发货
        public bool pddfahuo(string kuaidigongsi, string order_sn, string Tracking_number)
        {
            // Starts true and becomes false only on a failure path, so true means the send call
            // reported success and the order was marked shipped.
            bool ss = true;
            string kuaidibh = "";
            string orderInfo = "";
            Dictionary<string, object> resultDic = new Dictionary<string, object>();
            // Looks up the courier name as written from the Taobao trace page. On a miss,
            // TryGetValue leaves kuaidibh null.
            kdDic_Name_Id1.TryGetValue(kuaidigongsi, out kuaidibh);
            if (string.IsNullOrEmpty(kuaidibh))
            {
                // Two names are retried under another spelling: EMS as 邮政EMS and 圆通速递 as 圆通快递. Any
                // other miss fails without a request.
                if (kuaidigongsi == "EMS")
                {
                    kuaidigongsi = "邮政EMS";
                }
                else if (kuaidigongsi == "圆通速递")
                {
                    kuaidigongsi = "圆通快递";
                }
                kdDic_Name_Id1.TryGetValue(kuaidigongsi, out kuaidibh);
                if (string.IsNullOrEmpty(kuaidibh))
                {
                    ss = false;
                }
                else
                {
                    resultDic.Add("type", "pdd.logistics.online.send");
                    resultDic.Add("order_sn", order_sn);
                    resultDic.Add("logistics_id", kuaidibh);
                    resultDic.Add("tracking_number", Tracking_number);
                    orderInfo = PddHelper.common_api_pdd(resultDic, 2, "1");
                    // Success is a literal text match on "is_success":true in the reply. Only then
                    // is the order marked shipped.
                    if (orderInfo.Contains("\"is_success\":true"))
                    {
                        uporderfahuostatu(order_sn);
                    }
                    else
                    {
                        ss = false;
                    }
                }
            }
            else
            {
                // The same request as in the retry branch, sent when the first lookup finds an id.
                resultDic.Add("type", "pdd.logistics.online.send");
                resultDic.Add("order_sn", order_sn);
                resultDic.Add("logistics_id", kuaidibh);
                resultDic.Add("tracking_number", Tracking_number);
                orderInfo = PddHelper.common_api_pdd(resultDic, 2, "1");
                if (orderInfo.Contains("\"is_success\":true"))
                {
                    uporderfahuostatu(order_sn);
                }
                else
                {
                    ss = false;
                }
            }
            return ss;
        }
        //微店发货
        public bool weidianfahuo(string kuaidigongsi, string order_sn, string Tracking_number, string access_token)
        {
            //快递公司id
            bool ss = true;
            string kuaidibh = "";
            string orderInfo = "";
            // On a miss, kuaidibh stays null, and the call is still made with the courier name
            // alone.
            kdDic_Name_Id2.TryGetValue(kuaidigongsi, out kuaidibh);
            orderInfo = PddDaDan.DoHelper.fahuoHelper.api_weidianfahuo(kuaidigongsi, kuaidibh, order_sn, Tracking_number, access_token);
            // Weidian answers status_code 0 when the order has shipped; only then is it marked so.
            if (orderInfo.Contains("\"status_code\":0"))
            {
                uporderfahuostatu(order_sn);
            }
            else
            {
                ss = false;
            }
            return ss;
        }
        //蘑菇街发货
        public bool mgjfahuo(string kdbh, string order_sn, string Tracking_number, string access_token)
        {

            // Ships one Mogujie order with an express code from GetMGJkuaidi. Returns true only
            // when the reply holds the success text, after marking the order shipped.
            MGJ.CallAPI callapi = new MGJ.CallAPI();
            bool flag = false;
            string result = "";
            string paramInfo = "openAPIOrderConsignReqDTO";
            string api = "xiaodian.logistics.online.send";
            Dictionary<string, string> ParamsDict = new Dictionary<string, string>();
            // An empty code returns false without a request. Getwl already skips empty codes
            // before calling.
            if (!string.IsNullOrEmpty(kdbh))
            {
                ParamsDict.Clear();
                ParamsDict.Add("shipType", "0");
                ParamsDict.Add("shopOrderId", order_sn);
                ParamsDict.Add("expressCode", kdbh);
                ParamsDict.Add("expressId", Tracking_number);
                ParamsDict.Add("needSplit", "false");
                //拼接字符串
                string param = "{";
                foreach (var item in ParamsDict)
                {
                    param += "\"" + item.Key + "\":\"" + item.Value + "\",";
                }
                param = param.TrimEnd(',') + "}";
                param = HttpUtility.UrlEncode(param);
                result = callapi.api_mgj(paramInfo, param, api);
                if (result.Contains("操作成功"))
                {
                    flag = true;
                    uporderfahuostatu(order_sn);
                }
            }
            return flag;
        }
        //更新订单发货状态
        public void uporderfahuostatu(string order_sn)
        {
            //2已发货
            string sql = "update order_info set order_state=2,sendgoods_time='" + GetTimeStamp(System.DateTime.Now) + "' where order_no='" + SqlText(order_sn) + "'";
            // Sets state 2 and sendgoods_time from GetTimeStamp on the row with this order_no,
            // which removes it from the state-1 queries of later passes.
            Pdd.common.SQLiteHelper.CUDData(sql, Helper.GetValue("orderdata_DbName"));
        }
        /// <summary>
        /// 把时间转换为时间戳
        /// </summary>
        /// <param name="dt">当前时间</param>
        /// <returns></returns>
        private int GetTimeStamp(DateTime dt)
        {
            // The start is 1970-01-01 08:00, so for a local clock eight hours ahead of UTC the
            // result equals Unix seconds. For example, 1970-01-01 09:00 gives 3600.
            // Convert.ToInt32 rounds and throws past int range.
            DateTime dtStart = new DateTime(1970, 1, 1, 8, 0, 0);
            int toNow = Convert.ToInt32((dt - dtStart).TotalSeconds);
            return toNow;
        }
        /// <summary>
        /// 自动检测
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the auto-check choice. Bind reads it to restore the box and start timer1, and
            // Getwl passes it to BaseTools.wait2.
            if (checkBox1.Checked)
            {
                Helper.SaveValue("autojiance", "1");
            }
            else
            {
                Helper.SaveValue("autojiance", "0");
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each keystroke saves a value. Whole numbers below 30 are saved as 30, so typing
                // 45 saves 30 after the 4 and 45 after the 5. Non-numeric text shows a message and
                // saves nothing.
                if (!string.IsNullOrWhiteSpace(this.textBox1.Text))
                {
                    int minutes = Convert.ToInt32(this.textBox1.Text);
                    if (minutes >= 30)
                    {
                        Helper.SaveValue("Setting", minutes.ToString());
                    }
                    else
                    {
                        Helper.SaveValue("Setting", "30");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入有误！");
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Values below 1 are saved as 3, not 1, so 0 saves 3. Getwl reads textBox2.Text
                // directly, while the saved value is only restored by Bind.
                if (!string.IsNullOrWhiteSpace(this.textBox2.Text))
                {
                    int hours = Convert.ToInt32(this.textBox2.Text);
                    if (hours >= 1)
                    {
                        Helper.SaveValue("CaigouTime", hours.ToString());
                    }
                    else
                    {
                        Helper.SaveValue("CaigouTime", "3");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入有误！");
            }
        }
        /// <summary>
        /// 自动发货
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the auto-ship choice, which Bind restores into checkBox2. Getwl reads the
            // checkbox itself.
            if (checkBox2.Checked)
            {
                Helper.SaveValue("autosend", "1");
            }
            else
            {
                Helper.SaveValue("autosend", "0");
            }
        }
        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="srcPath">源文件</param>
        /// <param name="aimPath">目标文件</param>
        private void CopyDir(string srcPath, string aimPath)
        {
            // Recursively copies srcPath into aimPath, creating folders and overwriting existing
            // files. An aimPath of cache becomes cache\ so file names append cleanly. A missing
            // srcPath or an empty aimPath throws, and the catch rethrows it unchanged.
            try
            {
                // 检查目标目录是否以目录分割字符结束如果不是则添加之
                if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                    aimPath += Path.DirectorySeparatorChar;
                // 判断目标目录是否存在如果不存在则新建之
                if (Directory.Exists(aimPath) == false)
                    Directory.CreateDirectory(aimPath);
                // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
                string[] fileList = Directory.GetFileSystemEntries(srcPath);
                //遍历所有的文件和目录
                foreach (string file in fileList)
                {
                    //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件
                    if (Directory.Exists(file))
                        CopyDir(file, aimPath + Path.GetFileName(file));
                    //否则直接Copy文件
                    else
                        File.Copy(file, aimPath + Path.GetFileName(file), true);
                }

            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // All setup, including browser creation, happens in Bind when the form loads.
            Bind();
        }
        private void Bind()
        {
            // Restoring values fires CheckedChanged and TextChanged, which save the same values,
            // or clamped ones, back again.
            if (Helper.GetValue("autosend") != "")
            {
                this.checkBox2.Checked = Helper.GetValue("autosend") == "1";
            }
            if (Helper.GetValue("autojiance") != "")
            {
                this.checkBox1.Checked = Helper.GetValue("autojiance") == "1";
            }
            if (!string.IsNullOrWhiteSpace(Helper.GetValue("Setting")))
            {
                this.textBox1.Text = Helper.GetValue("Setting");
            }
            if (!string.IsNullOrWhiteSpace(Helper.GetValue("CaigouTime")))
            {
                this.textBox2.Text = Helper.GetValue("CaigouTime");
            }
            // The tb_fangdiaoxian cache folder is copied into tb_shangjiatongbu, which becomes the
            // CEF cache below.
            string Sourcepath = Directory.GetCurrentDirectory() + "\\Cache_File\\tb_fangdiaoxian";
            string Targetpath = Directory.GetCurrentDirectory() + "\\Cache_File\\tb_shangjiatongbu";
            if (!Directory.Exists(Targetpath))
            {
                Directory.CreateDirectory(Targetpath);
            }
            // The copy must finish before Cef.Initialize, because CachePath points at Targetpath
            // and CEF opens its cache when it starts.
            CopyDir(Sourcepath, Targetpath);
            CefSettings setting = new CefSettings();
            // 记住session存在的Cookie 没有此项设置Session级别的cookie将不会保存 关闭Cef进程和session关联的cookie将会丢失
            setting.PersistSessionCookies = true;
            // 使用中文简体音标
            setting.Locale = "zh-CN";
            // 缓存目录
            setting.CachePath = Targetpath;
            // 中文环境下进行搜索
            setting.AcceptLanguageList = "zh-CN,zh;q=0.8";
            setting.PersistSessionCookies = true;
            setting.UserAgent = "Mozilla/5.0(Windows NT 6.1; WOW64) AppleWebKit/537.36(KHTML, like Gecko) Chrome/70.0.3538.102 Safari/537.36";
            // CefSharp allows one Cef.Initialize per process, so these settings apply to every
            // browser the process creates afterwards.
            Cef.Initialize(setting, true, false);
            // 开启支持高dpi
            Cef.EnableHighDPISupport();


            string url = "";
            // With dginfo 2 the browser opens the detail page of taobaoorderno; otherwise it opens
            // the delivery address page.
            if (dginfo == 2)
            {
                url = "https://trade.taobao.com/trade/detail/trade_order_detail.htm?biz_order_id=" + taobaoorderno;
            }
            else
            {
                url = "https://member1.taobao.com/member/fresh/deliver_address.htm";
            }

            // The browser is created here rather than in InitializeComponent. Getwl and getSign
            // depend on this having run.
            webBrowser1 = new ChromiumWebBrowser(url);

            var setting1 = new BrowserSettings();
            // 允许文件跨域请求资源
            setting1.FileAccessFromFileUrls = CefState.Enabled;
            // 允许文件跨域请求资源
            setting1.UniversalAccessFromFileUrls = CefState.Enabled;
            setting1.WebSecurity = CefState.Enabled;
            // The settings apply when the underlying browser is made, once the control is on the
            // panel, so they are set before it is added.
            webBrowser1.BrowserSettings = setting1;
            panel1.Controls.Add(webBrowser1);
            webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            // This handler saves the login cookie and raises wuliuflag, so Getwl's waits depend on
            // this subscription.
            webBrowser1.FrameLoadEnd += WebBrowser1_FrameLoadEnd;
            // timer1 starts only if checkBox1 is checked at load. Toggling the box later only
            // saves the setting.
            if (checkBox1.Checked)
            {
                //启动后就自动发货
                int time = 0;
                if (Helper.GetValue("Setting") != "")
                {
                    time = Convert.ToInt32(Helper.GetValue("Setting"));
                }
                else
                {
                    time = 30;
                }
                // The setting is in minutes. 30 gives 30 × 60000 = 1,800,000 ms, and an empty
                // setting uses 30 minutes.
                timer1.Interval = time * 60000;
                timer1.Start();
            }
        }

        /// <summary>
        /// Fires for every frame, subframes included, but the checks test the main frame's URL, so
        /// one page can run them several times. CefSharp raises it on a CEF thread, not the
        /// WinForms UI thread.
        /// </summary>
        private void WebBrowser1_FrameLoadEnd(object sender, CefSharp.FrameLoadEndEventArgs e)
        {
            //获取webcontrol中的登录Cookie 用于后续请求的登录认证
            Form2.CookieVisitor visitor = new Form2.CookieVisitor();
            visitor.SendCookie +=
                new System.Action<Cookie>(visitor_SendCookie);
            ICookieManager globalCookieManager = Cef.GetGlobalCookieManager();
            // Each load refreshes MyCookies and appends all cookies to ltcook again.
            globalCookieManager.VisitAllCookies(visitor);
            string _m_h5_tk = null;
            MyCookies.TryGetValue("_m_h5_tk", out _m_h5_tk);
            var url = e.Browser.MainFrame.Url;
            if (!string.IsNullOrEmpty(uname))
            {
                if (e.Browser.MainFrame.Url.Contains("login.taobao.com/member/login.jhtml"))
                {
                    // Fills the element with id TPL_username_1 with uname by script.
                    e.Browser.MainFrame.ExecuteJavaScriptAsync("document.getElementById('TPL_username_1').value=" + "'" + uname + "'", "about:blank", 0);
                }
            }
            string islogin = Helper.GetValue("logincookie");
            string cshc = Helper.GetValue("cshc");
            // Stores the current ltcook as logincookie, later sent as the Cookie header in
            // yanzhengcookie. Cookie visits arrive through callbacks, so the snapshot holds
            // whatever has arrived by this point.
            if (e.Browser.MainFrame.Url.Contains("member1.taobao.com/member/fresh/deliver_address.htm"))
            {
                Helper.SaveValue("logincookie", ltcook);
            }
            if (e.Browser.MainFrame.Url.Contains("main.m.taobao.com/mytaobao/index.html?spm="))
            {
                Helper.SaveValue("logincookie", ltcook);
            }
            if (e.Browser.MainFrame.Url.Contains("h5.m.taobao.com/vip-gov/address.html"))
            {
            }
            if (e.Browser.MainFrame.Url.Contains("login.m.taobao.com/login.htm") || e.Browser.MainFrame.Url.Contains("login.taobao.com/member/login.jhtml"))
            {
            }
            if (e.Browser.MainFrame.Url.Contains("m.taobao.com/cart/order.html?"))
            {
            }
            if (e.Browser.MainFrame.Url.Contains("maliprod.alipay.com/w/trade_pay.do?"))
            {
            }
            if (e.Browser.MainFrame.Url.Contains("alipay.com/standard/lightpay/lightPayCashier.htm?orderId="))
            {//支付页面
                webBrowser1.GetSourceAsync().ContinueWith(taskHtml =>
                {
                    string viedu = taskHtml.Result;
                });
            }
            if (e.Browser.MainFrame.Url.Contains("buy.taobao.com/auction/buy_now.jhtml") || e.Browser.MainFrame.Url.Contains("buy.m.tmall.com/order/confirmOrderWap.htm"))
            {
            }
            // Setting the flag ends Getwl's wait loop for the current order.
            if (e.Browser.MainFrame.Url.Contains("detail.i56.taobao.com/trace/trace_detail.htm?tId="))
            {
                wuliuflag = true;
            }
            if (e.Browser.MainFrame.Url.Contains("mclient.alipay.com/h5/cashierPay.htm"))
            {
            }
            if (e.Browser.MainFrame.Url.Contains("refund.m.tmall.com/dispute/wirelessApply.htm?"))
            {
            }
            if (e.Browser.MainFrame.Url.Contains("item.taobao.com/item.htm"))
            {
            }
        }

        /// <summary>
        /// timer2 runs every second from construction. Each tick adds one to Program.Servertime,
        /// and once Program.Expiration minus it reaches zero or below, the form closes and is
        /// disposed.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            Program.Servertime = Program.Servertime + 1;
            if (Program.Expiration - Program.Servertime <= 0)
            {
                this.Close();
                this.Dispose();
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds both timers, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls. timer2 starts enabled at 1000 ms here, while timer1 gets its
        /// interval and starts only in Bind. Both checkboxes default to checked, textBox1 to 30 and
        /// textBox2 to 3, and button1 is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(401, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "小时后开始自动同步上家信息";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(358, 15);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(37, 21);
            this.textBox2.TabIndex = 15;
            this.textBox2.Text = "3";
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(323, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "采购";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(609, 17);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(144, 16);
            this.checkBox2.TabIndex = 13;
            this.checkBox2.Text = "如商家已发货自动发货";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(126, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "分钟自动检测一次商家发货信息";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(78, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(42, 21);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "30";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(25, 17);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "每隔";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 82);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1217, 466);
            this.panel1.TabIndex = 17;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(773, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "检测";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(452, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 12);
            this.label5.TabIndex = 18;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1242, 560);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.checkBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form2";
            this.Text = "自动同步上家发货信息和自动发货程序";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Created in Bind rather than in InitializeComponent, and docked inside panel1.
        /// </summary>
        public ChromiumWebBrowser webBrowser1;
        private Label label3;
        private TextBox textBox2;
        private Label label2;
        private CheckBox checkBox2;
        private Label label1;
        private TextBox textBox1;
        private CheckBox checkBox1;
        private Panel panel1;
        private Button button1;
        /// <summary>
        /// timer1 drives the sync passes at the minutes saved in Setting. timer2 counts seconds
        /// toward closing.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private Label label5;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;




        /// <summary>
        /// 获取Cookies,
        /// Visit方法用于异步获取某个Url下所有的Cookie
        /// 由于Cookie本质上是name和value构成的string，
        /// 因此Visit方法返回的是一个key value结构
        /// 可以将Cookie存储至Dictionary中方便之后获取
        /// 也可以构造CookieContainer，用于HttpWebRequest或HttpClient设置Cookie参数
        /// </summary>
        /// 
        public class CookieVisitor : ICookieVisitor
        {

            /// <summary>
            /// Raised once for each cookie visited. With no subscriber, cookies are walked but
            /// dropped.
            /// </summary>
            public event Action<Cookie> SendCookie;

            /// <summary>
            /// Holds no resources, so there is nothing to release.
            /// </summary>
            public void Dispose()
            {
            }

            /// <summary>
            /// Keeps every cookie (deleteCookie false) and returns true so CEF moves on to the next
            /// one. count and total are not used.
            /// </summary>
            public bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie)
            {
                deleteCookie = false;
                if (SendCookie != null)
                {
                    SendCookie(cookie);
                }
                return true;
            }
        }
    }
}
