// Stand-in for Mogujie's open platform: openapi.mogujie.com/invoke (xiaodian.shop.getshop,
// xiaodian.logistics.online.send) and oauth.mogujie.com (/auth, /token, and the /authorize page).
// Shops, couriers (by express code) and orders come from the "mogujie" part of data.json.
using System.Net;
using System.Text.Json;

public static class Mogujie
{
    private static Platform Data => Store.Data.mogujie;

    private static object Status(string code, string msg, object result = null)
    {
        return new { status = new { code, msg }, result };
    }

    public static async Task<IResult> Invoke(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            return Store.Json(Call(fields));
        }
    }

    private static object Call(Dictionary<string, string> fields)
    {
        string secret = Data.Secret(fields.GetValueOrDefault("app_key"));
        if (secret == null)
        {
            return Status("0010004", "app_key不存在");
        }
        // sign = uppercase MD5 of secret + every other field as key and URL-decoded value, in
        // key order, + secret.
        string joined = string.Concat(fields.Where(f => f.Key != "sign").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + WebUtility.UrlDecode(f.Value)));
        if (Store.Md5(secret + joined + secret) != fields.GetValueOrDefault("sign"))
        {
            return Status("0010002", "签名错误");
        }
        Shop shop = Data.ByToken(fields.GetValueOrDefault("access_token"));
        if (shop == null)
        {
            return Status("0010001", "参数校验失败:accessToken不合法");
        }
        switch (fields.GetValueOrDefault("method"))
        {
            case "xiaodian.shop.getshop":
                // categoryId, parentId and category are always empty here, whatever category the
                // shop has on the platform.
                return Status("10001", "成功", new { data = new { name = shop.name, shopId = shop.id, categoryId = "", parentId = "", category = new object[0] } });
            case "xiaodian.logistics.online.send":
                return Send(shop, WebUtility.UrlDecode(fields.GetValueOrDefault("openAPIOrderConsignReqDTO") ?? "{}"));
            default:
                return Status("0010003", "方法不存在");
        }
    }

    private static object Send(Shop shop, string dto)
    {
        Dictionary<string, string> consign = JsonSerializer.Deserialize<Dictionary<string, string>>(dto);
        Order order = Data.OrderOf(shop, consign.GetValueOrDefault("shopOrderId"));
        Courier courier = Data.couriers.FirstOrDefault(c => c.id == consign.GetValueOrDefault("expressCode"));
        if (order == null)
        {
            return Status("0020001", "订单不存在");
        }
        if (courier == null)
        {
            return Status("0020002", "快递公司不存在");
        }
        if (string.IsNullOrEmpty(consign.GetValueOrDefault("expressId")))
        {
            return Status("0020003", "运单号不能为空");
        }
        if (order.shipped)
        {
            return Status("0020004", "订单已发货，不能重复发货");
        }
        order.shipped = true;
        order.courier = courier.name;
        order.tracking = consign["expressId"];
        return Status("10001", "操作成功", new { data = true });
    }

    public static async Task<IResult> OAuth(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            switch (request.Path.Value)
            {
                case "/authorize":
                    return Store.Authorize(Data, request);
                case "/auth":
                    return Store.Json(Code(request));
                case "/token":
                    return Store.Json(Token(fields));
                default:
                    return Results.NotFound();
            }
        }
    }

    /// <summary>
    /// A code for the seller whose session cookie the request carries.
    /// </summary>
    private static object Code(HttpRequest request)
    {
        string cookie = request.Headers.Cookie.ToString();
        Shop shop = Data.shops.FirstOrDefault(s => !string.IsNullOrEmpty(s.session) && cookie.Contains(s.session));
        if (Data.Secret(request.Query["app_key"]) == null)
        {
            return new { statusCode = "40002", errorMsg = "app_key不存在" };
        }
        if (shop == null)
        {
            return new { statusCode = "40001", errorMsg = "未登录" };
        }
        string code = Store.NewToken();
        Store.Codes[code] = (Data, shop);
        return new { code, code_expires_in = "600", errorMsg = "成功！", redirect_url = request.Query["redirect_uri"].ToString(), state = request.Query["state"].ToString(), statusCode = "200" };
    }

    private static object Token(Dictionary<string, string> fields)
    {
        if (Data.Secret(fields.GetValueOrDefault("app_key")) != fields.GetValueOrDefault("app_secret") || !fields.ContainsKey("app_secret"))
        {
            return new { ErrorMsg = "app_key与app_secret不匹配" };
        }
        bool refresh = fields.GetValueOrDefault("grant_type") == "refresh_token";
        Shop shop = refresh ? Data.ByRefresh(fields.GetValueOrDefault("refresh_token")) : Store.Spend(Data, fields.GetValueOrDefault("code"));
        if (shop == null)
        {
            return new { ErrorMsg = refresh ? "refresh_token不匹配" : "code无效" };
        }
        Data.Issue(shop);
        return new { ErrorMsg = "成功！", access_token = shop.access_token, refresh_token = shop.refresh_token, refresh_expires_in = "2592000" };
    }
}
