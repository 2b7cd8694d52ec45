/*
 * Holds the fields of a login reply, all as strings: state and message, user token, expiry and
 * server times, shop and device details, and the bound mobile and QQ.
 */
using System.Web;

namespace Pdd.Model
{
    public class Login_backInfo
    {
        /// <summary>
        /// State is a string, so any success check compares text, not a number.
        /// </summary>
        public string State { get; set; }
        public string Msg { get; set; }
        public string Usertoken { get; set; }
        public string Appstate { get; set; }
        public string Expiration { get; set; }
        public string Dateline { get; set; }
        public string Servertime { get; set; }
        public string bdtype { get; set; }
        public string shopid { get; set; }
        public string shopname { get; set; }
        public string mac { get; set; }
        public string softtype { get; set; }
        public string mobile { get; set; }
        public string qq { get; set; }
    }
}
