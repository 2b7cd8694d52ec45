/*
 * Holds either a mall_info_get_response with logo, mall_name and mall_desc, or an error_response;
 * whichever key is absent stays null.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_GetDpName
    {
        public Pdd_GetDpName1 mall_info_get_response { get; set; }
        public Error_response error_response { get; set; }
}
    public  class Pdd_GetDpName1
    {
        public string logo { get; set; }
        public string mall_name { get; set; }
        public string mall_desc { get; set; }
    }


}
