/*
 * Fetches a list of records from a remote endpoint and shows them in a two-column list view,
 * numbered from 1, with a converted time in the second column. The Load handler starts a worker
 * thread. The worker posts the session token and the second element of GlobalParams.banben_Array,
 * then parses the JSON reply. It hands the records back through Invoke so that BingDgv fills the
 * list view on the UI thread.
 */
using Pdd.common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Pdd
{
    public partial class Fm_Jiebang : Form
    {
        public Fm_Jiebang()
        {
            InitializeComponent();
        }
        private void Fm_Jiebang_Load(object sender, EventArgs e)
        {
            Thread thd = new Thread(() => Th_do());
            // A background thread does not keep the process running once the foreground threads
            // end.
            thd.IsBackground = true;
            thd.Start();
        }

        private void Th_do()
        {
            string url = "https://www.vendor.example/app/removelist.php";
            // GlobalParams.banben_Array must already hold at least two elements here, because
            // index 1 is read.
            string postData = "usertoken=" + GlobalParams.usertoken + "&medalid=" + GlobalParams.banben_Array[1] + "&submit=1";
            string html = HttpHelper.HttpPost(url, postData, "gbk");
            try
            {
                // A parse failure, a null result or a state other than 1 leaves the list view
                // untouched, because the empty catch swallows any exception.
                Model.Pdd.jieBangJiLu.Rootobject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.Pdd.jieBangJiLu.Rootobject>(html);
                if (result.state == 1)
                {
                    if (result.removelist != null)
                    {
                        List<Model.Pdd.jieBangJiLu.Removelist> list_ = result.removelist.ToList();
                        BingLv bv = new BingLv(BingDgv);
                        // Invoke runs BingDgv on the thread that created the list view and waits
                        // for it to finish.
                        this.Invoke(bv, list_);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        delegate void BingLv(List<Model.Pdd.jieBangJiLu.Removelist> list_);
        public void BingDgv(List<Model.Pdd.jieBangJiLu.Removelist> list_)
        {
            try
            {
                lv_jiebangShow.Items.Clear();
                if (list_.Count > 0)
                {
                    for (int i = 0; i < list_.Count; i++)
                    {
                        ListViewItem lvi = new ListViewItem();
                        // The row number comes from the current item count after Clear, so three
                        // records are numbered 1, 2 and 3.
                        int Icount = lv_jiebangShow.Items.Count;
                        lvi.Text = (Icount + 1).ToString();//序号
                        // change_bdtime must parse as a double; otherwise the exception is
                        // rethrown.
                        lvi.SubItems.Add(Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(list_[i].change_bdtime)));
                        lv_jiebangShow.Items.Add(lvi);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
