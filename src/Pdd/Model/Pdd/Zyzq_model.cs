/*
 * Maps one page of a shop's item listing: Rootobject holds shop identity, paging values and an
 * items array, and each Item may carry titleUnderIconList entries whose Value gives a url with
 * width and height.
 */
namespace Pdd.Model.Pdd
{
    public class Zyzq_model
    {
        public class Rootobject
        {
            public string shop_id { get; set; }
            public string user_id { get; set; }
            public string shop_title { get; set; }
            /// <summary>
            /// Paging values are strings; total_results "45" at page_size "20" spans 3 pages only
            /// once both are parsed and the division rounded up.
            /// </summary>
            public string total_page { get; set; }
            public string shop_Url { get; set; }
            public Item[] items { get; set; }
            public string current_page { get; set; }
            public string page_size { get; set; }
            public string total_results { get; set; }
        }

        public class Item
        {
            public string item_id { get; set; }
            public string title { get; set; }
            public string img { get; set; }
            /// <summary>
            /// sold, quantity, totalSoldQuantity and price are separate strings; none is derived
            /// from another.
            /// </summary>
            public string sold { get; set; }
            public string quantity { get; set; }
            public string totalSoldQuantity { get; set; }
            public string url { get; set; }
            public string price { get; set; }
            public Titleundericonlist[] titleUnderIconList { get; set; }
        }

        public class Titleundericonlist
        {
            public string type { get; set; }
            public Value value { get; set; }
        }

        public class Value
        {
            public string url { get; set; }
            public string width { get; set; }
            public string height { get; set; }
        }

    }
}
