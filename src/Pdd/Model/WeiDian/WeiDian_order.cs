/*
 * Describes an order-list response. Rootobject pairs a Status with a Result that holds two counts
 * and an Order array. Each Order is a summary of one order with its own Buyer_Info. These nested
 * types are separate from the same-named ones in WeiDian_detail.
 */
namespace Pdd.Model.WeiDian
{
    public class WeiDian_order
    {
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

        public class Result
        {
            /// <summary>
            /// total_num and order_num are separate int counts; nothing here ties either of them to
            /// the length of orders.
            /// </summary>
            public int total_num { get; set; }
            public int order_num { get; set; }
            public Order[] orders { get; set; }
        }

        public class Order
        {
            public string total { get; set; }
            public string express_fee { get; set; }
            /// <summary>
            /// status and refundStatus are ints here, whereas the detail Result keeps status as a
            /// string.
            /// </summary>
            public int status { get; set; }
            public string f_phone { get; set; }
            public string img { get; set; }
            public string express_type { get; set; }
            public string order_id { get; set; }
            public int is_wei_order { get; set; }
            public int group_status { get; set; }
            public string time { get; set; }
            public Buyer_Info buyer_info { get; set; }
            public int refundStatus { get; set; }
            public string update_time { get; set; }
            /// <summary>
            /// seller_note is typed object while buyer_note is a string.
            /// </summary>
            public object seller_note { get; set; }
            public string f_seller_id { get; set; }
            public string buyer_note { get; set; }
            public string express_no { get; set; }
            public string f_shop_name { get; set; }
        }

        public class Buyer_Info
        {
            public string idCardNo { get; set; }
            public string region { get; set; }
            public string phone { get; set; }
            public string post { get; set; }
            public string address { get; set; }
            public string self_address { get; set; }
            public string name { get; set; }
            public string province { get; set; }
            public string city { get; set; }
        }

    }

}
