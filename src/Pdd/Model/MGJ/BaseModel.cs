/*
 * Holds one name and value pair, both stored as strings.
 */
namespace Pdd.Model.MGJ
{
    public class BaseModel
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
