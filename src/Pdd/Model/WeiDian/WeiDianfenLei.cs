/*
 * Models a category-list response: a WeiDian_status plus a list of WeiDianFenLeiChild entries,
 * each holding ids, names and shop details.
 */
using System.Collections.Generic;

namespace Pdd.Model.WeiDian
{
    public class WeiDianfenLei
    {
        public WeiDian_status status { get; set; }
        public List<WeiDianFenLeiChild> result { get; set; }
    }
    public class WeiDianFenLeiChild
    {
        public string cate_id { get; set; }
        public string parent_id { get; set; }
        public string parent_cate_name { get; set; }
        public string cate_name { get; set; }
        public string sort_num { get; set; }
        public string cate_item_num { get; set; }
        public string listUrl { get; set; }
        public string shopLogo { get; set; }
        public string shopName { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Child categories are plain strings, not nested WeiDianFenLeiChild objects; parent_id and
        /// parent_cate_name link each entry upward.
        /// </summary>
        public string[] child_cate { get; set; }
    }
}
