// Stand-in servers for the outside services that the program reaches by their own host names
// (marketplaces, Taobao, the Shopee seller centre, the SMS gateway and the maker's licence
// servers). One process answers them all on 127.0.0.1, ports 80 and 443, choosing by the Host
// header. stubs/start.sh points the names at this machine and starts it.
// Usage: dotnet StubServer.dll DATA_JSON OUTBOX_FILE CERT_PEM KEY_PEM
using System.Net;
using System.Security.Cryptography.X509Certificates;

Store.DataPath = args[0];
Store.OutboxPath = args[1];
Store.Load();
X509Certificate2 certificate = X509Certificate2.CreateFromPemFile(args[2], args[3]);

WebApplicationBuilder builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.WebHost.ConfigureKestrel(kestrel =>
{
    kestrel.Listen(IPAddress.Loopback, 80);
    kestrel.Listen(IPAddress.Loopback, 443, listen => listen.UseHttps(certificate));
});
WebApplication app = builder.Build();

Dictionary<string, Func<HttpRequest, Task<IResult>>> hosts = new Dictionary<string, Func<HttpRequest, Task<IResult>>>
{
    ["gw-api.pinduoduo.com"] = Pinduoduo.Router,
    ["open-api.pinduoduo.com"] = Pinduoduo.OAuth,
    ["mms.pinduoduo.com"] = Pinduoduo.AuthorizePage,
    ["openapi.mogujie.com"] = Mogujie.Invoke,
    ["oauth.mogujie.com"] = Mogujie.OAuth,
    ["api.vdian.com"] = Weidian.Api,
    ["oauth.open.weidian.com"] = Weidian.OAuth,
    ["open.chuchujie.com"] = Chuchujie.Open,
    ["seller.chuchujie.com"] = Chuchujie.Seller,
    ["member1.taobao.com"] = TaobaoSite.Member,
    ["acs.m.taobao.com"] = TaobaoSite.Mtop,
    ["detail.i56.taobao.com"] = TaobaoSite.Trace,
    ["trade.taobao.com"] = TaobaoSite.Trade,
    ["login.taobao.com"] = TaobaoSite.Login,
    ["sellertw.shopeesz.com"] = ShopeeSite.Seller,
    ["dysmsapi.aliyuncs.com"] = Sms.Send,
    ["www.vendor.example"] = Vendor.Refuse,
    ["api.helper.example"] = Vendor.Refuse,
    ["api.orderhelper.example"] = Vendor.Refuse,
    ["www.shop-auth.example"] = request => Task.FromResult(Store.Html("授权完成: " + System.Net.WebUtility.HtmlEncode(request.Query["code"]))),
    ["stubs.test"] = request =>
    {
        // The tester's reload: the data file is read again and every issued token, code,
        // session and message count is forgotten.
        Store.Load();
        return Task.FromResult(Results.Text("reloaded"));
    },
};

app.Run(async context =>
{
    IResult result;
    if (hosts.TryGetValue(context.Request.Host.Host.ToLowerInvariant(), out var handler))
    {
        result = await handler(context.Request);
    }
    else
    {
        result = Results.NotFound("no stand-in for " + context.Request.Host.Host);
    }
    await result.ExecuteAsync(context);
});

app.Run();
