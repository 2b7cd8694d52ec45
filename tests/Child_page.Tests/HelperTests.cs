/*
 * Calls the platform helpers directly after a fresh workspace. On each platform the first shipment
 * of an order succeeds and an identical second one is refused. The tests also check Mogujie
 * request signing, loading of a template whose values come paged, and a multi-statement SQLite
 * write.
 */
using Newtonsoft.Json.Linq;
using Pdd.common;
using PddDaDan.DoHelper;
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace Child_page.Tests
{
    /// <summary>
    /// The shipping, Weidian-order and Mogujie-call helpers against the stand-ins.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void AnOrderShipsOnEachPlatform()
        {
            Workspace.Fresh();
            // The courier list maps a courier name to the platform's id, and that id is passed
            // back into pddfahuo with the same name.
            Assert.Equal("85", fahuoHelper.GetPddkuaidilist("pdd-token-1001")["圆通快递"]);
            Assert.Contains("\"is_success\":true", fahuoHelper.pddfahuo("圆通快递", "85", "201213-0003", "YT1", "pdd-token-1001"));
            // Repeating the same shipment is not reported as a success, because the order has
            // already shipped.
            Assert.DoesNotContain("\"is_success\":true", fahuoHelper.pddfahuo("圆通快递", "85", "201213-0003", "YT1", "pdd-token-1001"));

            fahuoHelper helper = new fahuoHelper();
            // The courier list is loaded on this same instance before weidianfahuo, which is given
            // only the courier name.
            helper.GetWeiDiankuaidilist("wd-token-3001");
            Assert.True(helper.weidianfahuo("中通快递", "WD-0002", "ZT2", "wd-token-3001"));
            Assert.False(helper.weidianfahuo("中通快递", "WD-0002", "ZT2", "wd-token-3001"));
            Assert.Contains("\"express_no\":\"ZT2\"", WeiDianHelper.getOrderDetail("WD-0002", "wd-token-3001"));

            Assert.True(helper.mgjfahuo("顺丰速运", "MGJ-0002", "SF3", "mgj-token-2001"));
            Assert.False(helper.mgjfahuo("顺丰速运", "MGJ-0002", "SF3", "mgj-token-2001"));
        }

        [Fact]
        public void AnUnknownCourierNameSendsNothing()
        {
            Workspace.Fresh();
            // An unrecognised courier name makes mgjfahuo return false.
            Assert.False(new fahuoHelper().mgjfahuo("不认识的快递", "MGJ-0001", "X1", "mgj-token-2001"));
            // The order is still open: a known courier ships it.
            Assert.True(new fahuoHelper().mgjfahuo("中通快递", "MGJ-0001", "X1", "mgj-token-2001"));
        }

        [Fact]
        public void APageOfWeidianOrdersAndItsNote()
        {
            Workspace.Fresh();
            // The arguments ask for page "1" of orders in the "unship" state. The result reports
            // three orders, with WD-0001 first.
            JObject page = JObject.Parse(WeiDianHelper.getDingDan("1", "unship", "", "", "0", "wd-token-3001"));
            Assert.Equal(3, (int)page["result"]["total_num"]);
            Assert.Equal("WD-0001", (string)page["result"]["orders"][0]["order_id"]);
            WeiDianHelper.Beizhu("加急", "WD-0001", "wd-token-3001");
            Assert.Contains("\"note\":\"加急\"", WeiDianHelper.getOrderDetail("WD-0001", "wd-token-3001"));
        }

        [Fact]
        public void AMogujieCallIsSignedWithTheAppSecret()
        {
            Workspace.Fresh();
            Helper.SaveValue("access_token", "mgj-token-2001");
            // Two separate CallAPI classes, from different namespaces, are both checked against
            // the same shop call, using the saved access_token.
            Assert.Equal("成功", (string)JObject.Parse(new page.MGJ.CallAPI().GetApi("", "", "xiaodian.shop.getshop"))["status"]["msg"]);
            Assert.Equal("成功", (string)JObject.Parse(new Pdd.Model.MGJ.CallAPI().GetApi("", "", "xiaodian.shop.getshop"))["status"]["msg"]);
            Assert.Equal("蘑菇街测试店", (string)JObject.Parse(new Pdd.Model.MGJ.CallAPI().GetApi_json("", "", "xiaodian.shop.getshop"))["result"]["data"]["name"]);
            // Keys join in ordinal order, uppercase first, whatever the machine's locale.
            Assert.Equal("B2a3b1", new page.SignSort { "b1", "B2", "a3" }.GetSortSign());
            // Once the stored AppSecret is overwritten, the same call comes back with a signature
            // error, so the secret is read again for each request.
            Helper.SaveValue("AppSecret", "WRONG_SECRET");
            Assert.Equal("签名错误", (string)JObject.Parse(new page.MGJ.CallAPI().GetApi("", "", "xiaodian.shop.getshop"))["status"]["msg"]);
        }

        [Fact]
        public void ACategoryTemplateWithPagedValuesLoads()
        {
            // Here "values" is an object holding a total and a content array, not a plain list,
            // and it must still deserialize.
            string json = "{\"mall_template_get_response\":{\"modules\":[{\"propertys\":[{\"name\":\"颜色\",\"values\":{\"total\":1,\"content\":[{\"vid\":\"1\",\"value\":\"红\"}]}}]}]}}";
            Pdd.Model.Pdd.TuShu template = Newtonsoft.Json.JsonConvert.DeserializeObject<Pdd.Model.Pdd.TuShu>(json);
            Assert.Contains("红", template.mall_template_get_response.modules[0].propertys[0].values.ToString());
        }

        [Fact]
        public void QueryTranWritesToAnEncryptedFile()
        {
            Workspace.Fresh();
            string orders = Helper.GetValue("orderdata_DbName");
            // Both inserts go through one QueryTran call into the order database. It returns true,
            // and both rows can then be read back.
            Assert.True(SQLiteHelper.QueryTran(new List<string> { "insert into order_info (order_no) values ('T1')", "insert into order_info (order_no) values ('T2')" }, orders));
            Assert.Equal(2, Workspace.Orders("order_no like 'T%'").Rows.Count);
        }
    }
}
