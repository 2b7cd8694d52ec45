/*
 * Rootobject wraps Property1, an array of Class1 entries pairing an itemid with a softname.
 */
namespace Pdd.Model.Pdd.Mail
{
    public class GetSoft
    {
        public class Rootobject
        {
            public Class1[] Property1 { get; set; }
        }

        public class Class1
        {
            public string itemid { get; set; }
            public string softname { get; set; }
        }
    }
}
