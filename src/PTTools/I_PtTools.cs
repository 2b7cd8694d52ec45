using PTTools.Model;
using System.Collections.Generic;
using System.Text;

namespace PTTools
{
    /// <summary>
    /// Common contract for the supplier-site tools, so callers can switch between sites without
    /// changing their code.
    /// </summary>
    public interface I_PtTools
    {
        string Login(string uName, string passwd);
        /// <summary>
        /// 访问Url并返回对象存储在HTML中
        /// </summary>
        /// <param name="url">Url连接</param>
        /// <param name="Method">请求方式【POST、GET、PUT、Delete。。。】</param>
        /// <param name="postData">数据</param>
        /// <param name="useCookie">使用Cookie吗</param>
        /// <param name="Heards">请求头Cookie【Cookie和Request Header中Cookie的键值对应】注：存在才有效</param>
        /// <param name="encodeing">内容编码</param>
        string OpenUrl(string url, string Method, string postData, bool useCookie, Dictionary<string, string> Heards, Encoding encodeing);

        /// <summary>
        /// Parses product details from a fetched page; the int arguments act as option switches
        /// chosen by the caller.
        /// </summary>
        Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code , int IsColor_SkuPic );
        Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID);


        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="PicPath">下载路径</param>
        /// <param name="SavePath">本地文件路径</param>
        bool DownloadPicture(string PicPath, string SavePath);

        /// <summary>
        /// 获取类目属性列表
        /// </summary>
        Category_List Get_Category();

        /// <summary>
        /// Overload that lists the child categories of the given category id.
        /// </summary>
        Category_List Get_Category(string cateID);

        /// <summary>
        /// Returns brands for a category as a dictionary, so duplicate keys cannot both be kept.
        /// </summary>
        Dictionary<string, string> Get_Brands(string CategoryID);
    }
}
