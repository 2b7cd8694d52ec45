using System.Web;

namespace Pdd.Model
{
    /// <summary>
    /// Shares its token and cookie fields with Dg_Model but has PT_type instead of Dp_type, and no
    /// phone or password, so a copy from Dg_Model has nowhere to keep those. Expiry values are
    /// strings and must be parsed before comparing.
    /// </summary>
    public class Dp_Model
    {
        /// <summary>
        /// 表序号
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 店铺CODE
        /// </summary>
        public string Dp_id { get; set; }
        /// <summary>
        /// 平台ID
        /// </summary>
        public string Dp_no { get; set; }
        /// <summary>
        /// 授权状态
        /// </summary>
        public string ShouQuan_state { get; set; }
        /// <summary>
        /// 授权过期时间
        /// </summary>
        public string ShouQuanGuoqi_time { get; set; }
        /// <summary>
        /// 保存时间
        /// </summary>
        public string save_time { get; set; }
        /// <summary>
        /// 访问密钥
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 授权码过期时间
        /// </summary>
        public string expire { get; set; }
        /// <summary>
        /// 刷新访问密钥
        /// </summary>
        public string refresh_token { get; set; }
        /// <summary>
        /// 自动刷新令牌过期时间
        /// </summary>
        public string ShuaXin_Guoqi_time { get; set; }
        /// <summary>
        /// 店铺名
        /// </summary>
        public string Dp_name { get; set; }
        /// <summary>
        /// Cookie
        /// </summary>
        public string cookie { get; set; }
        /// <summary>
        /// Cookie过期时间
        /// </summary>
        public string ref_expire { get; set; }
        /// <summary>
        /// 平台类型
        /// </summary>
        public string PT_type { get; set; }
    }
}
