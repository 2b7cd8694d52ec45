/*
 * Property bags for a goods-list reply. back_Guanli holds either the list payload or an
 * Error_response, and back_Guanli1 carries a total count and goods entries, each with an SKU list.
 */
using System.Collections.Generic;

namespace Pdd.Model.Pdd
{
   public class back_Guanli
    {
        public back_Guanli1 goods_list_get_response { get; set; }
        public Error_response error_response { get; set; }
    }

   public class back_Guanli1
    {
        public int total_count { get; set; }
        public List<back_Guanli2> goods_list { get; set; }

    }
   public class back_Guanli2
    {
        public string goods_id { get; set; }
        public string goods_name { get; set; }
        public string image_url { get; set; }
        public string thumb_url { get; set; }
        public string is_more_sku { get; set; }
        public string goods_quantity { get; set; }
        public string is_onsale { get; set; }
        public List<back_Guanli3> sku_list { get; set; }
    }
   /// <summary>
   /// back_Guanli3 declares no properties, so sku_list entries carry no data.
   /// </summary>
   public class back_Guanli3
    {
    }
}
