using Newtonsoft.Json;
using Pdd.common;
using System.Collections.Generic;
using yun_model = page.authorize.authorize.yun_model;

namespace JD.common
{
    /// <summary>
    /// Keeps a shop's token record on the maker's server.
    /// </summary>
    public class ShouQuan_yunHelper
    {
        /// <summary>
        /// Posts the record to the maker's server and returns its answer.
        /// </summary>
        public static string AddOrUpdate(yun_model model)
        {
            Dictionary<string, object> values = JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(model));
            return HttpHelper.Post("https://api.orderhelper.example/app/shouquan_yun.php", values);
        }
    }
}
