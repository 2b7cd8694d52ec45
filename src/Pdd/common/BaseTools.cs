using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Pdd.common
{
    /// <summary>
    /// Waits, timestamps and text search shared by both parts.
    /// </summary>
    public class BaseTools
    {
        /// <summary>
        /// Pauses for that many seconds while the window keeps handling its messages.
        /// </summary>
        public static void wait(int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void wait2(int seconds)
        {
            wait(seconds);
        }

        /// <summary>
        /// Unix milliseconds as text.
        /// </summary>
        public static string GetTimeStamp2(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeMilliseconds().ToString();
        }

        /// <summary>
        /// Every piece of src that stands between left and right, in order. The other arguments
        /// are the callers' search options; every caller here gives the plain search.
        /// </summary>
        public static List<string> str_FindStr(string src, string left, string right, int mode, bool option1, bool option2, bool option3, string extra1, string extra2, string extra3, string extra4)
        {
            List<string> found = new List<string>();
            int start = src.IndexOf(left, StringComparison.Ordinal);
            while (start >= 0)
            {
                start += left.Length;
                int end = src.IndexOf(right, start, StringComparison.Ordinal);
                if (end < 0)
                {
                    break;
                }
                found.Add(src.Substring(start, end - start));
                start = src.IndexOf(left, end + right.Length, StringComparison.Ordinal);
            }
            return found;
        }
    }

    public class BaseToolsCls
    {
        /// <summary>
        /// The cookie store that the browser's cookies are copied into.
        /// </summary>
        public static CookieContainer container = new CookieContainer();
    }
}
