// Stand-in for Weidian's open platform: api.vdian.com/api (orders, notes, couriers, shipping,
// categories) and oauth.open.weidian.com (/oauth2/access_token, /oauth2/refresh_token and the
// /oauth2/authorize page). Shops, couriers and orders come from the "weidian" part of data.json.
using System.Text.Json;

public static class Weidian
{
    private static Platform Data => Store.Data.weidian;

    private static object Answer(int code, string reason, object result = null)
    {
        return new { status = new { status_code = code, status_reason = reason }, result };
    }

    /// <summary>
    /// Every call carries "public" (method, access_token) and "param", each as JSON, in the
    /// form body or the query.
    /// </summary>
    public static async Task<IResult> Api(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            Dictionary<string, JsonElement> common = Parse(fields.GetValueOrDefault("public"));
            Dictionary<string, JsonElement> param = Parse(fields.GetValueOrDefault("param"));
            if (common == null || param == null)
            {
                return Store.Json(Answer(10001, "参数格式错误"));
            }
            Shop shop = Data.ByToken(Text(common, "access_token"));
            if (shop == null)
            {
                return Store.Json(Answer(10013, "access_token无效"));
            }
            return Store.Json(Call(shop, Text(common, "method"), param));
        }
    }

    private static object Call(Shop shop, string method, Dictionary<string, JsonElement> param)
    {
        switch (method)
        {
            case "vdian.order.list.get":
                return List(shop, param);
            case "vdian.order.get":
                Order order = Data.OrderOf(shop, Text(param, "order_id"));
                return order == null ? Answer(20001, "订单不存在") : Answer(0, "", Detail(order));
            case "vdian.order.note.modify":
                Order noted = Data.OrderOf(shop, Text(param, "order_id"));
                if (noted == null)
                {
                    return Answer(20001, "订单不存在");
                }
                noted.note = Text(param, "note");
                return Answer(0, "", new { });
            case "vdian.order.expresslist":
                return Answer(0, "", new { common_express = Data.couriers.Select(c => new { express_company = c.name, id = c.id }) });
            case "vdian.order.deliver":
                return Deliver(shop, param);
            case "weidian.cate.get.list":
                return Answer(0, "", new object[0]);
            default:
                return Answer(10002, "method不存在");
        }
    }

    /// <summary>
    /// One page (page_num from 1) of the shop's orders; order_type "unship" or "shipped"
    /// filters, anything else lists all.
    /// </summary>
    private static object List(Shop shop, Dictionary<string, JsonElement> param)
    {
        int page = Math.Max(1, int.TryParse(Text(param, "page_num"), out int p) ? p : 1);
        int size = Math.Max(1, int.TryParse(Text(param, "page_size"), out int s) ? s : 50);
        string type = Text(param, "order_type");
        List<Order> orders = Data.orders.Where(o => o.shop == shop.id && (type == "unship" ? !o.shipped : type == "shipped" ? o.shipped : true)).ToList();
        List<Order> pageOrders = orders.Skip((page - 1) * size).Take(size).ToList();
        return Answer(0, "", new
        {
            total_num = orders.Count,
            order_num = pageOrders.Count,
            orders = pageOrders.Select(o => new
            {
                order_id = o.id,
                total = o.total,
                status = o.shipped ? 3 : 2,
                express_no = o.tracking ?? "",
                express_type = o.courier ?? "",
                seller_note = o.note,
                buyer_info = new { name = o.buyer_name, phone = o.buyer_phone, address = o.address }
            })
        });
    }

    private static object Detail(Order order)
    {
        return new
        {
            order_id = order.id,
            total = order.total,
            status = order.shipped ? "shipped" : "pay",
            express = order.courier ?? "",
            express_no = order.tracking ?? "",
            note = order.note ?? "",
            buyer_info = new { name = order.buyer_name, phone = order.buyer_phone, address = order.address }
        };
    }

    private static object Deliver(Shop shop, Dictionary<string, JsonElement> param)
    {
        Order order = Data.OrderOf(shop, Text(param, "order_id"));
        Courier courier = Data.couriers.FirstOrDefault(c => c.id == Text(param, "express_type"));
        if (order == null)
        {
            return Answer(20001, "订单不存在");
        }
        if (courier == null)
        {
            return Answer(20002, "快递公司不存在");
        }
        if (string.IsNullOrEmpty(Text(param, "express_no")))
        {
            return Answer(20003, "快递单号不能为空");
        }
        if (order.shipped)
        {
            return Answer(20004, "订单已发货");
        }
        order.shipped = true;
        order.courier = courier.name;
        order.tracking = Text(param, "express_no");
        return Answer(0, "", new { });
    }

    public static async Task<IResult> OAuth(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            switch (request.Path.Value)
            {
                case "/oauth2/authorize":
                    return Store.Authorize(Data, request);
                case "/oauth2/access_token":
                    if (Data.Secret(fields.GetValueOrDefault("appkey")) != fields.GetValueOrDefault("secret") || !fields.ContainsKey("secret"))
                    {
                        return Store.Json(Answer(10003, "appkey或secret错误"));
                    }
                    return Store.Json(Token(Store.Spend(Data, fields.GetValueOrDefault("code")), "code无效"));
                case "/oauth2/refresh_token":
                    if (Data.Secret(fields.GetValueOrDefault("appkey")) == null)
                    {
                        return Store.Json(Answer(10003, "appkey错误"));
                    }
                    return Store.Json(Token(Data.ByRefresh(fields.GetValueOrDefault("refresh_token")), "refresh_access_token错误"));
                default:
                    return Results.NotFound();
            }
        }
    }

    private static object Token(Shop shop, string failure)
    {
        if (shop == null)
        {
            return Answer(10004, failure);
        }
        Data.Issue(shop);
        return Answer(0, "success", new
        {
            access_token = shop.access_token,
            expire_in = "90000",
            refresh_token = shop.refresh_token,
            openid = shop.id,
            shop_name = shop.name,
            scope = "all",
            shop_logo = ""
        });
    }

    private static Dictionary<string, JsonElement> Parse(string json)
    {
        try
        {
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json ?? "");
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static string Text(Dictionary<string, JsonElement> values, string key)
    {
        return values.TryGetValue(key, out JsonElement value) ? value.ToString() : null;
    }
}
