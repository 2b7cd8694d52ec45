/*
 * Holds process-wide static values shared by the forms: contact and trial settings, the session
 * token, shop identifiers, site cookies and counters. Several string fields are read through
 * Helper.GetValue during type initialisation. The rest start empty or zero and are assigned by
 * code outside this class.
 */
using System.Collections.Generic;
using Pdd.common;

namespace Pdd
{
    public class GlobalParams
    {
        /// <summary>
        /// Null until assigned; Fm_Jiebang and Fm_XuFei read index 1, so it needs at least two
        /// elements before either runs.
        /// </summary>
        public static string[] banben_Array;

        /// <summary>
        /// The shop account that Form1 browses for; the start sets it from its argument.
        /// </summary>
        public static string DpName = "";


        /// <summary>
        /// These are plain shared dictionaries with no locking, so writes from more than one thread
        /// need outside synchronisation.
        /// </summary>
        public static Dictionary<string, string> dic_kd_wd = new Dictionary<string, string>();//微店快递
        public static Dictionary<string, string> dic_kd_pdd = new Dictionary<string, string>();//拼多多快递

        //共用出口方法参数
        public static string state = "";//INI文件解密结果
        /// <summary>
        /// Read from the stored setting "Dp_Name" once at type initialisation; DpName above is a
        /// separate field that starts empty.
        /// </summary>
        public static string shop_id = Pdd.common.Helper.GetValue("Dp_Name");//微店店铺
        public static string urlstate = "";//出口方法域名状态(分享赚钱功能较少)
        public static string taobao_cookie = "";//淘宝
        public static string ali_cookie = "";//阿里
        public static string tianmao_cookie = "";//天猫

        //监控线程退款订单全局参数
        public static int cbgoodsLoadState = 0;//是否勾选自动加载商品

        //选项卡参数保存
        public static string cbRjGY_State = Pdd.common.Helper.GetValue("cbRjGY");//软件更与否选项
        public static string cbGuaBian_State = Pdd.common.Helper.GetValue("cbGuaBian");//挂辩
        public static string cbTouMing_State = Pdd.common.Helper.GetValue("cbTouMing");//透明
        public static string cbCancleZidongLogin_State = Pdd.common.Helper.GetValue("cbCancleZidongLogin");//自动登陆
        public static string bdtype = "";//绑定类型,

        public static string shopid = "";//微店店铺Id
        public static string shopno = "";//微店店铺号
        public static string shopname = "";//微店店铺名

        public static string mac = "";//和后台通信的Mac地址
        public static string local_mac = "";//计算机本地的Mac地址



        /// <summary>
        /// Shown as label text by both Fm_TiShi and Fm_XuFei.
        /// </summary>
        public static string KeFu_QQ = "";//客服QQ
        public static string Get_QQ_Url = "";//购买获取QQ链接

        /// <summary>
        /// Fm_XuFei compares it with "1": "1" opens the renewal page, and any other value,
        /// including empty, shows the Fm_TiShi prompt.
        /// </summary>
        public static string zizhu_kaitong = "";//是否允许自助开通试用
        public static string zizhu_shiyong = "";//是否弹出自助开通试用界面
        //其它方法
        public static string softtype = "";//后台软件类型
        public static string NotifyNo = "";//Nofity,



        public static string OverTime = "";//过期时间戳
        public static string DateLine = "";//过期时间(年月日)

        /// <summary>
        /// Sent as the usertoken form field when Fm_Jiebang requests its records.
        /// </summary>
        public static string usertoken = "";//签名Token

        //维护数据
        public static Dictionary<string, string> dic_guige = new Dictionary<string, string>();

        public static string yearVip = "";//服务类型

        public static int kaitong_shichang = 0;//开通试用时长设置，用于登录后是否在提示剩余时间进行处理

        public static string Add_Xq_img = "";
        public static Dictionary<string, Model.Pdd.ShuxingModel.Mall_Template_Get_Response> dic_goods_SxMb = new Dictionary<string, Model.Pdd.ShuxingModel.Mall_Template_Get_Response>();

        public static int count_chushihua = 0;//初始化次数

        public static int sqcount_chushihua = 0;//点击授权登陆按钮初始化次数，用于控制短链接二维码显示 为了处理登陆后扫描失效重新生成


        public static int jiazaicount = 0;

        public static int huoquwl = 0;

        //初始化次数
        public static int init_cishu = 0;

        //签名参数，为了控制国外ip打开软件提示：签名错误
        public static string signstr = "";
        public static int InsMail_state = 0;
    }
}
