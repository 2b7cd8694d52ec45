/*
 * Describes an order-list response as a tree of nested types: Rootobject holds success, a Status
 * with msg and code, and a Result whose Data carries an array of order details plus totalNum and
 * hasNext. Each order detail holds receiver, buyer, seller, shipping and amount fields, an
 * Extramap and a Processresponsedto, and an array of Itemorderinfo lines, each with its own
 * Skuattribute key/value pairs. Newtonsoft.Json is imported but none of its attributes is applied,
 * so binding rests on the property names as written.
 */
using Newtonsoft.Json;

namespace daigou.Model.MGJ
{
    /// <summary>
    /// The outer class has no members of its own; it only scopes the nested types, so they are
    /// named MGJ_data.Rootobject, MGJ_data.Data and so on.
    /// </summary>
    public class MGJ_data
    {


        public class Rootobject
        {
            public Result result { get; set; }
            public bool success { get; set; }
            public Status status { get; set; }
        }

        public class Result
        {
            public Data data { get; set; }
        }

        public class Data
        {
            public int totalNum { get; set; }
            /// <summary>
            /// One order detail per element; nothing in these types ties the array length to
            /// totalNum or to hasNext.
            /// </summary>
            public Openapiorderdetailresdto[] openApiOrderDetailResDtos { get; set; }
            public bool hasNext { get; set; }
        }

        public class Openapiorderdetailresdto
        {
            /// <summary>
            /// ItemStatus
            /// </summary>
            public bool isRate { get; set; }
            /// <summary>
            /// payOrderId and shopOrderId are long, while sellerUserId and buyerUserId are int and
            /// item and SKU ids are strings.
            /// </summary>
            public long payOrderId { get; set; }
            /// <summary>
            /// 韩国订单：卖家已发货 --- 权限查看
            /// B仓订单：物流待揽件 --- 物流查看
            /// 普通订单：卖家已发货 --- 物流查看
            /// 不展示物流公司的地方缩紧，取消掉那块儿
            /// </summary>
            public string stageStatus { get; set; }
            public Extramap extraMap { get; set; }
            /// <summary>
            /// Every time here (shipTimeStr, createdStr, payTimeStr and the rest) stays text; no
            /// date type or format is imposed.
            /// </summary>
            public string shipTimeStr { get; set; }
            public string sellerName { get; set; }
            /// <summary>
            /// 待发货
            /// </summary>
            public string orderStatus { get; set; }
            public string createdStr { get; set; }
            public string receiveTimeStr { get; set; }
            public string receiverProvince { get; set; }
            public string shipExpressName { get; set; }
            public string receiverCity { get; set; }
            public string buyerAccountId { get; set; }
            public int number { get; set; }
            public string receiverPhone { get; set; }
            public string updatedStr { get; set; }
            public string receiverZip { get; set; }
            public string receiverName { get; set; }
            public string receiverMobile { get; set; }
            public string shipExpense { get; set; }
            public string receiverArea { get; set; }
            public int sellerUserId { get; set; }
            public string buyerName { get; set; }
            public Processresponsedto processResponseDTO { get; set; }
            public int platformPromotionAmount { get; set; }
            public string sellerAccountId { get; set; }
            public string sellerComment { get; set; }
            /// <summary>
            /// Elements are untyped objects, so a caller must check each tag's runtime type before
            /// using it.
            /// </summary>
            public object[] orderTags { get; set; }
            public string receiverAddress { get; set; }
            public Itemorderinfo[] itemOrderInfos { get; set; }
            public string shipExpressId { get; set; }
            public long shopOrderId { get; set; }
            /// <summary>
            /// Order amounts and the promotion fields are int, whereas shipExpense is a string.
            /// </summary>
            public int shopOrderPrice { get; set; }
            public int shipType { get; set; }
            public string payTimeStr { get; set; }
            public int shopPromotionAmount { get; set; }
            public int buyerUserId { get; set; }
            public int promotionAmount { get; set; }
            public string shopOrderType { get; set; }
        }

        public class Extramap
        {
            public string paymentNo { get; set; }
            public string payChannelCode { get; set; }
        }

        public class Processresponsedto
        {
            public string itemTag { get; set; }
            public string userTag { get; set; }
            public string marketTag { get; set; }
            public string inputTag { get; set; }
            public string itemTypeTag { get; set; }
            public string sellerTag { get; set; }
        }

        public class Itemorderinfo
        {
            public string img { get; set; }
            public string itemCode { get; set; }
            public string orderStatus { get; set; }
            public string refundStatus { get; set; }
            public long itemOrderId { get; set; }
            public string title { get; set; }
            public string imgUrl { get; set; }
            public string itemId { get; set; }
            /// <summary>
            /// nowPrice and price are both int and kept side by side on each item line.
            /// </summary>
            public int nowPrice { get; set; }
            public int number { get; set; }
            /// <summary>
            /// Each SKU attribute is a string key/value pair; order follows the array, and nothing
            /// here merges duplicate keys.
            /// </summary>
            public Skuattribute[] skuAttributes { get; set; }
            public int price { get; set; }
            public string skuCode { get; set; }
            public string skuId { get; set; }
        }

        public class Skuattribute
        {
            public string value { get; set; }
            public string key { get; set; }
        }

        public class Status
        {
            public string msg { get; set; }
            public string code { get; set; }
        }

    }


}
