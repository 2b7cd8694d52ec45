/*
 * Two process-wide static integers, both starting at zero.
 */
namespace Pdd
{
    public class quanju
    {
        public static int tuikuan = 0;
        public static int inturl = 0;
    }
}
