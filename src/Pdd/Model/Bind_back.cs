using System.Web;

namespace Pdd.Model
{
    /// <summary>
    /// 绑定手机号、QQ
    /// </summary>
    public class Bind_back
    {
        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public string msg { get; set; }
    }
}
