/*
 * Provides three static regex checks on a string. Mobile and QQ return true when the text matches
 * their pattern, while Ispassword returns true when it does not match. In each method the local
 * flag named error is simply the value returned. A null argument reaches Regex.IsMatch, which
 * throws ArgumentNullException.
 */
using System.Reflection.Emit;
using System.Text.RegularExpressions;

namespace Pdd
{
    public class Validation
    {
        /// <summary>
        /// Returns true when the text is empty or contains any character outside U+4E00 to U+9FA5;
        /// for example, "abc" gives true.
        /// </summary>
        public static bool Ispassword(string txt1)
        {
            bool error = false;
            Regex regex = new Regex("^[\u4e00-\u9fa5]+$");
            if (!regex.IsMatch(txt1))
            {
                error = true;
            }
            return error;
        }
        /// <summary>
        /// QQ
        /// </summary>
        /// <param name="txt1"></param>
        /// <returns></returns>
        public static bool QQ(string txt1)
        {
            bool error = false;
            // Five or more digits with no leading zero: 10001 returns true, while 01234 and 1234
            // return false.
            string qq = "^[1-9][0-9]{4,}$";
            Regex regex = new Regex(qq);
            if (regex.IsMatch(txt1))
            {
                error = true;
            }
            return error;
        }
        /// <summary>
        /// 手机号
        /// </summary>
        /// <param name="txt1"></param>
        /// <returns></returns>
        public static bool Mobile(string txt1)
        {
            bool error = false;
            // Eleven digits, starting with 1 and with a second digit from 3 to 9: 13800000000
            // returns true and 12800000000 returns false.
            Regex regex = new Regex("^[1][3456789]\\d{9}$");
            if (regex.IsMatch(txt1))
            {
                error = true;
            }
            return error;
        }
    }
}
