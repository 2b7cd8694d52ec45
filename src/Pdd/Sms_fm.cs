/*
 * Binds a phone number and QQ number to the current user token through a one-time SMS code.
 * Clicking send creates a six-digit code and sends it through the Aliyun Dysmsapi client. It
 * starts a countdown that locks the send button, and on success it keeps the code and phone in
 * fields and reports them to the server. Clicking submit compares the typed code with the stored
 * one before posting the binding, so submit can succeed only after an accepted send in the same
 * form instance. Closing the form, or a successful binding, ends named processes through
 * Helper.KillProcess.
 */
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Http;
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Dysmsapi.Model.V20170525;
using Newtonsoft.Json;
using Pdd.common;
using System;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using WeiDian.Model;

namespace Pdd
{
    public partial class Sms_fm : Form
    {
        private Label label1;
        private TextBox txt_phoneno;
        private Label label2;
        private TextBox txt_qqno;
        private Label label3;
        private TextBox txt_message_duanxin;
        private Button btn_send;
        private Button btn_tijiao;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Seconds left in the send-button countdown; each send click resets it to 60, and each
        /// timer tick decrements it.
        /// </summary>
        private int count = 60;
        /// <summary>
        /// Code from the last send that the SMS service accepted; submit compares the typed code
        /// against it, so it stays empty until a send returns OK.
        /// </summary>
        private string yzm = "";
        /// <summary>
        /// Phone number from the last accepted send; while it is empty, submit asks the user to
        /// bind a phone first.
        /// </summary>
        private string sjh = "";
        public Sms_fm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 发送短信验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_send_Click(object sender, EventArgs e)
        {
            // Only spaces are trimmed, so tabs or line breaks stay in the number that goes to the
            // SMS service.
            string phone = this.txt_phoneno.Text.Trim(' ');
            string yanzhengma = "";
            string shoujihao = "";
            this.count = 60;
            if (!string.IsNullOrEmpty(phone))
            {
                // The countdown starts before the send, so the button is locked for the countdown
                // even when the send fails or returns null.
                this.timer1.Start();
                SendSmsResponse response = Sms_fm.sendSms(phone, ref yanzhengma, ref shoujihao);
                // A null response means sendSms caught a server or client exception; the user sees
                // no message in that case.
                if (response == null)
                {
                    return;
                }
                // Only on OK are the code and phone kept, and the same pair goes with the user
                // token to the getcode endpoint.
                if (response.Code == "OK")
                {
                    this.yzm = yanzhengma;
                    this.sjh = shoujihao;
                    string url = "https://api.helper.example/app/getcode.php";
                    string args = "usertoken=" + GlobalParams.usertoken + "&mobile=" + this.sjh + "&code=" + yanzhengma + "&submit=1";
                    string json = HttpHelper.HttpPost(url, args, "utf-8");
                    Post_numModel rs = JsonConvert.DeserializeObject<Post_numModel>(json);
                }
                else
                {
                    // Only these two service messages are shown; any other failure message
                    // produces no dialog.
                    if (response.Message == "invalid mobile number")
                    {
                        MessageBox.Show("手机号格式错误");
                    }
                    if (response.Message == "触发小时级流控Permits:5")
                    {
                        MessageBox.Show("短信请求次数过多，请稍后再试");
                    }
                }
            }
            else
            {
                MessageBox.Show("手机号不能为空");
            }
        }

        /// <summary>
        /// Builds a client for the cn-hangzhou region, sends one template SMS with a fresh code,
        /// and hands the code and phone back through the ref parameters. It returns null when the
        /// SDK throws ServerException or ClientException; other exceptions reach the caller. The
        /// ref values are set before the request goes out, so they hold the new code even if
        /// sending fails.
        /// </summary>
        public static SendSmsResponse sendSms(string phoneno, ref string yanzhengma, ref string shoujihao)
        {
            const String product = "Dysmsapi";//短信API产品名称
            const String domain = "dysmsapi.aliyuncs.com";//短信API产品域名
            const String accessKeyId = "YOUR_ACCESS_KEY_ID";//你的accessKeyId
            const String accessKeySecret = "YOUR_ACCESS_KEY_SECRET";//你的accessKeySecret
            IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou", accessKeyId, accessKeySecret);
            DefaultProfile.AddEndpoint("cn-hangzhou", "cn-hangzhou", product, domain);
            IAcsClient acsClient = new DefaultAcsClient(profile);
            SendSmsRequest request = new SendSmsRequest();
            SendSmsResponse sendSmsResponse = null;
            try
            {
                byte[] bytes = new byte[4];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(bytes);
                }
                // Four random bytes give an unsigned value from 0 to 4294967295. Modulo 900000
                // maps it to 0..899999, and adding 100000 yields 100000..999999, always six
                // digits. For example, 1234567 % 900000 = 334567, which gives 434567.
                int number = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 900000);  // 生成6位随机数
                string code = number.ToString();
                yanzhengma = code;
                shoujihao = phoneno;
                request.PhoneNumbers = phoneno;
                request.SignName = "solvadex";
                request.TemplateCode = "SMS_150180924";
                // The JSON is built by concatenation, which stays valid because the code is always
                // digits only.
                request.TemplateParam = "{\"code\":\"" + code + "\"}";
                request.OutId = "yourOutId";
                sendSmsResponse = acsClient.GetAcsResponse(request);
            }
            catch (ServerException e)
            {
                // Errors are only written to the console; sendSmsResponse stays null and is
                // returned as null.
                Console.WriteLine(e.ErrorCode);
            }
            catch (ClientException e)
            {
                Console.WriteLine(e.ErrorCode);
            }

            return sendSmsResponse;
        }

        private void Sms_fm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks run in order: empty code, empty QQ, no stored phone, then the typed code against
        /// the stored one. The first check that fails shows its message, and nothing is posted.
        /// </summary>
        private void btn_tijiao_Click(object sender, EventArgs e)
        {
            string message = this.txt_message_duanxin.Text.Trim(' ');
            string qq = this.txt_qqno.Text.Trim(' ');
            if (string.IsNullOrEmpty(message))
            {
                MessageBox.Show("请填写验证码");
            }
            else if (string.IsNullOrEmpty(qq))
            {
                MessageBox.Show("请填写QQ号");
            }
            else if (string.IsNullOrEmpty(this.sjh))
            {
                MessageBox.Show("请绑定手机号");
            }
            else if (message == this.yzm)
            {
                // The code goes with the binding, so that the server checks it against the one it
                // was sent with getcode.
                string url = "https://api.helper.example/app/binding.php";
                string args = "usertoken=" + GlobalParams.usertoken + "&mobile=" + this.sjh + "&qq=" + qq + "&code=" + message + "&submit=1";
                string json = HttpHelper.HttpPost(url, args, "utf-8");
                Post_numModel rs = JsonConvert.DeserializeObject<Post_numModel>(json);
                // A state of 1 counts as success; any other state shows the server's msg text.
                if (rs.state == 1)
                {
                    // After success the user is told to reopen the program, and four named
                    // processes are ended.
                    MessageBox.Show("验证成功，请重新打开软件");
                    Helper.KillProcess("面兜兜楚楚街上货助手");
                    Helper.KillProcess("TbTmCaiji.exe");
                    Helper.KillProcess("PddCaiji.exe");
                    Helper.KillProcess("jslb.exe");
                }
                else
                {
                    MessageBox.Show(rs.msg);
                }
            }
            else
            {
                MessageBox.Show("验证码验证失败，请重新获取手机验证码");
            }
        }

        /// <summary>
        /// Closing the form, by any route, ends five named processes, one more than a successful
        /// submit does.
        /// </summary>
        private void Sms_fm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Helper.KillProcess("sydetro（微店版）");
            Helper.KillProcess("面兜兜楚楚街上货助手");
            Helper.KillProcess("TbTmCaiji.exe");
            Helper.KillProcess("PddCaiji.exe");
            Helper.KillProcess("jslb.exe");
        }

        /// <summary>
        /// Each tick shows the count before decrementing it. Starting from 60, the button reads 60
        /// down to 1 over 60 ticks, and the timer stops when the count reaches 0.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The button is disabled here and not in the click handler, so it stays clickable
            // until the first tick, about one second after the click.
            this.btn_send.Enabled = false;
            this.btn_send.Text = "请等待" + this.count + "秒";
            this.count--;
            if (this.count == 0)
            {
                this.timer1.Enabled = false;
                this.timer1.Dispose();
                this.btn_send.Text = "获取手机短信验证码";
                this.btn_send.Enabled = true;
            }
        }
    }
}
