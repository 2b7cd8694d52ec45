/*
 * Wraps goods_image_upload_response, whose image_url string is the only value held.
 */
using Newtonsoft.Json;
using Pdd.Model.Pdd;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pdd.Model.Pdd
{
    public class Pdd_up_img
    {
        public Pdd_up_img1 goods_image_upload_response { get; set; }
    }
    public class Pdd_up_img1
    {
        public string image_url { get; set; }

    }


}
