/*
 * Holds a status and message envelope whose nested Data carries shop_id, access and refresh
 * tokens, and an integer expire.
 */
namespace Pdd.Model.CCJ
{
    public class chuchujieshouquan
    {
        public int status { get; set; }
        public string message { get; set; }
        public Data data { get; set; }

        public class Data
        {
            public string shop_id { get; set; }
            public string access_token { get; set; }
            public int expire { get; set; }
            public string refresh_token { get; set; }
        }

    }
}
