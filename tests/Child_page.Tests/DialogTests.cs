/*
 * Opens the second part's dialogs on a UiThread and drives their controls by field name, then
 * reads the results from message boxes and labels. Codes sent by the SMS binding form are read
 * back from outbox.txt, which lies in a stubs folder two levels above the test assembly; LastCode
 * takes the newest code sent to a number. Send and Submit fill in the form's fields and post the
 * button click, and Submit then returns the message box text. The renewal and unbind tests check
 * what those forms show, and ValidationRules checks the phone, QQ and password rules without
 * opening any form.
 */
using Pdd;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Child_page.Tests
{
    /// <summary>
    /// The dialogs of the second part, opened as the README's example opens them.
    /// </summary>
    public class DialogTests
    {
        private static string Outbox
        {
            get
            {
                string folder = Path.GetDirectoryName(typeof(DialogTests).Assembly.Location);
                return Path.Combine(folder, "..", "..", "stubs", "outbox.txt");
            }
        }

        /// <summary>
        /// The code of the last message the SMS gateway delivered to that number.
        /// </summary>
        private static string LastCode(string phone)
        {
            // Lines are tab-separated with the number as the second field. Last takes the newest
            // line for that number and throws if there is none, and a line with no tab throws on
            // [1].
            string line = File.ReadAllLines(Outbox).Last(l => l.Split('\t')[1] == phone);
            // The code is the six digits of a "code" field in the line's JSON; a line without one
            // gives an empty string.
            return Regex.Match(line, "\"code\":\"(\\d{6})\"").Groups[1].Value;
        }

        private static void Send(UiThread ui, string phone)
        {
            ui.Invoke(() => ui.Field<TextBox>("txt_phoneno").Text = phone);
            // The click is posted, and the caller reads any message box it raises afterwards.
            ui.Post(() => ui.Field<Button>("btn_send").PerformClick());
        }

        private static string Submit(UiThread ui, string code)
        {
            ui.Invoke(() =>
            {
                // A digits-only QQ number, which passes Validation.QQ.
                ui.Field<TextBox>("txt_qqno").Text = "123456";
                ui.Field<TextBox>("txt_message_duanxin").Text = code;
            });
            ui.Post(() => ui.Field<Button>("btn_tijiao").PerformClick());
            return UiThread.TakeMessageBox();
        }

        [Fact]
        public void TheCodeSentIsAcceptedUpToTheRefusedBinding()
        {
            Workspace.Fresh();
            // Next(1000, 9999) gives 1000 to 9998, so the number has eleven digits (for example
            // 13900001234). It varies between runs, so the newest outbox line for it belongs to
            // this run.
            string phone = "1390000" + new Random().Next(1000, 9999);
            using (UiThread ui = new UiThread(() => new Sms_fm()))
            {
                Send(ui, phone);
                // First the gateway must have logged the number, and then the send button must
                // show its 请等待 text, before the code is submitted.
                Workspace.Until(() => File.Exists(Outbox) && File.ReadAllText(Outbox).Contains("\t" + phone + "\t"));
                Workspace.Until(() => ui.Invoke(() => ui.Field<Button>("btn_send").Text.StartsWith("请等待")));
                // The code is accepted, and the binding that follows is refused by the maker's
                // server; its refusal text is what the message box shows.
                Assert.Equal("服务器拒绝了此请求", Submit(ui, LastCode(phone)));
            }
        }

        [Fact]
        public void AWrongCodeOrNumberIsRefused()
        {
            Workspace.Fresh();
            using (UiThread ui = new UiThread(() => new Sms_fm()))
            {
                Send(ui, "");
                Assert.Equal("手机号不能为空", UiThread.TakeMessageBox());
                Send(ui, "12345");
                Assert.Equal("手机号格式错误", UiThread.TakeMessageBox());
                string phone = "1380000" + new Random().Next(1000, 9999);
                Send(ui, phone);
                Workspace.Until(() => File.Exists(Outbox) && File.ReadAllText(Outbox).Contains("\t" + phone + "\t"));
                // Picks a code that cannot match: 111111 when the real code is 000000, and 000000
                // otherwise.
                Assert.Equal("验证码验证失败，请重新获取手机验证码", Submit(ui, LastCode(phone) == "000000" ? "111111" : "000000"));
            }
        }

        [Fact]
        public void TheRenewalNoticeShowsTheExpiryAndLeadsToSupport()
        {
            Workspace.Fresh();
            GlobalParams.KeFu_QQ = "QQ 10001";
            using (UiThread ui = new UiThread(() => new Fm_XuFei { daoqi_str = "1700000000" }))
            {
                // The expected text is built from the same number with
                // Helper.ShiJianChuoZhuanHuan, so the test does not depend on that method's date
                // format.
                string expected = "服务已在" + Pdd.common.Helper.ShiJianChuoZhuanHuan(1700000000) + "过期,请续费";
                Assert.Equal(expected, ui.Invoke(() => ui.Field<Label>("lbl_DaoQi").Text));
                ui.Invoke(() => ui.Field<Button>("btn_XuFei").PerformClick());
                Fm_TiShi tishi = null;
                // The notice form is searched for among Application.OpenForms until it appears
                // after the click.
                Workspace.Until(() => (tishi = ui.Invoke(() => Application.OpenForms.OfType<Fm_TiShi>().FirstOrDefault())) != null);
                // The notice ends with GlobalParams.KeFu_QQ, set above, after one empty line.
                Assert.Equal("请联系客服开通\r\n\r\nQQ 10001", ui.Invoke(() => ((Label)tishi.Controls["lbl_tishi"]).Text));
                // The renewal form is hidden once the notice is up.
                Assert.False(ui.Invoke(() => ui.Form.Visible));
            }
        }

        [Fact]
        public void TheUnbindListStaysEmptyWhenTheServerRefuses()
        {
            Workspace.Fresh();
            using (UiThread ui = new UiThread(() => new Fm_Jiebang()))
            {
                // The form gets a fixed 1.5 seconds to fill its list. The maker's server refuses
                // the request, so the list must stay empty.
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(0, ui.Invoke(() => ui.Field<ListView>("lv_jiebangShow").Items.Count));
            }
        }

        [Fact]
        public void ValidationRules()
        {
            // Passwords: Chinese characters are rejected, letters with digits are accepted. QQ:
            // five digits pass, four digits or a letter prefix fail. Mobile: eleven digits
            // starting 13 pass, a 12 prefix or twelve digits fail.
            Assert.False(Validation.Ispassword("中文密码"));
            Assert.True(Validation.Ispassword("abc123"));
            Assert.True(Validation.QQ("12345"));
            Assert.False(Validation.QQ("1234"));
            Assert.False(Validation.QQ("qq12345"));
            Assert.True(Validation.Mobile("13912345678"));
            Assert.False(Validation.Mobile("12912345678"));
            Assert.False(Validation.Mobile("139123456789"));
        }
    }
}
