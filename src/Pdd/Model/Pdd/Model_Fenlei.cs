/*
 * Nested bags for a category-classify reply: RootobjectFenlei wraps a list of Cat entries, each
 * giving up to four levels of category names and ids plus a float score.
 */
namespace Pdd.Model.Pdd
{
    /// <summary>
    /// 类目类
    /// </summary>
   public class Model_Fenlei
    {

        public class RootobjectFenlei
        {
            public Category_Classify_Response category_classify_response { get; set; }
        }

        public class Category_Classify_Response
        {
            public Cat[] cats { get; set; }
        }

        public class Cat
        {
            public string cat_name1 { get; set; }
            public string cat_name2 { get; set; }
            public string cat_name3 { get; set; }
            /// <summary>
            /// cat_name4 is object rather than string, so it takes any JSON value.
            /// </summary>
            public object cat_name4 { get; set; }
            public int cat_id1 { get; set; }
            public int cat_id2 { get; set; }
            public int cat_id3 { get; set; }
            public int cat_id4 { get; set; }
            public float score { get; set; }
        }
    }
}
