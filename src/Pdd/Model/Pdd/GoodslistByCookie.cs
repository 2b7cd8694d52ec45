/*
 * Nested property bags for a goods-list reply. GoodslistByCookieModel wraps a success flag,
 * errorCode, errorMsg and a Result. Result holds a total count and an array of Goods_List items,
 * each with price, stock, category, image and sale-state fields.
 */
namespace Pdd.Model.Pdd
{
    public  class GoodslistByCookie
    {

        public class GoodslistByCookieModel
        {
            public bool success { get; set; }
            public int errorCode { get; set; }
            public object errorMsg { get; set; }
            public Result result { get; set; }
        }

        public class Result
        {
            /// <summary>
            /// total is set independently of goods_list, so goods_list.Length need not equal it.
            /// </summary>
            public int total { get; set; }
            public Goods_List[] goods_list { get; set; }
        }

        public class Goods_List
        {
            public int quantity { get; set; }
            public float score { get; set; }
            public string resource { get; set; }
            /// <summary>
            /// Members typed object accept any JSON value, not only a string or number.
            /// </summary>
            public object priority { get; set; }
            /// <summary>
            /// The price fields are int arrays, and no unit is stated anywhere in the type.
            /// </summary>
            public int[] sku_group_price { get; set; }
            public int[] sku_price { get; set; }
            public int[] origin_sku_group_price { get; set; }
            public object promotion_goods { get; set; }
            /// <summary>
            /// id is a long, so identifiers beyond the int range fit, whereas cat_id and goods_type
            /// are int.
            /// </summary>
            public long id { get; set; }
            public string goods_name { get; set; }
            public string goods_sn { get; set; }
            public int goods_type { get; set; }
            public int cat_id { get; set; }
            public string cat_name { get; set; }
            public int event_type { get; set; }
            public string display_priority { get; set; }
            public string hd_thumb_url { get; set; }
            public string image_url { get; set; }
            public string thumb_url { get; set; }
            public bool is_onsale { get; set; }
            public int sold_quantity { get; set; }
            public object off_sale_check { get; set; }
            public bool gray_goods_high_quality_refund { get; set; }
            public object share_desc { get; set; }
            public object goods_desc { get; set; }
            public object activity_title { get; set; }
            public bool is_card_secret { get; set; }
            public int market_price { get; set; }
            public string out_goods_sn { get; set; }
            public string reject_status { get; set; }
            public string reject_reason { get; set; }
        }

    }
}
