/*
 * Holds one account-and-shop profile: nickname, user id, contact details, head image, shop fields,
 * status, platform and a nested Power_Dict. Every value property, nested ones included, is a
 * string, so no numeric or date parsing happens in these types. They only carry data; nothing here
 * fills or reads them.
 */
namespace daigou.Model.CCJ
{
    public class GetShopNameModel
    {
        public string nick_name { get; set; }
        /// <summary>
        /// user_id is a string, so ids compare as text, not as numbers.
        /// </summary>
        public string user_id { get; set; }
        public string email { get; set; }
        public string phone_number { get; set; }
        public string head_image_url { get; set; }
        /// <summary>
        /// shop and shopName are both declared; nothing here keeps them in step.
        /// </summary>
        public string shop { get; set; }
        public string shopName { get; set; }
        public string shopLevel { get; set; }
        /// <summary>
        /// modPassTime stays text like the rest; any conversion to a time belongs to the code that
        /// reads it.
        /// </summary>
        public string modPassTime { get; set; }
        public string userStatus { get; set; }
        public string platform { get; set; }
        /// <summary>
        /// Stays null unless assigned, since no initializer creates a Power_Dict.
        /// </summary>
        public Power_Dict power_dict { get; set; }

        /// <summary>
        /// Ninety-nine string properties named by number; the leading underscore is needed because
        /// a C# identifier cannot begin with a digit. There is no _3.
        /// </summary>
        public class Power_Dict
        {
            /// <summary>
            /// Declaration order is not numeric (_2 follows _11, _10 follows _208); binding by name
            /// does not depend on it.
            /// </summary>
            public string _1 { get; set; }
            public string _4 { get; set; }
            public string _5 { get; set; }
            public string _6 { get; set; }
            public string _7 { get; set; }
            public string _8 { get; set; }
            public string _9 { get; set; }
            public string _11 { get; set; }
            public string _2 { get; set; }
            /// <summary>
            /// _201 to _208 extend _2 by two digits; _10 and each of _12 through _22 get the same
            /// kind of run, while _1, _4 to _9 and _11 have none.
            /// </summary>
            public string _201 { get; set; }
            public string _202 { get; set; }
            public string _203 { get; set; }
            public string _204 { get; set; }
            public string _205 { get; set; }
            public string _206 { get; set; }
            public string _207 { get; set; }
            public string _208 { get; set; }
            public string _10 { get; set; }
            /// <summary>
            /// _1001 to _1009 extend _10, declared just above.
            /// </summary>
            public string _1001 { get; set; }
            public string _1002 { get; set; }
            public string _1003 { get; set; }
            public string _1004 { get; set; }
            public string _1005 { get; set; }
            public string _1006 { get; set; }
            public string _1007 { get; set; }
            public string _1008 { get; set; }
            public string _1009 { get; set; }
            public string _12 { get; set; }
            public string _1201 { get; set; }
            public string _1202 { get; set; }
            public string _1203 { get; set; }
            public string _13 { get; set; }
            public string _1301 { get; set; }
            public string _1302 { get; set; }
            public string _1303 { get; set; }
            public string _1304 { get; set; }
            public string _14 { get; set; }
            public string _1401 { get; set; }
            public string _1402 { get; set; }
            public string _1403 { get; set; }
            public string _15 { get; set; }
            public string _1501 { get; set; }
            public string _16 { get; set; }
            public string _1601 { get; set; }
            public string _1602 { get; set; }
            public string _1603 { get; set; }
            public string _1604 { get; set; }
            public string _1605 { get; set; }
            public string _1606 { get; set; }
            public string _1607 { get; set; }
            public string _1608 { get; set; }
            public string _1609 { get; set; }
            public string _17 { get; set; }
            /// <summary>
            /// _1701 to _1711 is the longest run, at eleven entries.
            /// </summary>
            public string _1701 { get; set; }
            public string _1702 { get; set; }
            public string _1703 { get; set; }
            public string _1704 { get; set; }
            public string _1705 { get; set; }
            public string _1706 { get; set; }
            public string _1707 { get; set; }
            public string _1708 { get; set; }
            public string _1709 { get; set; }
            public string _1710 { get; set; }
            public string _1711 { get; set; }
            public string _18 { get; set; }
            public string _1801 { get; set; }
            public string _1802 { get; set; }
            public string _1803 { get; set; }
            public string _1804 { get; set; }
            public string _1805 { get; set; }
            public string _1806 { get; set; }
            public string _1807 { get; set; }
            public string _1808 { get; set; }
            public string _19 { get; set; }
            public string _1901 { get; set; }
            public string _1902 { get; set; }
            public string _1903 { get; set; }
            public string _1904 { get; set; }
            public string _20 { get; set; }
            public string _2001 { get; set; }
            public string _2002 { get; set; }
            public string _2003 { get; set; }
            public string _2004 { get; set; }
            public string _2005 { get; set; }
            public string _2006 { get; set; }
            public string _2007 { get; set; }
            public string _21 { get; set; }
            public string _2101 { get; set; }
            public string _2102 { get; set; }
            public string _2103 { get; set; }
            public string _2104 { get; set; }
            /// <summary>
            /// _2105 is absent, so the _21 run jumps from _2104 to _2106.
            /// </summary>
            public string _2106 { get; set; }
            public string _2107 { get; set; }
            public string _2108 { get; set; }
            public string _22 { get; set; }
            public string _2201 { get; set; }
            public string _2202 { get; set; }
            public string _2203 { get; set; }
            /// <summary>
            /// _2204 closes the _22 run and the class; an entry with no matching property has
            /// nowhere to go in this type.
            /// </summary>
            public string _2204 { get; set; }
        }
    }
}
