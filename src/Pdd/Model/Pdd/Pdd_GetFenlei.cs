/*
 * Pdd_GetFenlei and Pdd_goods_cats wrap the same Pdd_goods_cats_list under different keys, so both
 * replies end in one list of pdd_cate entries.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_GetFenlei
    {
        public Pdd_goods_cats_list goods_auth_cats_get_response { get; set; }

    }

    public class Pdd_goods_cats
    {
        public Pdd_goods_cats_list goods_cats_get_response { get; set; }
    }

    public class Pdd_goods_cats_list
    {
        public List<pdd_cate> goods_cats_list { get; set; }
    }

    public class pdd_cate
    {
        public string cat_id { get; set; }
        public string cat_name { get; set; }
        /// <summary>
        /// level and parent_cat_id are strings; as text "10" orders before "9".
        /// </summary>
        public string level {get; set;}
        public string parent_cat_id { get; set; }
    }

}
