// Stand-in for Pinduoduo's open platform: the API router (gw-api.pinduoduo.com/api/router), the
// token endpoint (open-api.pinduoduo.com/oauth/token) and the authorization page
// (mms.pinduoduo.com). Shops, couriers and orders come from the "pinduoduo" part of data.json.

public static class Pinduoduo
{
    private static Platform Data => Store.Data.pinduoduo;

    private static object Error(int code, string message)
    {
        return new { error_response = new { error_code = code, error_msg = message } };
    }

    public static async Task<IResult> Router(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            return Store.Json(Call(fields));
        }
    }

    private static object Call(Dictionary<string, string> fields)
    {
        string secret = Data.Secret(fields.GetValueOrDefault("client_id"));
        if (secret == null)
        {
            return Error(10016, "client_id不存在");
        }
        // sign = uppercase MD5 of secret + every other field as key and value in key order + secret.
        string joined = string.Concat(fields.Where(f => f.Key != "sign").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + f.Value));
        if (Store.Md5(secret + joined + secret) != fields.GetValueOrDefault("sign"))
        {
            return Error(10019, "签名错误");
        }
        Shop shop = Data.ByToken(fields.GetValueOrDefault("access_token"));
        if (shop == null)
        {
            return Error(10019, "access_token已过期");
        }
        switch (fields.GetValueOrDefault("type"))
        {
            case "pdd.mall.info.get":
                // Logo and description are always empty here, while the platform gives the shop's
                // own.
                return new { mall_info_get_response = new { logo = "", mall_name = shop.name, mall_desc = "" } };
            case "pdd.logistics.companies.get":
                return new { logistics_companies_get_response = new { logistics_companies = Data.couriers.Select(c => new { id = long.Parse(c.id), logistics_company = c.name }) } };
            case "pdd.logistics.online.send":
                return Send(shop, fields);
            case "pdd.order.status.get":
                string[] sns = (fields.GetValueOrDefault("order_sns") ?? "").Split(',');
                // refund is always 1 here, whatever the order's after-sale state would be on the
                // platform.
                return new
                {
                    order_status_get_response = new
                    {
                        order_status_list = sns.Select(sn => Data.OrderOf(shop, sn)).Where(o => o != null)
                            .Select(o => new { orderSn = o.id, order = o.shipped ? 2 : 1, refund = 1 })
                    }
                };
            default:
                return Error(10000, "接口不存在");
        }
    }

    private static object Send(Shop shop, Dictionary<string, string> fields)
    {
        Order order = Data.OrderOf(shop, fields.GetValueOrDefault("order_sn"));
        Courier courier = Data.couriers.FirstOrDefault(c => c.id == fields.GetValueOrDefault("logistics_id"));
        string tracking = fields.GetValueOrDefault("tracking_number");
        if (order == null)
        {
            return Error(50001, "订单不存在");
        }
        if (courier == null)
        {
            return Error(50002, "快递公司不存在");
        }
        if (string.IsNullOrEmpty(tracking))
        {
            return Error(50003, "运单号不能为空");
        }
        if (order.shipped)
        {
            return Error(50004, "订单已发货");
        }
        order.shipped = true;
        order.courier = courier.name;
        order.tracking = tracking;
        return new { logistics_online_send_response = new { is_success = true } };
    }

    /// <summary>
    /// The token endpoint: a JSON body with client_id, client_secret, grant_type and the code
    /// or refresh_token.
    /// </summary>
    public static async Task<IResult> OAuth(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            if (Data.Secret(fields.GetValueOrDefault("client_id")) != fields.GetValueOrDefault("client_secret") || !fields.ContainsKey("client_secret"))
            {
                return Store.Json(Error(10016, "client_id或client_secret错误"));
            }
            Shop shop = fields.GetValueOrDefault("grant_type") == "refresh_token"
                ? Data.ByRefresh(fields.GetValueOrDefault("refresh_token"))
                : Store.Spend(Data, fields.GetValueOrDefault("code"));
            if (shop == null)
            {
                return Store.Json(Error(10017, fields.GetValueOrDefault("grant_type") == "refresh_token" ? "refresh_token无效" : "code无效"));
            }
            Data.Issue(shop);
            return Store.Json(new
            {
                scope = new[] { "pdd.mall.info.get", "pdd.logistics.online.send" },
                access_token = shop.access_token,
                expires_in = "86400",
                refresh_token = shop.refresh_token,
                owner_id = shop.id,
                owner_name = shop.name
            });
        }
    }

    public static Task<IResult> AuthorizePage(HttpRequest request)
    {
        lock (Store.Gate)
        {
            return Task.FromResult(Store.Authorize(Data, request));
        }
    }
}
