/*
 * Holds one category as an identifier and a name, both strings.
 */
namespace Pdd.Model
{
    /// <summary>
    /// 拼多多分类
    /// </summary>
    public class Category
    {
        public string cat_id { get; set; }
        public string cat_name { get; set; }
    }
}
