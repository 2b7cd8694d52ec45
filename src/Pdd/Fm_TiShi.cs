/*
 * Shows a prompt built from state and GlobalParams.KeFu_QQ. The button ends the whole process, and
 * closing the window ends a named process through Helper.KillProcess.
 */
using Pdd.common;
using System;
using System.Windows.Forms;

namespace Pdd
{
    public partial class Fm_TiShi : Form
    {
        public string state = "";
        public Fm_TiShi()
        {
            InitializeComponent();
        }
        private void Fm_TiShi_Load(object sender, EventArgs e)
        {
            string Mess = "";
            // Only "0" selects the activation text; any other value, including the default empty
            // string, selects the trial text.
            if (state == "0")
            {
                Mess = "请联系客服开通\r\n\r\n" + GlobalParams.KeFu_QQ;
            }
            else
            {
                Mess = "开通试用请联系\r\n\r\n" + GlobalParams.KeFu_QQ;
            }
            lbl_tishi.Visible = true;
            lbl_tishi.Text = Mess;
        }

        private void btn_queding_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void Fm_TiShi_FormClosing(object sender, FormClosingEventArgs e)
        {
            Helper.KillProcess("sydetro（微店版）");
        }
    }
}
