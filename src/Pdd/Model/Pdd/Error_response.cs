/*
 * Carries an API error's code and message, both as strings.
 */
namespace Pdd.Model.Pdd
{
    /// <summary>
    /// 错误信息
    /// </summary>
   public class Error_response
    {
        public string error_code { get; set; }
        public string error_msg { get; set; }
    }

}
