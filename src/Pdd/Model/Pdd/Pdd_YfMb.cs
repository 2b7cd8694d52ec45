/*
 * Maps a logistics template reply: Pdd_YfMb wraps Pdd_YfMb1, which carries total_count and a list
 * of Pdd_YfMb2 templates, each with a Pdd_YfMb3 province list.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_YfMb
    {
        public Pdd_YfMb1 goods_logistics_template_get_response { get; set; }
    }
    public class Pdd_YfMb1
    { 
        /// <summary>
        /// total_count is bound separately and is not checked against
        /// logistics_template_list.Count.
        /// </summary>
        public int total_count { get; set; }
        public List<Pdd_YfMb2> logistics_template_list { get; set; }
    }
    public class Pdd_YfMb2
    { 
        public int template_id { get; set; } 
        public string template_name { get; set; } 
        public int cost_type { get; set; } 
        public bool free_deliver_house { get; set; } 
        public List<Pdd_YfMb3> free_province_list { get; set; } 
    }
    public class Pdd_YfMb3
    {
        public string province { get; set; }
        public int province_id { get; set; }
    }
    


}
