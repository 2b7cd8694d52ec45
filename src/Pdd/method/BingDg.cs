/*
 * Stores the integer passed to its constructor in a private field.
 */
namespace Pdd.method
{
    public class BingDg
    {
        private int type = 0;

        public BingDg(int type)
        {
            this.type = type;
        }
        public void Bing()
        {

        }

    }
}
