/*
 * Binds either a nested error_response or flat success, error_code and error_msg keys; absent ones
 * stay null.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public  class Pdd_error_response
    {
        public Error_response error_response { get; set; }
        public string success { get; set; }
        public string error_code { get; set; }
        public string error_msg { get; set; }
    }
}
