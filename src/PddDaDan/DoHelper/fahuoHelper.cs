/*
 * Shipping helpers for three storefront APIs. Pinduoduo calls pass a "type" naming the API to
 * PddHelper.common_api_pdd. Weidian calls post the same param/public form string as the order
 * helper. Mogujie calls are signed here: api_mgj builds the parameter set, signRequest turns it
 * into sorted text, and that text is hashed into the sign. The static methods return raw replies
 * or name-to-id dictionaries. The instance methods keep Weidian courier maps in fields, so
 * GetWeiDiankuaidilist must run on the same instance before weidianfahuo can find a courier id.
 */
using Newtonsoft.Json;
using Pdd.common;
using PddDaDan.Model.WeiDianModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace PddDaDan.DoHelper
{
    public class fahuoHelper
    {
        /// <summary>
        /// Queries order status for order_sn through pdd.order.status.get; the 2 and "1" arguments
        /// go to common_api_pdd unchanged. Returns an empty string on any exception.
        /// </summary>
        public static string pddorderupdate(string order_sn, string token)
        {
            string result = "";
            Dictionary<string, object> dic=new Dictionary<string, object>();
            try
            {
                dic.Add("type", "pdd.order.status.get");
                dic.Add("order_sns", order_sn);
                result = Pdd.common.PddHelper.common_api_pdd(dic, 2, "1",token);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Marks a Pinduoduo order shipped with a logistics company id and tracking number through
        /// pdd.logistics.online.send; returns the raw reply, or an empty string on any exception.
        /// </summary>
        public static string pddfahuo(string kuaidigongsi,string Logistics_id,string order_sn, string Tracking_number, string token)
        {
            string result = "";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            try
            {
                dic.Add("type", "pdd.logistics.online.send");
                dic.Add("order_sn", order_sn);
                dic.Add("logistics_id", Logistics_id);
                dic.Add("tracking_number", Tracking_number);
                result = Pdd.common.PddHelper.common_api_pdd(dic, 2, "1",token);
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Per-instance courier maps, name to id and id to name, filled by GetWeiDiankuaidilist;
        /// weidianfahuo reads the name-to-id map.
        /// </summary>
        private Dictionary<string, string> kdDic_Name_Id2 = new Dictionary<string, string>();
        private Dictionary<string, string> kdDic_Id_Name2 = new Dictionary<string, string>();
        //获取拼多多物流公司名称
        public static Dictionary<string, string> GetPddkuaidilist(string access_token)
        {
            // Walks logistics_companies_get_response.logistics_companies into a map of trimmed
            // company name to id, keeping the first id when a name repeats. A failure at any step
            // returns whatever was collected up to that point, possibly an empty map.
            string result = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                Dictionary<string, object> dic1 = new Dictionary<string, object>();
                dic1.Add("type", "pdd.logistics.companies.get");
                result = Pdd.common.PddHelper.common_api_pdd(dic1, 2, "1", access_token);
                // dic1 is reused for each nesting level, and later for each company entry.
                dic1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(result);
                if (dic1.ContainsKey("logistics_companies_get_response"))
                {
                    dic1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dic1["logistics_companies_get_response"].ToString());
                    if (dic1.ContainsKey("logistics_companies"))
                    {
                        List<object> list2 = JsonConvert.DeserializeObject<List<Object>>(dic1["logistics_companies"].ToString());
                        foreach (var l2 in list2)
                        {
                            dic1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(l2.ToString());
                            if (!dic.ContainsKey(dic1["logistics_company"].ToString().Trim()))
                            {
                                dic.Add(dic1["logistics_company"].ToString().Trim(), dic1["id"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return dic;
        }
        //获取微店物流公司名称
        public static Dictionary<string, string> api_weidiankuaidi(string access_token)
        {
            // Returns a map of express_company to id from Weidian's common_express list, with
            // names kept as returned. The HTTP call sits outside the try, so network exceptions
            // reach the caller, while a reply that fails to parse or lacks common_express gives an
            // empty map.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string url = "https://api.vdian.com/api";
            string param = "param={}&public={\"method\":\"vdian.order.expresslist\",\"access_token\":\"" + access_token + "\",\"version\":\"1.0\"}";
            string result = Pdd.common.HttpHelper.HttpPost(url, param, "utf-8");
            try
            {
                PddDaDan.Model.WeiDianModel.WdKuaidiList.Rootobject kuaidiReply = JsonConvert.DeserializeObject<PddDaDan.Model.WeiDianModel.WdKuaidiList.Rootobject>(result);
                List<PddDaDan.Model.WeiDianModel.WdKuaidiList.Common_Express> list = kuaidiReply.result.common_express.ToList();
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (!dic.ContainsKey(list[i].express_company))
                        {
                            dic.Add(list[i].express_company, list[i].id);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return dic;
        }

        /// <summary>
        /// Fills both instance maps from the raw courier list returned by
        /// PddHelper.api_weidiankuaidi. It has no try, so a reply that fails to parse throws to the
        /// caller. Repeated calls only add new keys; existing entries are never replaced.
        /// </summary>
        public void GetWeiDiankuaidilist(string access_token)
        {
            string result = Pdd.common.PddHelper.api_weidiankuaidi(access_token);
            Dictionary<string, object> dic1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(result);
            if (dic1.ContainsKey("result"))
            {
                dic1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dic1["result"].ToString());
                if (dic1.ContainsKey("common_express"))
                {
                    List<object> list2 = JsonConvert.DeserializeObject<List<Object>>(dic1["common_express"].ToString());
                    foreach (var l2 in list2)
                    {
                        dic1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(l2.ToString());
                        // Names are trimmed for the name-to-id map, so lookups in weidianfahuo
                        // must use the trimmed form.
                        if (!kdDic_Name_Id2.ContainsKey(dic1["express_company"].ToString().Trim()))
                        {
                            kdDic_Name_Id2.Add(dic1["express_company"].ToString().Trim(), dic1["id"].ToString());
                        }
                        if (!kdDic_Id_Name2.ContainsKey(dic1["id"].ToString()))
                        {
                            kdDic_Id_Name2.Add(dic1["id"].ToString(), dic1["express_company"].ToString().Trim());
                        }
                    }
                }
            }

        }
        //微店发货
        public static string api_weidianfahuo(string kuaidigongsi,string Logistics_id,string order_sn, string Tracking_number, string access_token)
        {
            // Posts vdian.order.deliver with the courier id as express_type and the courier name
            // as express_custom. There is no try, so HTTP exceptions reach the caller.
            string result = "";
            string url = "https://api.vdian.com/api";
            string param = "param={\"order_id\":\"" + order_sn + "\",\"express_type\":\"" + Logistics_id + "\",\"express_custom\":\"" + kuaidigongsi + "\",\"express_no\":\"" + Tracking_number + "\"}&public={\"method\":\"vdian.order.deliver\",\"access_token\":\"" + access_token + "\",\"version\":\"1.0\",\"format\":\"json\"}";
            result = Pdd.common.HttpHelper.HttpPost(url, param, "utf-8");
            return result;
        }
        /// <summary>
        /// Looks up the courier id by name in the map that GetWeiDiankuaidilist filled, ships the
        /// order, and reports success from the reply text.
        /// </summary>
        public bool weidianfahuo(string kuaidigongsi,string order_sn, string Tracking_number, string access_token)
        {
            bool flag=true;
            string result = "";
            string id = "";
            // An unknown name leaves id null, which the string concatenation in api_weidianfahuo
            // turns into an empty express_type.
            kdDic_Name_Id2.TryGetValue(kuaidigongsi, out id);
            result = api_weidianfahuo(kuaidigongsi,id, order_sn, Tracking_number, access_token);
            // Weidian answers status_code 0 when the order has shipped.
            flag = result.Contains("\"status_code\":0");
            return flag;
        }


       

        Dictionary<string, string> kdDic_Name_Id3 = new Dictionary<string, string>();
        Dictionary<string, string> kdDic_Id_Name3 = new Dictionary<string, string>();
        //获取物流公司名称
        public string GetMGJkuaidi(string kuaidiname)
        {
            // Maps a courier display name to a Mogujie express code by exact, case-sensitive
            // comparison, so "dhl" gives "dhlen" but "DHL" gives "". Each test is checked
            // separately, but the names differ, so at most one matches; an unknown name returns
            // "", which makes mgjfahuo skip the call.
            string Logistics_id = "";
            if (kuaidiname == "圆通速递" || kuaidiname == "圆通快递")
            {
                Logistics_id = "yuantong";
            }
            if (kuaidiname == "中通速递" || kuaidiname == "中通快递")
            {
                Logistics_id = "zhongtong";
            }
            if (kuaidiname == "申通快递")
            {
                Logistics_id = "shentong";
            }
            if (kuaidiname == "韵达快运" || kuaidiname == "韵达快递")
            {
                Logistics_id = "yunda";
            }
            if (kuaidiname == "百世汇通")
            {
                Logistics_id = "huitongkuaidi";
            }
            if (kuaidiname == "天天快递")
            {
                Logistics_id = "tiantian";
            }
            // Three spellings map to the same code, e.g. "顺丰" also gives "shunfeng".
            if (kuaidiname == "顺丰速运" || kuaidiname == "顺丰" || kuaidiname == "顺丰快递")
            {
                Logistics_id = "shunfeng";
            }
            if (kuaidiname == "全峰快递")
            {
                Logistics_id = "quanfengkuaidi";
            }
            if (kuaidiname == "EMS")
            {
                Logistics_id = "ems";
            }
            if (kuaidiname == "快捷速递")
            {
                Logistics_id = "kuaijiesudi";
            }
            if (kuaidiname == "邮政包裹")
            {
                Logistics_id = "youzhengguonei";
            }
            if (kuaidiname == "优速快递")
            {
                Logistics_id = "youshuwuliu";
            }
            if (kuaidiname == "国通快递")
            {
                Logistics_id = "guotongkuaidi";
            }
            if (kuaidiname == "宅急送")
            {
                Logistics_id = "zhaijisong";
            }
            if (kuaidiname == "USPS")
            {
                Logistics_id = "usps";
            }
            if (kuaidiname == "中铁物流")
            {
                Logistics_id = "zhongtielogistic";
            }
            if (kuaidiname == "明大快递")
            {
                Logistics_id = "adaexpress";
            }
            if (kuaidiname == "PCA")
            {
                Logistics_id = "pcaexpress";
            }
            if (kuaidiname == "cnpex中邮快递")
            {
                Logistics_id = "cnpex";
            }
            if (kuaidiname == "Australiapost")
            {
                Logistics_id = "auspost";
            }
            if (kuaidiname == "Parcelforce")
            {
                Logistics_id = "parcelforce";
            }
            if (kuaidiname == "dhl")
            {
                Logistics_id = "dhlen";
            }
            if (kuaidiname == "法国邮局")
            {
                Logistics_id = "chronopostfren";
            }
            if (kuaidiname == "colissimo")
            {
                Logistics_id = "colissimo";
            }
            if (kuaidiname == "美国顺达快递")
            {
                Logistics_id = "sundarexpress";
            }
            if (kuaidiname == "捷记方舟")
            {
                Logistics_id = "ajexpress";
            }
            if (kuaidiname == "方舟速递")
            {
                Logistics_id = "arkexpress";
            }
            if (kuaidiname == "长江国际速递")
            {
                Logistics_id = "changjiang";
            }
            if (kuaidiname == "CJ物流")
            {
                Logistics_id = "doortodoor";
            }
            if (kuaidiname == "logen路坚")
            {
                Logistics_id = "ilogen";
            }
            if (kuaidiname == "日本郵便")
            {
                Logistics_id = "japanposten";
            }
            if (kuaidiname == "ヤマト運輸")
            {
                Logistics_id = "yamato";
            }
            if (kuaidiname == "佐川急便")
            {
                Logistics_id = "sagawa";
            }
            if (kuaidiname == "西濃運輸")
            {
                Logistics_id = "seino";
            }
            if (kuaidiname == "贝海国际速递")
            {
                Logistics_id = "xlobo";
            }
            if (kuaidiname == "韩国邮政")
            {
                Logistics_id = "koreapost";
            }
            if (kuaidiname == "其它")
            {
                Logistics_id = "others";
            }
            if (kuaidiname == "德邦物流")
            {
                Logistics_id = "debangwuliu";
            }
            if (kuaidiname == "安能物流")
            {
                Logistics_id = "annengwuliu";
            }
            if (kuaidiname == "安鲜达")
            {
                Logistics_id = "exfresh";
            }
            if (kuaidiname == "跨越速运")
            {
                Logistics_id = "kuayue";
            }
            if (kuaidiname == "京东快递")
            {
                Logistics_id = "jd";
            }
            return Logistics_id;
        }
        //蘑菇街发货
        public bool mgjfahuo(string kuaidiname,string order_sn, string Tracking_number, string access_token)
        {
            // Ships a Mogujie order. It returns false without any network call when the courier
            // name has no code, and otherwise returns true only if the reply contains the success
            // text.
            string Logistics_id = GetMGJkuaidi(kuaidiname);
            bool flag = false;
            string result = "";
            string paramName = "openAPIOrderConsignReqDTO";
            string method = "xiaodian.logistics.online.send";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(Logistics_id))
            {
                // The dictionary is new and empty at this point, so Clear has no effect on the
                // first pass.
                dic.Clear();
                dic.Add("shipType", "0");
                dic.Add("shopOrderId", order_sn);
                dic.Add("expressCode", Logistics_id);
                dic.Add("expressId", Tracking_number);
                dic.Add("needSplit", "false");
                // Builds the JSON by hand with every value quoted as a string, e.g.
                // {"shipType":"0","shopOrderId":"123",...,"needSplit":"false"}; the last comma is
                // trimmed before the closing brace.
                string paramValue = "{";
                foreach (var item in dic)
                {
                    paramValue += "\"" + item.Key + "\":" + "\"" + item.Value + "\",";
                }
                paramValue = paramValue.TrimEnd(',') + "}";
                // The value is URL-encoded here. api_mgj decodes it again for the signed set but
                // posts this encoded form.
                paramValue = HttpUtility.UrlEncode(paramValue);
                result = api_mgj(paramName, paramValue, method, access_token);
                if (result.Contains("操作成功"))
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Generic Mogujie call. The business parameter is added only when both paramName and
        /// paramValue are non-empty, and it must be added to both the signed set and the posted set.
        /// </summary>
        public static string api_mgj(string paramName,string paramValue,string method, string access_token)
        {
            string url = "https://openapi.mogujie.com/invoke";
            // One timestamp is taken and used in both the signed set and the posted set, so the
            // sign matches the values that are sent.
            string Timestamp = Pdd.common.Helper.GetTimeStamp();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("access_token", access_token);
            dic.Add("app_key", "YOUR_MOGUJIE_APP_KEY");//应用Appkey
            dic.Add("format", "json");//返回结果格式
            dic.Add("method", method);
            // The same condition guards both sets. Adding the business parameter to only one would
            // make the sign cover different values than the request carries.
            if (paramName != "" && paramValue != "")
            {
                dic.Add(paramName, System.Web.HttpUtility.UrlDecode(paramValue));
            }
            dic.Add("timestamp", Timestamp);
            // Builds the text to sign from the decoded parameter value, then hashes it into the
            // sign with page.SignSort.SysMd5.
            string signText = signRequest(dic, "YOUR_MOGUJIE_APP_SECRET", method);
            string sign = page.SignSort.SysMd5(signText);
            // The keys are added here in a different order than in dic, which does not affect the
            // sign because signRequest sorts the keys itself.
            Dictionary<string, object> dic2 = new Dictionary<string, Object>();
            dic2.Add("access_token", access_token);
            dic2.Add("app_key", "YOUR_MOGUJIE_APP_KEY");
            dic2.Add("method", method);
            dic2.Add("format", "json");
            if (paramName != "" && paramValue != "")
            {
                dic2.Add(paramName, paramValue);
            }
            dic2.Add("timestamp", Timestamp);
            dic2.Add("sign", sign);
            string result = Pdd.common.HttpHelper.Post(url, dic2);
            return result;
        }

        /// <summary>
        /// Builds the signing text as secret, then each key and value joined with no separator in
        /// ordinal key order, then the secret again. For example {"b":"2","a":"1"} with secret S
        /// gives "Sa1b2S". Ordinal order puts uppercase before lowercase and "access_token" before
        /// "app_key".
        /// </summary>
        public static string signRequest(Dictionary<string, string> dic, string appSecret, string signMethod)
        {
            StringBuilder query = new StringBuilder(appSecret);

            var name = dic.Keys.ToArray();
            Array.Sort(name, delegate (string a, string b)
            {
                return string.CompareOrdinal(a, b);
            });
            foreach (var item in name)
            {
                query.Append(item).Append(dic[item]);
            }
            query.Append(appSecret);
            return query.ToString();
        }
    }
}
