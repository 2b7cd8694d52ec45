/*
 * Nested bags for an order-status reply: Rootobject wraps a list whose entries pair an orderSn
 * with int order_status and refund_status codes.
 */
namespace Pdd.Model.Pdd
{
    public class orderstatu
    {
        public class Rootobject
        {
            public Order_Status_Get_Response order_status_get_response { get; set; }
        }

        public class Order_Status_Get_Response
        {
            public Order_Status_List[] order_status_list { get; set; }
        }

        public class Order_Status_List
        {
            public string orderSn { get; set; }
            public int order_status { get; set; }
            public int refund_status { get; set; }
        }
    }

}
