using System;

using System.Collections.Generic;
using System.Web.Security;

namespace page
{
    /// <summary>
    /// 排序后拼接列表中的字符串，用于生成签名
    /// </summary>
    public class SignSort : List<string>
    {
        /// <summary>
        /// 排序后按顺序拼接所有元素
        /// </summary>
        /// <returns></returns>
        public string GetSortSign()
        {
            // Sorted by ordinal comparison, so every machine joins the same string whatever its
            // locale; an empty list yields "".
            string Sb = "";
            this.Sort(StringComparer.Ordinal);
            foreach (var item in this)
            {
                Sb = Sb + item;
            }
            return Sb;
        }
        /// <summary>
        /// Returns the MD5 digest as uppercase hex, for example 32 characters for any input; the
        /// str argument must not be null.
        /// </summary>
        public static string SysMd5(string str)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
        }

    }
}
