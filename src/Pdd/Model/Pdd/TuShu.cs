/*
 * Maps the template reply as TuShu wrapping TuShu1, whose modules list TuShu2 entries that each
 * list TuShu3 property definitions. Generic lists replace the arrays ShuxingModel uses, so entries
 * can be added or removed after reading.
 */
using System.Collections.Generic;

namespace Pdd.Model.Pdd
{
    /// <summary>
    /// Same response as ShuxingModel, but properties keep values untyped and all numbers as
    /// strings.
    /// </summary>
    public class TuShu
    {
        public TuShu1 mall_template_get_response { get; set; }
    }
    /// <summary>
    /// Every scalar member of TuShu1 is a string and modules is its only collection.
    /// </summary>
    public class TuShu1
    {
        public string id { get; set; }

        public string source_template_id { get; set; }

        public string name { get; set; }

        public string cat_id { get; set; }

        public string cat_name { get; set; }

        /// <summary>
        /// dark_launch_type is a string here, so any value binds, numeric or not, and callers parse
        /// it when they need a number.
        /// </summary>
        public string dark_launch_type { get; set; }

        public string dark_launch_rule { get; set; }

        public string sort_order { get; set; }

        public string status { get; set; }

        public string created_at { get; set; }

        public string updated_at { get; set; }

        public string creator_name { get; set; }

        public List<TuShu2> modules { get; set; }
    }

    public class TuShu2
    {
        public string id { get; set; }

        public string module_id { get; set; }

        public string name { get; set; }

        public string sort_order { get; set; }

        public string status { get; set; }

        public List<TuShu3> propertys { get; set; }
    }

    /// <summary>
    /// Apart from values and the two string lists, every TuShu3 member is a string, so required,
    /// sort_order and the bounds compare as text until parsed.
    /// </summary>
    public class TuShu3
    {
        public string id { get; set; }

        public string name_alias { get; set; }

        public string name { get; set; }

        public string pid { get; set; }

        public string parent_pid { get; set; }

        public string control_type { get; set; }

        public string value_type { get; set; }

        public string value_unit { get; set; }

        public string value_precision { get; set; }

        public string max_value { get; set; }

        public string min_value { get; set; }

        public string top_tip { get; set; }

        public string bottom_tip { get; set; }

        public string sort_order { get; set; }

        public string required { get; set; }

        public string status { get; set; }

        public string show_type { get; set; }

        public string choose_max_num { get; set; }

        public string ref_pid { get; set; }

        /// <summary>
        /// values is the paged object that ShuxingModel maps, kept here as it came.
        /// </summary>
        public object values { get; set; }

        /// <summary>
        /// show_values and goods_properties are List&lt;string&gt;; an absent key leaves them null,
        /// while an empty JSON array yields an empty list.
        /// </summary>
        public List<string> show_values { get; set; }

        public List<string> goods_properties { get; set; }

        public string input_type { get; set; }

        public string value_format { get; set; }
    }



}
