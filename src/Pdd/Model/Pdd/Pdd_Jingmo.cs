/*
 * Holds success, errorCode and errorMsg as strings beside a result of type Code; success compares
 * as text.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_Jingmo
    {
        public string success { get; set; }
        public string errorCode { get; set; }
        public string errorMsg { get; set; }
        public Code result { get; set; }
    }
}
