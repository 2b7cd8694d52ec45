using Pdd;
using Pdd.common;
using System;
using System.IO;
using System.Windows.Forms;

namespace page
{
    public static class Program
    {
        /// <summary>
        /// The clock that Form2's licence countdown advances, in Unix seconds.
        /// </summary>
        public static long Servertime;

        /// <summary>
        /// The end of the licence, in Unix seconds. No licence is granted here, so it stays
        /// behind Servertime and Form2's timer2 closes Form2.
        /// </summary>
        public static long Expiration;

        /// <summary>
        /// With one argument, a shop account, it runs Form1 for that shop; without, Form2.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Start();
            Application.EnableVisualStyles();
            if (args.Length == 1)
            {
                GlobalParams.DpName = args[0];
                Application.Run(new Form1());
            }
            else
            {
                Application.Run(new Form2());
            }
        }

        /// <summary>
        /// What the windows need before they open: the local databases, the Taobao profile
        /// folder that Form2 copies, the version settings and the clock.
        /// </summary>
        public static void Start()
        {
            string folder = Directory.GetCurrentDirectory();
            Pdd.common.SQLiteHelper.CreateDataBase();
            Pdd.common.SQLiteHelper.CreateDataBase2();
            string dp = Path.Combine(folder, "dp.sqlite");
            if (!File.Exists(dp))
            {
                SQLiteHelper.CreateDp_Table(dp);
            }
            Directory.CreateDirectory(Path.Combine(folder, "Cache_File", "tb_fangdiaoxian"));
            GlobalParams.banben_Array = Helper.GetValue("banben").Split(',');
            Servertime = Convert.ToInt64(Helper.GetTimeStamp());
        }
    }
}
