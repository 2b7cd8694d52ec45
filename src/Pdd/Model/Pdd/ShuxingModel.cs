/*
 * Maps a template reply: Rootobject wraps mall_template_get_response, which holds template details
 * and a Module array; each Module holds Property1 definitions, and each definition's Values block
 * pages through Content items. Types are mixed: dark_launch_type and Values.total are int, while
 * the other counts, page fields and sort orders stay strings.
 */
namespace Pdd.Model.Pdd
{
    public class ShuxingModel
    {
        public class Rootobject
        {
            public Mall_Template_Get_Response mall_template_get_response { get; set; }
        }

        public class Mall_Template_Get_Response
        {
            public string id { get; set; }
            public string source_template_id { get; set; }
            public string name { get; set; }
            public string cat_id { get; set; }
            public string cat_name { get; set; }
            /// <summary>
            /// Being an int, dark_launch_type fails to bind under Json.NET when the input holds
            /// non-numeric text; TuShu1 keeps it as a string.
            /// </summary>
            public int dark_launch_type { get; set; }
            public string dark_launch_rule { get; set; }
            public string sort_order { get; set; }
            public string status { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string creator_name { get; set; }
            public Module[] modules { get; set; }
        }

        public class Module
        {
            public string id { get; set; }
            public string module_id { get; set; }
            public string name { get; set; }
            public string sort_order { get; set; }
            public string status { get; set; }
            /// <summary>
            /// propertys keeps the input key's spelling; renaming the property would stop the array
            /// from binding.
            /// </summary>
            public Property1[] propertys { get; set; }
        }

        public class Property1
        {
            public string id { get; set; }
            public string name_alias { get; set; }
            public string name { get; set; }
            /// <summary>
            /// pid, parent_pid and ref_pid are separate strings; no code here resolves one against
            /// another property.
            /// </summary>
            public string pid { get; set; }
            public string parent_pid { get; set; }
            public string control_type { get; set; }
            public string value_type { get; set; }
            public string value_unit { get; set; }
            public string value_precision { get; set; }
            /// <summary>
            /// max_value, min_value and value_precision are strings; a range check, such as 50
            /// against bounds "0" and "100", needs them parsed.
            /// </summary>
            public string max_value { get; set; }
            public string min_value { get; set; }
            public string top_tip { get; set; }
            public string bottom_tip { get; set; }
            public string sort_order { get; set; }
            /// <summary>
            /// required and status are strings, not bools, so they are compared as text.
            /// </summary>
            public string required { get; set; }
            public string status { get; set; }
            public string show_type { get; set; }
            public string choose_max_num { get; set; }
            public string ref_pid { get; set; }
            public Values values { get; set; }
            public string[] show_values { get; set; }
            public string[] goods_properties { get; set; }
            public string input_type { get; set; }
            public string value_format { get; set; }
        }

        public class Values
        {
            public Content[] content { get; set; }
            /// <summary>
            /// total is an int while total_pages and size stay strings; e.g. total 45 at size "20"
            /// gives 3 pages once size is parsed and the division rounded up.
            /// </summary>
            public int total { get; set; }
            public Pageable pageable { get; set; }
            public string total_pages { get; set; }
            public string first_page { get; set; }
            public string last_page { get; set; }
            public string size { get; set; }
            public string number { get; set; }
        }

        public class Pageable
        {
            public string page_number { get; set; }
            public string page_size { get; set; }
            public string offset { get; set; }
        }

        public class Content
        {
            public string id { get; set; }
            public string vid { get; set; }
            public string value { get; set; }
        }

    }
}
