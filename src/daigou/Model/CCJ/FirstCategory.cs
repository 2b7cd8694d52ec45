/*
 * Models a category response: status, info and Data, which holds a parent id and an array of child
 * category entries.
 */
namespace daigou.Model.CCJ
{
    public class FirstCategory


    {
        public int status { get; set; }
        public string info { get; set; }
        public Data data { get; set; }
        public class Data
        {
            public int parent_cid { get; set; }
            /// <summary>
            /// List here is the nested class below, not a generic collection.
            /// </summary>
            public List[] list { get; set; }
        }

        public class List
        {
            public string cid { get; set; }
            public string parent_cid { get; set; }
            public string name { get; set; }
            public string is_parent { get; set; }
            public string status { get; set; }
        }

    }

}
