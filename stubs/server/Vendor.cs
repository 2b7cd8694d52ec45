// Stand-in for the maker's servers (www.vendor.example, api.helper.example,
// api.orderhelper.example): they are its licence servers, so whatever is sent, the answer is a
// refusal.
public static class Vendor
{
    public static Task<IResult> Refuse(HttpRequest request)
    {
        return Task.FromResult(Store.Json(new { state = 0, msg = "服务器拒绝了此请求" }));
    }
}
