using System.Web;

namespace Pdd.Model
{
    /// <summary>
    /// 返回的数据
    /// </summary>
    public class accessToken
    {
        /// <summary>
        /// 访问密钥
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string expire { get; set; }
        /// <summary>
        /// 刷新访问密钥
        /// </summary>
        public string refresh_token { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string shop_id { get; set; }
    }
}
