/*
 * Pairs a string key identifier with a string text value.
 */
namespace Pdd.Model
{
    public class KeyValue
    {
        public string KeyId { get; set; }
        public string TxtValue { get; set; }
    }
}
