/*
 * Holds a list of countries, each pairing an int id with a name.
 */
using System.Collections.Generic;

namespace Pdd.Model.Pdd
{
    /// <summary>
    /// 国家列表
    /// </summary>
   public class Country_List
    {

        public List<country> country_list { get; set; }
    }
    public class country
    {

        /// <summary>
        /// 国家id
        /// </summary>
        public int country_id { get; set; }

        public string country_name { get; set; }
    }
}
