/*
 * Tests the program's shop authorization against the platform servers and then checks the shop
 * rows it leaves. CodeFrom asks an authorization page for its redirect without following it, and
 * takes the code from the query of the Location header. The tests pass that code to the exchange
 * methods of Pdd.authorize, page.authorize or WeiDianHelper, or save it for shouquan. Each test
 * starts with Workspace.Fresh, and some then set saved values such as "url", "code" or
 * "pingtaishouquan" through Helper.SaveValue before the call. Results are read with
 * Workspace.Shops, which takes a row filter: exchanges that succeed answer "success" and refused
 * ones "授权失败".
 */
using Pdd.common;
using System.Data;
using System.Net;
using System.Web;
using Xunit;

namespace Child_page.Tests
{
    public class AuthorizeTests
    {
        /// <summary>
        /// A code from the platform's authorization page, as the browser would be sent back with.
        /// </summary>
        private static string CodeFrom(string page)
        {
            // AllowAutoRedirect is off, so the redirect answer itself comes back and its Location
            // (the redirect_uri carrying the code) can be read. A page that answers without a
            // Location header makes new Uri(null) throw, which fails the test here.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(page);
            request.AllowAutoRedirect = false;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return HttpUtility.ParseQueryString(new System.Uri(response.Headers["Location"]).Query)["code"];
            }
        }

        [Fact]
        public void TheAuthorizationWindowBindsWeidianAndChuchujieShops()
        {
            Workspace.Fresh();
            // Another Weidian shop, bound before without a phone, keeps its row.
            Helper.Ins_Dp(new Pdd.Model.Dg_Model { Dp_id = "wd-3999", Dp_type = "3", phone = "" });
            using (UiThread ui = new UiThread())
            {
                // No saved code: shouquan opens the window, which gets one from the page.
                Assert.Equal("", ui.Invoke(() => Pdd.authorize.authorize.shouquan("1")));
                // The row only appears after shouquan has already returned, so Until polls for it
                // instead of asserting at once.
                Workspace.Until(() => Workspace.Shops("Dp_id='wd-3001'").Rows.Count == 1);
            }
            DataRow shop = Workspace.Shops("Dp_id='wd-3001'").Rows[0];
            Assert.Equal("微店测试店", shop["Dp_name"]);
            Assert.Equal("3", shop["Dp_type"]);
            // The token in the row is also the one saved as the current access_token.
            Assert.Equal(shop["access_token"], Helper.GetValue("access_token"));
            // Only the token this binding was just issued is accepted; wd-token-3001 is turned
            // down, so the check does not pass on any token string.
            Assert.True(PddDaDan.DoHelper.WeiDianHelper.judgeShouquan(shop["access_token"].ToString()));
            Assert.False(PddDaDan.DoHelper.WeiDianHelper.judgeShouquan("wd-token-3001"));
            // The earlier wd-3999 row is still present exactly once after wd-3001 is bound.
            Assert.Equal(1, Workspace.Shops("Dp_id='wd-3999'").Rows.Count);

            // Chuchujie: the name comes from the seller page, read with the window's sign-in cookies.
            Helper.SaveValue("code", "");
            // Clearing the code above puts shouquan back on the window path, as in the Weidian
            // case; platform "4" and GetCode_Url point the window at the Chuchujie authorization
            // page.
            Helper.SaveValue("pingtaishouquan", "4");
            Helper.SaveValue("GetCode_Url", "http://open.chuchujie.com/index.php/Auth/Auth/authorize?app_id=YOUR_CHUCHUJIE_APP_ID&redirect_uri=http://www.shop-auth.example/app/ccj/callback");
            using (UiThread ui = new UiThread())
            {
                ui.Invoke(() => Pdd.authorize.authorize.shouquan("1"));
                Workspace.Until(() => Workspace.Shops("Dp_id='ccj-4001'").Rows.Count == 1);
            }
            DataRow ccj = Workspace.Shops("Dp_id='ccj-4001'").Rows[0];
            Assert.Equal("楚楚街测试店", ccj["Dp_name"]);
            // The stored cookie text must include the session cookie that the window received on
            // sign-in.
            Assert.Contains("ccj-session-4001", ccj["cookie"].ToString());
        }

        [Fact]
        public void ThePinduoduoExchangeOfTheFirstPartSavesTheShopRow()
        {
            Workspace.Fresh();
            Helper.SaveValue("url", "https://open-api.pinduoduo.com/oauth/token");
            string code = CodeFrom("https://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_CLIENT_ID&redirect_uri=http://www.shop-auth.example/app/pdd/open.php");
            // The exchange goes to the token endpoint saved as "url" just above.
            Assert.Equal("success", page.authorize.authorize.GetAccess_token(code, "1"));
            DataRow shop = Workspace.Shops("Dp_id='pdd-1001'").Rows[0];
            Assert.Equal("拼多多测试店", shop["Dp_name"]);
            Assert.Equal(Helper.GetValue("access_token"), shop["access_token"]);
            // A code is spent once.
            Assert.Equal("授权失败", page.authorize.authorize.GetAccess_token(code, "1"));
        }

        [Fact]
        public void AMogujieExchangeSavesTheShopWithItsExpiryAhead()
        {
            Workspace.Fresh();
            Helper.SaveValue("url", "https://oauth.mogujie.com/token");
            string code = CodeFrom("https://oauth.mogujie.com/authorize?app_key=YOUR_APP_KEY&redirect_uri=http://www.shop-auth.example/app/mogujie/callback");
            Assert.Equal("success", Pdd.authorize.authorize.GetmgjAccess_token(code));
            DataRow shop = Workspace.Shops("Dp_id='mgj-2001'").Rows[0];
            Assert.Equal("蘑菇街测试店", shop["Dp_name"]);
            // expire and Helper.GetTimeStamp are compared as whole numbers, so they must be in the
            // same unit; the row's expiry has to lie in the future.
            Assert.True(long.Parse(shop["expire"].ToString()) > long.Parse(Helper.GetTimeStamp()));
        }

        [Fact]
        public void TheShippingHelpersWeidianExchangeSavesTheShopForItsRefresh()
        {
            Workspace.Fresh();
            string code = CodeFrom("https://oauth.open.weidian.com/oauth2/authorize?appkey=YOUR_WEIDIAN_APP_KEY&redirect_uri=http://www.shop-auth.example/app/weidian/callback");
            Assert.Equal("success", PddDaDan.DoHelper.WeiDianHelper.GetAccess_token(code));
            DataRow shop = Workspace.Shops("Dp_id='wd-3001'").Rows[0];
            Assert.Equal("3", shop["Dp_type"]);
            Assert.True(PddDaDan.DoHelper.WeiDianHelper.refreshAccess_token(shop["refresh_token"].ToString()));
            // The DataRow read before the refresh still holds the old token, so comparing it with
            // a fresh read shows that the refresh rewrote access_token in the table.
            Assert.NotEqual(shop["access_token"], Workspace.Shops("Dp_id='wd-3001'").Rows[0]["access_token"]);

            // A token endpoint that answers an empty body: the exchange fails.
            Helper.SaveValue("url", "https://oauth.open.weidian.com/oauth2/none");
            // The Weidian OAuth handler answers unknown paths such as /oauth2/none with a 404 and
            // no body, and this exchange reports that as 授权失败.
            Assert.Equal("授权失败", Pdd.authorize.authorize.GetweidianAccess_token(code, "1"));
        }

        [Fact]
        public void ARefreshUpdatesTheShopsToken()
        {
            Workspace.Fresh();
            // Seeds a platform-1 shop row with a known token and refresh token, so the effect of
            // the refresh on that row can be checked.
            Workspace.AddShop("1", "pdd-1001", "pdd-token-1001", "pdd-refresh-1001");
            Assert.Equal("刷新token刷新成功", Pdd.authorize.authorize.refreshAccess_token("pdd-refresh-1001"));
            DataTable rows = Workspace.Shops("Dp_id='pdd-1001'");
            // There is still exactly one row, so the refresh updates the existing row rather than
            // inserting a second one.
            Assert.Equal(1, rows.Rows.Count);
            Assert.NotEqual("pdd-token-1001", rows.Rows[0]["access_token"]);
            // The row's refresh_token matches the one saved as current, and the shop name is
            // filled in.
            Assert.Equal(Helper.GetValue("refresh_token"), rows.Rows[0]["refresh_token"]);
            Assert.Equal("拼多多测试店", rows.Rows[0]["Dp_name"]);
        }

        [Fact]
        public void AnExchangeTheMakersServerRefusesLeavesNoRow()
        {
            Workspace.Fresh();
            Helper.SaveValue("pingtaishouquan", "1");
            Helper.SaveValue("code", CodeFrom("https://mms.pinduoduo.com/open.html?redirect_uri=http://www.shop-auth.example/app/pdd/open.php"));
            // A valid code is still refused, because the maker's server answers every request with
            // a refusal. The filter "1=1" matches all rows, so no row of any platform may remain.
            Assert.Equal("授权失败", Pdd.authorize.authorize.shouquan("1"));
            Assert.Equal(0, Workspace.Shops("1=1").Rows.Count);
        }
    }
}
