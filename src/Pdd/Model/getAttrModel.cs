/*
 * Wraps a string status and message around one AttrModel payload.
 */
namespace Pdd.Model
{
    public class getAttrModel
    {
        public string status { get; set; }
        public string message { get; set; }
        public global::Pdd.Model.Attr.AttrModel data { get; set; }
    }
}
