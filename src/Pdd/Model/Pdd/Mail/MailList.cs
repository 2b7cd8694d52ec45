/*
 * Rootobject pairs an array of Letterlist items, each with itemid, title, content and addtime
 * strings, with a Page summary.
 */
namespace Pdd.Model.Pdd.Mail
{
    public class MailList
    {
        public class Rootobject
        {
            public Letterlist[] letterlist { get; set; }
            public Page page { get; set; }
        }

        public class Page
        {
            public string total { get; set; }
            /// <summary>
            /// pages is the only int here; total and showpage stay strings.
            /// </summary>
            public int pages { get; set; }
            public string showpage { get; set; }
        }

        public class Letterlist
        {
            public string itemid { get; set; }
            public string title { get; set; }
            public string content { get; set; }
            public string addtime { get; set; }
        }
    }
}
