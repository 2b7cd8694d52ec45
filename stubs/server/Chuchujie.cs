// Stand-in for Chuchujie: the open platform's token endpoint and authorization page
// (open.chuchujie.com/index.php/Auth/Auth/token and .../authorize) and the seller centre's
// product list page (seller.chuchujie.com), which carries the signed-in seller as Base64 JSON in
// user_model_data. Shops come from the "chuchujie" part of data.json.
using System.Text;
using System.Text.Json;

public static class Chuchujie
{
    private static Platform Data => Store.Data.chuchujie;

    public static async Task<IResult> Open(HttpRequest request)
    {
        Dictionary<string, string> fields = await Store.Fields(request);
        lock (Store.Gate)
        {
            switch (request.Path.Value)
            {
                case "/index.php/Auth/Auth/authorize":
                    return Store.Authorize(Data, request);
                case "/index.php/Auth/Auth/token":
                    if (Data.Secret(fields.GetValueOrDefault("app_id")) != fields.GetValueOrDefault("app_secret") || !fields.ContainsKey("app_secret"))
                    {
                        return Store.Json(new { status = 0, message = "app_id或app_secret错误", data = (object)null });
                    }
                    Shop shop = Store.Spend(Data, fields.GetValueOrDefault("code"));
                    if (shop == null)
                    {
                        return Store.Json(new { status = 0, message = "code无效", data = (object)null });
                    }
                    Data.Issue(shop);
                    return Store.Json(new { status = 1, message = "success", data = new { shop_id = shop.id, access_token = shop.access_token, expire = 86400, refresh_token = shop.refresh_token } });
                default:
                    return Results.NotFound();
            }
        }
    }

    /// <summary>
    /// The seller's product list; without the seller's session cookie, the sign-in page.
    /// </summary>
    public static Task<IResult> Seller(HttpRequest request)
    {
        lock (Store.Gate)
        {
            string cookie = request.Headers.Cookie.ToString();
            Shop shop = Data.shops.FirstOrDefault(s => !string.IsNullOrEmpty(s.session) && cookie.Contains(s.session));
            if (shop == null)
            {
                return Task.FromResult(Store.Html("<form method=\"post\">登录 <input name=\"username\"><input type=\"password\" name=\"password\"></form>"));
            }
            string user = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { shop = shop.id, shopName = shop.name, user_id = shop.id }, Store.JsonOptions)));
            return Task.FromResult(Store.Html("<script>var user_model_data = JSON.parse(decodeURIComponent(escape(window.atob('" + user + "'))));\nvar current_user = user_model_data;</script>商品列表"));
        }
    }
}
