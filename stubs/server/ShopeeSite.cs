// Stand-in for the Shopee seller centre, sellertw.shopeesz.com: every page wants a signed-in
// shop and sends others to /account/signin, a page with a password field. That page signs a
// shop in from its username and password (form fields sent with GET) and sends it back to the
// site. Shops come from the "shopee" part of data.json.
using System.Net;

public static class ShopeeSite
{
    private const string SessionCookie = "SPC_SC_SESSION";

    public static Task<IResult> Seller(HttpRequest request)
    {
        lock (Store.Gate)
        {
            if (request.Path.Value == "/account/signin")
            {
                return Task.FromResult(SignIn(request));
            }
            string session = request.Cookies[SessionCookie];
            if (session == null || !Store.Sessions.TryGetValue(session, out string shop) || !shop.StartsWith("shopee:"))
            {
                return Task.FromResult(Results.Redirect("/account/signin?next=" + Uri.EscapeDataString(request.Path + request.QueryString)));
            }
            return Task.FromResult(Store.Html("卖家中心 - " + WebUtility.HtmlEncode(shop.Substring(7))));
        }
    }

    private static IResult SignIn(HttpRequest request)
    {
        string username = request.Query["username"];
        ShopeeShop shop = Store.Data.shopee.shops.FirstOrDefault(s => s.username == username && s.password == request.Query["password"]);
        if (shop == null)
        {
            string failed = string.IsNullOrEmpty(username) ? "" : "<p>账号或密码错误</p>";
            return Store.Html(failed + "<form method=\"get\" action=\"/account/signin\"><input type=\"text\" name=\"username\"><input type=\"password\" name=\"password\"><button>登录</button></form>");
        }
        string session = Store.NewToken();
        Store.Sessions[session] = "shopee:" + shop.name;
        request.HttpContext.Response.Cookies.Append(SessionCookie, session, new CookieOptions { Path = "/" });
        string next = request.Query["next"];
        return Results.Redirect(string.IsNullOrEmpty(next) || !next.StartsWith("/") ? "/" : next);
    }
}
