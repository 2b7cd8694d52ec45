using Pdd.common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Child_page.Tests
{
    /// <summary>
    /// A fresh working folder with the shipped settings, made ready by the program's own start
    /// step, and the stand-in servers reloaded from their data file.
    /// </summary>
    public static class Workspace
    {
        public static string Fresh()
        {
            string folder = Path.Combine(Path.GetTempPath(), "child_page_tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Workspace).Assembly.Location), "settings.ini"), Path.Combine(folder, "settings.ini"));
            Environment.CurrentDirectory = folder;
            page.Program.Start();
            using (WebClient client = new WebClient())
            {
                client.DownloadString("http://stubs.test/reload");
            }
            return folder;
        }

        public static DataTable Orders(string where)
        {
            return SQLiteHelper.QueryData("select * from order_info where " + where, Helper.GetValue("orderdata_DbName"));
        }

        public static DataTable Shops(string where)
        {
            return SQLiteHelper.QueryData("select * from Dg_Info where " + where, Helper.GetValue("Dp_DbName"));
        }

        /// <summary>
        /// A purchased, unshipped order of the signed-in Taobao buyer, bought hours ago.
        /// </summary>
        public static void AddPurchasedOrder(string source, string orderNo, string taobaoOrderNo, int hours = 5)
        {
            string sql = "insert into order_info (order_source,order_no,order_state,caigoustatu,shouhoustatu,purchase_zh,purchase_time,taobao_order_no,yuliu2) values (@source,@no,'1','1','0','tb_buyer01',@time,@tb,'2200001')";
            SQLiteHelper.ExecuteSql(sql, new List<SQLiteParameter>
            {
                new SQLiteParameter("@source", source),
                new SQLiteParameter("@no", orderNo),
                new SQLiteParameter("@time", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - hours * 3600).ToString()),
                new SQLiteParameter("@tb", taobaoOrderNo)
            }, Helper.GetValue("orderdata_DbName"));
        }

        public static void AddShop(string type, string id, string token, string refresh)
        {
            Helper.Ins_Dp(new Pdd.Model.Dg_Model { Dp_id = id, Dp_no = id, Dp_type = type, ShouQuan_state = "1", access_token = token, refresh_token = refresh });
        }

        public static void Until(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        public static string Get(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }

    /// <summary>
    /// A window thread with its own message loop, as the program's start gives its forms.
    /// </summary>
    public sealed class UiThread : IDisposable
    {
        private readonly Thread thread;
        private Form owner;

        public UiThread(Func<Form> create = null)
        {
            // Mono carries the caller's synchronization context into the window thread's calls;
            // the test runner's context would take in their posted work and never run it.
            SynchronizationContext.SetSynchronizationContext(null);
            ManualResetEvent ready = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                owner = create == null ? new Form { ShowInTaskbar = false, Opacity = 0 } : create();
                owner.Load += (s, e) => ready.Set();
                Application.Run(owner);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.WaitOne(20000), "the window did not load");
        }

        public Form Form
        {
            get { return owner; }
        }

        public bool Closed
        {
            get { return !thread.IsAlive; }
        }

        /// <summary>
        /// Runs work on the window thread and waits for it. (Mono's Invoke, asked from the
        /// test runner's thread, runs the work on the calling thread instead.)
        /// </summary>
        public T Invoke<T>(Func<T> work)
        {
            return (T)owner.EndInvoke(owner.BeginInvoke(work));
        }

        public void Invoke(Action work)
        {
            owner.EndInvoke(owner.BeginInvoke(work));
        }

        /// <summary>
        /// Runs work on the window thread without waiting, for work that opens a message box.
        /// </summary>
        public void Post(Action work)
        {
            owner.BeginInvoke(work);
        }

        public T Field<T>(string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public void Call(string method, params object[] arguments)
        {
            Invoke(() => owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, arguments));
        }

        /// <summary>
        /// Waits for a message box, answers it with its button and returns its text.
        /// </summary>
        public static string TakeMessageBox()
        {
            string text = null;
            Workspace.Until(() =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                {
                    return text != null;
                }
                if (box.Visible)
                {
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    Button ok = ((Button[])box.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box))[0];
                    box.BeginInvoke((Action)ok.PerformClick);
                }
                return false;
            });
            return text;
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                owner.BeginInvoke((Action)owner.Close);
                thread.Join(10000);
            }
        }
    }
}
