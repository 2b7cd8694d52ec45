/*
 * Declares a platform tool's operations: login, an HTTP request with method, body, headers,
 * encoding and optional cookies, item details from page text or an item id, picture download, and
 * brands for a category.
 */
using System.Collections.Generic;
using System.Text;

namespace page
{
    public interface I_PtTools
    {
        string Login(string uName, string passwd);
        string OpenUrl(string url, string Method, string postData, bool useCookie, Dictionary<string, string> Heards, Encoding encodeing);
        Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic);
        Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID);
        bool DownloadPicture(string PicPath, string SavePath);
        Dictionary<string, string> Get_Brands(string CategoryID);
    }
}
