/*
 * Holds a token reply: scope list, access and refresh tokens, owner id and name; expires_in is a
 * string, so timing needs parsing.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_Shouquan
    {
        public List<string> scope { get; set; }
        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string owner_id { get; set; }
        public string owner_name { get; set; }
    }
}
