using System.Web;

namespace Pdd.Model
{
    /// <summary>
    /// 发送数据
    /// </summary>
    public class returnAccessToken
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 状态原因
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        public accessToken data { get; set; }
    }
}
