/*
 * Models a token response: WeiDian_returnAccessToken pairs a WeiDian_status code and reason with a
 * WeiDian_result of token, refresh token, shop and scope strings.
 */
namespace Pdd.Model.WeiDian
{
    public class WeiDian_result
    {
        public string access_token { get; set; }
        /// <summary>
        /// expire_in is a string, so it must be parsed before any time arithmetic.
        /// </summary>
        public string expire_in { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        public string shop_name { get; set; }
        public string scope { get; set; }
        public string shop_logo { get; set; }

    }

    public class WeiDian_returnAccessToken
    {
        public WeiDian_status status { get; set; }
        public WeiDian_result result { get; set; }
    }

    public class WeiDian_status
    {
        public int status_code { get; set; }
        public string status_reason { get; set; }
    }

}
