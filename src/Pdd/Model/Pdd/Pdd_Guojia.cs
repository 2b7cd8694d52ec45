/*
 * Wraps goods_country_get_response, typed as Country_List, as its only member.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_Guojia
    {
        public Country_List goods_country_get_response { get; set; }
    }
}
