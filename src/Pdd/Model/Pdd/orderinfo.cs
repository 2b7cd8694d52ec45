/*
 * Nested property bags for an order-detail reply. Rootobject wraps Order_Info_Get_Response, which
 * pairs a request_id with one Order_Info. Order_Info carries amounts, status codes, receiver and
 * address data, time strings and category ids. It also holds an array of Item_List lines, each
 * giving goods, SKU, price, count and spec.
 */
namespace Pdd.Model.Pdd
{
    public class orderinfo
    {
        public class Rootobject
        {
            public Order_Info_Get_Response order_info_get_response { get; set; }
        }

        public class Order_Info_Get_Response
        {
            public string request_id { get; set; }
            public Order_Info order_info { get; set; }
        }

        public class Order_Info
        {
            /// <summary>
            /// Flags and statuses such as support_nationwide_warranty, order_status and
            /// refund_status are plain ints with no enum attached, so callers compare raw numbers.
            /// </summary>
            public int support_nationwide_warranty { get; set; }
            public string country { get; set; }
            public int group_status { get; set; }
            public int free_sf { get; set; }
            /// <summary>
            /// Amounts such as discount_amount, goods_amount, pay_amount and postage are float, so
            /// a value like 12.30 is held as the nearest binary float rather than exactly.
            /// </summary>
            public float discount_amount { get; set; }
            public float platform_discount { get; set; }
            public int return_freight_payer { get; set; }
            public string id_card_num { get; set; }
            public int order_status { get; set; }
            public string province { get; set; }
            public int town_id { get; set; }
            public string pay_no { get; set; }
            public Item_List[] item_list { get; set; }
            /// <summary>
            /// Times such as last_ship_time, created_time and pay_time are kept as strings, so any
            /// comparison or date arithmetic needs parsing first.
            /// </summary>
            public string last_ship_time { get; set; }
            public string created_time { get; set; }
            /// <summary>
            /// card_info_list and the other object-typed members accept any JSON shape, with no
            /// fixed structure defined here.
            /// </summary>
            public object[] card_info_list { get; set; }
            public int refund_status { get; set; }
            public string town { get; set; }
            public int is_stock_out { get; set; }
            public object delivery_install_value { get; set; }
            public string receive_time { get; set; }
            public string pay_time { get; set; }
            public float capital_free_discount { get; set; }
            public object step_order_info { get; set; }
            public int country_id { get; set; }
            public int city_id { get; set; }
            public int invoice_status { get; set; }
            public object home_install_value { get; set; }
            public object order_depot_info { get; set; }
            public string city { get; set; }
            public int is_lucky_flag { get; set; }
            public string remark { get; set; }
            public string pre_sale_time { get; set; }
            public string inner_transaction_id { get; set; }
            public int logistics_id { get; set; }
            public int only_support_replace { get; set; }
            public object delivery_home_value { get; set; }
            public string updated_at { get; set; }
            public string receiver_name { get; set; }
            public string tracking_number { get; set; }
            public string pay_type { get; set; }
            public string buyer_memo { get; set; }
            public int is_pre_sale { get; set; }
            public string shipping_time { get; set; }
            public int home_delivery_type { get; set; }
            public int after_sales_status { get; set; }
            public string address { get; set; }
            public string id_card_name { get; set; }
            public float goods_amount { get; set; }
            public float pay_amount { get; set; }
            public float seller_discount { get; set; }
            public string confirm_time { get; set; }
            public int confirm_status { get; set; }
            public int stock_out_handle_status { get; set; }
            public float postage { get; set; }
            public int province_id { get; set; }
            public int cat_id_3 { get; set; }
            public int cat_id_4 { get; set; }
            public int cat_id_1 { get; set; }
            public int cat_id_2 { get; set; }
            public int trade_type { get; set; }
            public string receiver_phone { get; set; }
            public string order_sn { get; set; }
        }

        /// <summary>
        /// One order line: goods_price is a float and goods_count an int, while goods_id and sku_id
        /// are strings.
        /// </summary>
        public class Item_List
        {
            public string goods_name { get; set; }
            public string outer_goods_id { get; set; }
            public float goods_price { get; set; }
            public string goods_id { get; set; }
            public string sku_id { get; set; }
            public int goods_count { get; set; }
            public string goods_spec { get; set; }
            public string outer_id { get; set; }
            public string goods_img { get; set; }
        }
    }
}
