/*
 * Flat record of id, title, xuhao, save_time and state, all strings.
 */
namespace Pdd.Model.Pdd
{
   public class Mail_model
    {
        public string id { get; set; }
        public string title { get; set; }
        public string xuhao { get; set; }
        public string save_time { get; set; }
        public string state { get; set; }
    }
}
