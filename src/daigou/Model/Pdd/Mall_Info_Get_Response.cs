namespace daigou.Model.Pdd
{
    /// <summary>
    /// PDD店铺信息对象
    /// </summary>
    public class Mall_Info_Get_Response
    {
        /// <summary>
        /// 店铺logo
        /// </summary>
        public string logo { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string mall_name { get; set; }
        /// <summary>
        /// 店铺简介
        /// </summary>
        public string mall_desc { get; set; }

    }

    /// <summary>
    /// PDD店铺信息对象
    /// </summary>
    public class pdd_dianpu
    {
        /// <summary>
        /// The property name matches the JSON key of the response body, so renaming it stops the
        /// shop info from being filled on deserialization.
        /// </summary>
        public Mall_Info_Get_Response mall_info_get_response { get; set; }
    }
}
