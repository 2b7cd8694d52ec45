/*
 * Wraps either a spec-id reply or an Error_response; the spec payload holds its parent id, name
 * and id, all as strings.
 */
namespace Pdd.Model.Pdd
{
    /// <summary>
    /// 获取商品规格的api返回类
    /// </summary>
    public class Goods_spec_id
    {

        public Goods_spec_id1 goods_spec_id_get_response { get; set; }
        public Error_response error_response { get; set; }
    }

    public class Goods_spec_id1
    {
        public string parent_spec_id { get; set; }
        public string spec_name { get; set; }
        public string spec_id { get; set; }
    }
}
