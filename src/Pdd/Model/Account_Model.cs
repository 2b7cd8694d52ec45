using System.Web;

namespace Pdd.Model
{
    /// <summary>
    /// id and Account_type are ints, so an unset value reads as 0, not null.
    /// </summary>
    public class Account_Model
    {
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 账号类型
        /// </summary>
        public int Account_type { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public string Account { get; set; }
    }
}
