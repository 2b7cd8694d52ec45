// Stand-in for the Taobao pages the program reads as the buyer: the address page on
// member1.taobao.com (it signs in the buyer of data.json and sets the session cookies,
// _m_h5_tk among them), mtop.user.getusersimple on acs.m.taobao.com, the tracking page on
// detail.i56.taobao.com, the order detail on trade.taobao.com and the sign-in page on
// login.taobao.com. The buyer and the purchases come from the "taobao" part of data.json.
using System.Net;
using System.Text.Json;

public static class TaobaoSite
{
    private static Taobao Data => Store.Data.taobao;

    private static bool SignedIn(HttpRequest request)
    {
        string session = request.Cookies["cookie2"];
        return session != null && Store.Sessions.TryGetValue(session, out string who) && who == "taobao";
    }

    private static IResult ToLogin(HttpRequest request)
    {
        return Results.Redirect("https://login.taobao.com/member/login.jhtml?redirectURL=" + Uri.EscapeDataString(request.GetEncodedUrlText()));
    }

    private static string GetEncodedUrlText(this HttpRequest request)
    {
        return request.Scheme + "://" + request.Host + request.Path + request.QueryString;
    }

    public static Task<IResult> Member(HttpRequest request)
    {
        lock (Store.Gate)
        {
            CookieOptions options = new CookieOptions { Domain = ".taobao.com", Path = "/" };
            if (!SignedIn(request))
            {
                string session = Store.NewToken();
                string token = Store.NewToken();
                Store.Sessions[session] = "taobao";
                Store.H5Tokens.Add(token);
                request.HttpContext.Response.Cookies.Append("cookie2", session, options);
                request.HttpContext.Response.Cookies.Append("_m_h5_tk", token + "_" + DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeMilliseconds(), options);
                request.HttpContext.Response.Cookies.Append("_nk_", Uri.EscapeDataString(Data.buyer.nick), options);
            }
            return Task.FromResult(Store.Html("收货地址 - " + WebUtility.HtmlEncode(Data.buyer.nick)));
        }
    }

    /// <summary>
    /// mtop.user.getusersimple: sign must be md5(token&amp;t&amp;appKey&amp;data), the token being
    /// the part of the _m_h5_tk cookie before "_". Answers JSONP.
    /// </summary>
    public static Task<IResult> Mtop(HttpRequest request)
    {
        lock (Store.Gate)
        {
            string callback = request.Query["callback"];
            string h5 = request.Cookies["_m_h5_tk"] ?? "";
            string token = h5.Contains('_') ? h5.Substring(0, h5.IndexOf('_')) : "";
            string expected = Store.Md5(token + "&" + request.Query["t"] + "&" + request.Query["appKey"] + "&" + request.Query["data"]).ToLowerInvariant();
            object answer;
            if (!Store.H5Tokens.Contains(token))
            {
                answer = new { api = "mtop.user.getUserSimple", ret = new[] { "FAIL_SYS_TOKEN_EMPTY::令牌为空" }, v = "1.0" };
            }
            else if (expected != request.Query["sign"])
            {
                answer = new { api = "mtop.user.getUserSimple", ret = new[] { "FAIL_SYS_ILLEGAL_ACCESS::非法请求" }, v = "1.0" };
            }
            else
            {
                answer = new { api = "mtop.user.getUserSimple", data = new { nick = Data.buyer.nick, userNumId = Data.buyer.userNumId }, ret = new[] { "SUCCESS::调用成功" }, v = "1.0" };
            }
            return Task.FromResult(Results.Text(callback + "(" + JsonSerializer.Serialize(answer, Store.JsonOptions) + ")", "application/javascript; charset=utf-8"));
        }
    }

    /// <summary>
    /// The tracking of one of the buyer's purchases, as the page's mailNo and cpName.
    /// </summary>
    public static Task<IResult> Trace(HttpRequest request)
    {
        lock (Store.Gate)
        {
            if (!SignedIn(request))
            {
                return Task.FromResult(ToLogin(request));
            }
            Purchase purchase = Data.purchases.FirstOrDefault(p => p.tId == request.Query["tId"]);
            if (purchase == null || request.Query["userId"] != Data.buyer.userNumId || string.IsNullOrEmpty(purchase.mailNo))
            {
                return Task.FromResult(Store.Html("暂无物流信息"));
            }
            return Task.FromResult(Store.Html("<script>var mailNo = \"" + purchase.mailNo + "\";\nvar cpName = \"" + purchase.cpName + "\";</script>"
                + WebUtility.HtmlEncode(purchase.cpName + " " + purchase.mailNo)));
        }
    }

    public static Task<IResult> Trade(HttpRequest request)
    {
        lock (Store.Gate)
        {
            if (!SignedIn(request))
            {
                return Task.FromResult(ToLogin(request));
            }
            Purchase purchase = Data.purchases.FirstOrDefault(p => p.tId == request.Query["biz_order_id"]);
            return Task.FromResult(purchase == null ? Store.Html("订单不存在", 404)
                : Store.Html("订单 " + WebUtility.HtmlEncode(purchase.tId + " " + purchase.item + " " + purchase.cpName + " " + purchase.mailNo)));
        }
    }

    public static Task<IResult> Login(HttpRequest request)
    {
        return Task.FromResult(Store.Html("<form>账号 <input id=\"TPL_username_1\" name=\"TPL_username\"> 密码 <input type=\"password\" name=\"TPL_password\"></form>"));
    }
}
