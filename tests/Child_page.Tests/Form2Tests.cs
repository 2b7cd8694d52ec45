/*
 * Runs Form2's timer pass on its own window thread against a fresh workspace, then checks the
 * order rows and what each shop platform reports. Each test first seeds shops and purchased orders
 * through Workspace, and only then opens the form. OpenForm2 sets the licence expiry and waits
 * until the form holds a Taobao session. The tests then call timer1_Tick directly instead of
 * waiting for the timer. An order enters with order_state "1", and a successful pass leaves it at
 * "2".
 */
using Pdd.common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Child_page.Tests
{
    /// <summary>
    /// Form2, the Taobao shipping sync and auto-ship; each test starts it behind the licence
    /// check, with the licence set ahead by the test itself.
    /// </summary>
    public class Form2Tests
    {
        /// <summary>
        /// The expiry is written before the form is constructed, as Servertime plus the given
        /// seconds. For example, 3600 leaves an hour, while 5 lets the expiry test watch the form
        /// close. The wait polls every 100 ms and fails after 20 seconds.
        /// </summary>
        private static UiThread OpenForm2(int licenceSeconds)
        {
            page.Program.Expiration = page.Program.Servertime + licenceSeconds;
            UiThread ui = new UiThread(() => new page.Form2());
            // The address page signs the buyer in and the form keeps the session as logincookie.
            Workspace.Until(() => Helper.GetValue("logincookie").Contains("_m_h5_tk"));
            return ui;
        }

        /// <summary>
        /// The handler is attached on the window thread, so the returned list gathers every text
        /// label5 takes afterwards, including messages that a later text overwrites. Attach it
        /// before the pass and read it only after Call returns.
        /// </summary>
        private static List<string> Label5(UiThread ui)
        {
            List<string> texts = new List<string>();
            ui.Invoke(() => { Label label = ui.Field<Label>("label5"); label.TextChanged += (s, e) => texts.Add(label.Text); });
            return texts;
        }

        /// <summary>
        /// The active shop on Pinduoduo, with one order bought on Taobao as that purchase.
        /// </summary>
        private static void PinduoduoShopWithOrder(string orderNo, string taobaoOrderNo)
        {
            // Fresh must come first, because the shop and order inserts go into the databases that
            // the new workspace's start step creates.
            Workspace.Fresh();
            Workspace.AddShop("1", "pdd-1001", "pdd-token-1001", "pdd-refresh-1001");
            // The order's source "1" matches this shop's type "1". The saved access_token is the
            // same shop's token.
            Helper.SaveValue("access_token", "pdd-token-1001");
            Workspace.AddPurchasedOrder("1", orderNo, taobaoOrderNo);
        }

        [Fact]
        public void OnePassSavesTheTrackingAndShipsThePinduoduoOrder()
        {
            PinduoduoShopWithOrder("201213-0001", "TB-9001");
            using (UiThread ui = OpenForm2(3600))
            {
                // Call waits for the tick to finish on the window thread, with a null sender, so
                // the whole pass is over before the form is disposed.
                ui.Call("timer1_Tick", null, EventArgs.Empty);
            }
            DataRow order = Workspace.Orders("order_no='201213-0001'").Rows[0];
            Assert.Equal("圆通快递", order["delivery_company"]);
            Assert.Equal("YT9000000001", order["waybill_no"]);
            Assert.Equal("2", order["order_state"]);
            // The platform's own record for the order is fetched with the shop token and must show
            // state 2, not just the local row.
            Assert.Contains("\"order\":2", PddDaDan.DoHelper.fahuoHelper.pddorderupdate("201213-0001", "pdd-token-1001"));
        }

        [Fact]
        public void AnOrderWhoseCourierThePlatformDoesNotKnowCountsAsFailed()
        {
            // TB-9002's purchase carries the courier that the platform's list lacks, which makes
            // this the failing case.
            PinduoduoShopWithOrder("201213-0002", "TB-9002");
            using (UiThread ui = OpenForm2(3600))
            {
                List<string> label5 = Label5(ui);
                ui.Call("timer1_Tick", null, EventArgs.Empty);
                // The assertion checks every text the label held during the pass, because a later
                // status may replace the failure count of one.
                Assert.Contains("您有1个订单发货失败，请检查！", label5);
            }
            // A failed shipment leaves the order at state "1", so a later pass can try it again.
            Assert.Equal("1", Workspace.Orders("order_no='201213-0002'").Rows[0]["order_state"]);
        }

        [Fact]
        public void AWeidianOrderAfterAMogujieOrderShipsWithTheWeidianToken()
        {
            Workspace.Fresh();
            // Type "2" and type "3" are the two shops. The saved access_token belongs to the
            // type-2 shop, so the type-3 order can only ship if the pass takes the token from that
            // order's own shop row.
            Workspace.AddShop("2", "mgj-2001", "mgj-token-2001", "mgj-refresh-2001");
            Workspace.AddShop("3", "wd-3001", "wd-token-3001", "wd-refresh-3001");
            Helper.SaveValue("access_token", "mgj-token-2001");
            // Mogujie refuses this order, so it is shipped again in the pass that ships the
            // Weidian order, just before it.
            Workspace.AddPurchasedOrder("2", "MGJ-9999", "TB-9002", 4);
            // The last argument sets the purchase time in hours ago: four for the refused order,
            // five for this one.
            Workspace.AddPurchasedOrder("3", "WD-0001", "TB-9003", 5);
            using (UiThread ui = OpenForm2(3600))
            {
                ui.Call("timer1_Tick", null, EventArgs.Empty);
            }
            Assert.Equal("1", Workspace.Orders("order_no='MGJ-9999'").Rows[0]["order_state"]);
            // The order detail is read with the Weidian shop's token and must carry the tracking
            // number that the pass sent.
            Assert.Contains("\"express_no\":\"ZT9000000003\"", PddDaDan.DoHelper.WeiDianHelper.getOrderDetail("WD-0001", "wd-token-3001"));
            Assert.Equal("2", Workspace.Orders("order_no='WD-0001'").Rows[0]["order_state"]);
        }

        /// <summary>
        /// Drops the browser's cookie of that name, as a session that ends.
        /// </summary>
        private sealed class Forget : CefSharp.ICookieVisitor
        {
            private readonly string name;

            public Forget(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Only a cookie whose name matches is deleted. Returning true keeps the visit going
            /// over all remaining cookies.
            /// </summary>
            public bool Visit(CefSharp.Cookie cookie, int count, int total, ref bool deleteCookie)
            {
                deleteCookie = cookie.Name == name;
                return true;
            }

            public void Dispose()
            {
            }
        }

        [Fact]
        public void APassEndsWhenTheTracePageSendsTheBrowserToSignIn()
        {
            PinduoduoShopWithOrder("201213-0001", "TB-9001");
            using (UiThread ui = OpenForm2(3600))
            {
                // The browser's Taobao session ends, so the trace page sends it to the sign-in page.
                CefSharp.Cef.GetGlobalCookieManager().VisitAllCookies(new Forget("cookie2"));
                // The pass runs on a background thread, so a tick that never returns fails the
                // test at the join timeout instead of hanging the run.
                System.Threading.Thread pass = new System.Threading.Thread(() => ui.Call("timer1_Tick", null, EventArgs.Empty)) { IsBackground = true };
                pass.Start();
                Assert.True(pass.Join(60000), "the pass did not end");
            }
            // An empty waybill shows that nothing was saved once the trace page redirected.
            Assert.Equal("", Workspace.Orders("order_no='201213-0001'").Rows[0]["waybill_no"].ToString());
        }

        [Fact]
        public void SavedSettingsAreRestoredAndTheFormClosesAtExpiry()
        {
            Workspace.Fresh();
            // The stored autosend "0" should leave checkBox2 unticked, and CaigouTime "5" should
            // appear in textBox2.
            Helper.SaveValue("autosend", "0");
            Helper.SaveValue("CaigouTime", "5");
            using (UiThread ui = OpenForm2(5))
            {
                Assert.False(ui.Invoke(() => ui.Field<CheckBox>("checkBox2").Checked));
                Assert.Equal("5", ui.Invoke(() => ui.Field<TextBox>("textBox2").Text));
                // Closed means the window thread's message loop has ended. This must happen within
                // 10 seconds of a 5-second licence.
                Workspace.Until(() => ui.Closed, 10);
            }
        }
    }
}
