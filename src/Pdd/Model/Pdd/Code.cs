namespace Pdd.Model.Pdd
{
    /// <summary>
    /// 授权
    /// </summary>
   public class Code
    {
        /// <summary>
        /// Holds the authorization code returned by the authorization step.
        /// </summary>
        public string code { get; set; }
    }

}
