using System.Collections.Generic;
using System.Linq;

namespace Pdd.common
{
    /// <summary>
    /// Calls of the marketplaces' open APIs that answer raw JSON.
    /// </summary>
    public class PddHelper
    {
        /// <summary>
        /// A signed call of the Pinduoduo open API method named by p["type"], with the other
        /// entries as its parameters. Without a token, the saved "access_token" (the active
        /// shop) is sent. kind and mode are the callers' own flags; the call is the same for each.
        /// </summary>
        public static string common_api_pdd(Dictionary<string, object> p, int kind, string mode = "", string access_token = null)
        {
            Dictionary<string, object> values = new Dictionary<string, object>(p);
            values["client_id"] = Helper.GetValue("client_id");
            values["access_token"] = access_token ?? Helper.GetValue("access_token");
            values["timestamp"] = Helper.GetTimeStamp();
            values["data_type"] = "JSON";
            // sign = uppercase MD5 of secret + every key and value in key order + secret.
            string secret = Helper.GetValue("client_secret");
            string joined = string.Concat(values.Keys.OrderBy(k => k, System.StringComparer.Ordinal).Select(k => k + values[k]));
            values["sign"] = page.SignSort.SysMd5(secret + joined + secret);
            return HttpHelper.Post("https://gw-api.pinduoduo.com/api/router", values);
        }

        /// <summary>
        /// Raw JSON of Weidian's vdian.order.expresslist: the shop's couriers.
        /// </summary>
        public static string api_weidiankuaidi(string access_token)
        {
            string param = "param={}&public={\"method\":\"vdian.order.expresslist\",\"access_token\":\"" + access_token + "\",\"version\":\"1.0\"}";
            return HttpHelper.HttpPost("https://api.vdian.com/api", param, "utf-8");
        }
    }
}
