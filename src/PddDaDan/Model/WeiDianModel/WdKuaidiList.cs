namespace PddDaDan.Model.WeiDianModel
{
    /// <summary>
    /// Reply of vdian.order.expresslist: the couriers a shop may ship with.
    /// </summary>
    public class WdKuaidiList
    {
        public class Rootobject
        {
            public Result result { get; set; }
        }

        public class Result
        {
            public Common_Express[] common_express { get; set; }
        }

        public class Common_Express
        {
            public string express_company { get; set; }
            public string id { get; set; }
        }
    }
}
