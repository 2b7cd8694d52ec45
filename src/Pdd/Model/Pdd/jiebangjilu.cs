/*
 * Nested bags for a reply with an int state and an array of Removelist records, each holding
 * string ids and a change_bdtime.
 */
namespace Pdd.Model.Pdd
{
   public class jieBangJiLu
    {
        public class Rootobject
        {
            public int state { get; set; }
            public Removelist[] removelist { get; set; }
        }

        public class Removelist
        {
            public string id { get; set; }
            public string uid { get; set; }
            public string change_bdtime { get; set; }
            public string medalid { get; set; }
        }
    }
}
