/*
 * Tells the user when the service expired and shows the support contact. The renew button either
 * opens a web page or hides this form and shows Fm_TiShi with state "0", depending on
 * GlobalParams.zizhu_kaitong.
 */
using Pdd.common;
using System;
using System.Windows.Forms;

namespace Pdd
{
    public partial class Fm_XuFei : Form
    {
        public string daoqi_str = "";
        public Fm_XuFei()
        {
            InitializeComponent();
        }

        private void Fm_XuFei_Load(object sender, EventArgs e)
        {
            lbl_DaoQi.Visible = true;
            lbl_kefu.Visible = true;
            lbl_DaoQi.Text = "服务已在" + Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(daoqi_str)) + "过期,请续费";
            lbl_kefu.Text = GlobalParams.KeFu_QQ;
        }

        private void btn_XuFei_Click(object sender, EventArgs e)
        {
            if (GlobalParams.zizhu_kaitong == "1")
            {
                // Builds the page address from the second element of GlobalParams.banben_Array.
                Helper.Open_Moren_url("http://www.vendor.example/plugin.php?id=yingyong&action=appdetail&appid=" + GlobalParams.banben_Array[1]);
            }
            else
            {
                this.Hide();
                Fm_TiShi f_tishi = new Fm_TiShi();
                f_tishi.state = "0";
                f_tishi.StartPosition = FormStartPosition.CenterScreen;
                f_tishi.Show();
            }
        }
    }
}
