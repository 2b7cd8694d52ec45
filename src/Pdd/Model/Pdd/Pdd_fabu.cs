/*
 * Holds add or update replies that share Pdd_fabuBakc1 beside error_response, so readers check
 * which wrapper is non-null before taking goods_id.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_fabuBakc
    {
        public Pdd_fabuBakc1 goods_add_response { get; set; }
        public Pdd_fabuBakc1 goods_update_response { get; set; }
        public Error_response error_response { get; set; }

    }
    public class Pdd_fabuBakc1
    {
        public string goods_id { get; set; }
        public string goods_commit_id { get; set; }

    }



}
