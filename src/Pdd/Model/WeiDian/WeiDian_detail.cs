/*
 * Describes the shape of an order-detail response as nested classes. Rootobject holds a Status
 * with a numeric code and reason text, and a Result with buyer, price, delivery, refund and item
 * data. Most amounts, counts and times are strings, so callers parse them before doing arithmetic.
 * Several fields are typed object, so their contents have no fixed type here. Nested names such as
 * Result and Buyer_Info repeat in WeiDian_order, so code that uses both must qualify them by the
 * outer class.
 */
namespace Pdd.Model.WeiDian
{
    public class WeiDian_detail
    {
        /// <summary>
        /// Top-level envelope; nothing in the class sets status or result, so both stay null until
        /// filled.
        /// </summary>
        public class Rootobject
        {
            public Status status { get; set; }
            public Result result { get; set; }
        }

        public class Status
        {
            public int status_code { get; set; }
            public string status_reason { get; set; }
        }

        /// <summary>
        /// Order-level data. price, total, express_fee and total_fee are strings, so a sum such as
        /// total plus express_fee needs parsing first; is_close, argue_flag, is_wei_order and
        /// group_status are its only int fields.
        /// </summary>
        public class Result
        {
            public Buyer_Info buyer_info { get; set; }
            public string price { get; set; }
            /// <summary>
            /// Typed object, like express_type, status2, sk, return_code and platform_fee, so its
            /// runtime type must be checked before use.
            /// </summary>
            public object trade_no { get; set; }
            public string express_no { get; set; }
            public object express_type { get; set; }
            public string express { get; set; }
            public string express_note { get; set; }
            public string total { get; set; }
            public string quantity { get; set; }
            public string status { get; set; }
            public string order_id { get; set; }
            public object status2 { get; set; }
            public string note { get; set; }
            public string weixin { get; set; }
            public string seller_id { get; set; }
            public object sk { get; set; }
            public object[] discount_list { get; set; }
            public string express_fee { get; set; }
            public string total_fee { get; set; }
            public string seller_phone { get; set; }
            public string seller_name { get; set; }
            public int is_close { get; set; }
            public string user_phone { get; set; }
            public string send_time { get; set; }
            public string pay_time { get; set; }
            public string add_time { get; set; }
            public object buyer_identity_id { get; set; }
            public string order_type { get; set; }
            public string order_type_des { get; set; }
            public object return_code { get; set; }
            public int argue_flag { get; set; }
            public string status_desc { get; set; }
            public string fx_fee_value { get; set; }
            public string f_seller_id { get; set; }
            public string f_shop_name { get; set; }
            public string f_phone { get; set; }
            public string confirm_expire { get; set; }
            /// <summary>
            /// Order-level refund data uses Refund_Info, which has two object fields, while each
            /// item's refund data uses the separate Refund_Info1, which has string fields.
            /// </summary>
            public Refund_Info refund_info { get; set; }
            public string status_ori { get; set; }
            public string refund_status_ori { get; set; }
            public string g_seller_id { get; set; }
            public object platform_fee { get; set; }
            /// <summary>
            /// Line items of the order; the array is null until filled, so check for null before
            /// iterating.
            /// </summary>
            public Item[] items { get; set; }
            public string modify_price_enable { get; set; }
            public string express_fee_num { get; set; }
            public string original_total_price { get; set; }
            public object real_income_price { get; set; }
            public string wei_supplier_price { get; set; }
            public int is_wei_order { get; set; }
            public int group_status { get; set; }
            public object[] full_gift_items { get; set; }
        }

        /// <summary>
        /// Buyer details; post is object here, while WeiDian_order's own Buyer_Info types it as
        /// string and has no buyer_id.
        /// </summary>
        public class Buyer_Info
        {
            public string buyer_id { get; set; }
            public string name { get; set; }
            public string address { get; set; }
            public object post { get; set; }
            public string phone { get; set; }
            public string idCardNo { get; set; }
            public string province { get; set; }
            public string city { get; set; }
            public string region { get; set; }
            public string self_address { get; set; }
        }

        public class Refund_Info
        {
            public object refund_time { get; set; }
            public object buyer_refund_fee { get; set; }
        }

        /// <summary>
        /// One ordered item. quantity, price and total_price are strings, while is_delivered and
        /// can_deliver are ints.
        /// </summary>
        public class Item
        {
            public string item_id { get; set; }
            public string price { get; set; }
            public string quantity { get; set; }
            public string total_price { get; set; }
            public string sku_id { get; set; }
            public string sku_title { get; set; }
            public string item_name { get; set; }
            public string img { get; set; }
            public string url { get; set; }
            public string fx_fee_rate { get; set; }
            public string merchant_code { get; set; }
            public string sku_merchant_code { get; set; }
            public Refund_Info1 refund_info { get; set; }
            public int is_delivered { get; set; }
            public int can_deliver { get; set; }
            public string deliver_status_desc { get; set; }
            public string deliver_id { get; set; }
            public object warehouseId { get; set; }
        }

        /// <summary>
        /// Refund state for one item, kept entirely as strings, including can_refund and the three
        /// fee fields.
        /// </summary>
        public class Refund_Info1
        {
            public string item_id { get; set; }
            public string item_sku_id { get; set; }
            public string refund_no { get; set; }
            public string refund_fee { get; set; }
            public string refund_item_fee { get; set; }
            public string refund_express_fee { get; set; }
            public string refund_status { get; set; }
            public string refund_status_desc { get; set; }
            public string refund_status_str { get; set; }
            public string can_refund { get; set; }
            public string refund_kind { get; set; }
        }

    }
}
