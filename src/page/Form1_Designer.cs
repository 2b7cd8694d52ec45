/*
 * Hosts an embedded Chromium browser for one shop's seller portal and keeps a local SQLite flag
 * recording whether that shop is signed in. Form1_Load prepares a per-shop cache folder,
 * initializes CEF, docks the browser into panel1 and starts the form hidden. After that, timer1
 * shows the form, timer2 reloads the portal home every 30 minutes, and timer3 polls the page
 * source every second until a password field appears. Each address change writes code '0' or '1'
 * into the Dp_Info row whose Dp_no equals GlobalParams.DpName, in dp.sqlite under the working
 * directory. The buttons drive forward, back and reload on the same browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using System.Web;
using Pdd;
using Pdd.common;

namespace page
{
    partial class Form1
    {

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in Form1_Load rather than in InitializeComponent, so it stays null until the
        /// form has loaded; the handlers that use it assume that has happened.
        /// </summary>
        public ChromiumWebBrowser webBrowser1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Timer timer3;

        /// <summary>
        /// Holds the last main-frame address seen by WebBrowser1_AddressChanged; button3 reloads
        /// whatever is stored here.
        /// </summary>
        private String url = "";

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public Form1()
        {
            InitializeComponent();
        }


        private void Form1_Load(object sender, EventArgs e)
        {
            // The cache sits under the working directory, so the CEF cache and persisted cookies
            // survive restarts. With a shop name set, each shop gets its own subfolder (DpName
            // 'A1' gives Cache_File\A1), which keeps the sessions of different shops apart.
            string cache_file_path = Directory.GetCurrentDirectory() + "\\Cache_File";
            if (!Directory.Exists(cache_file_path))
            {
                Directory.CreateDirectory(cache_file_path);
            }
            if (GlobalParams.DpName!="")//商店名称 
            {
                cache_file_path = Directory.GetCurrentDirectory() + "\\Cache_File\\" + GlobalParams.DpName;
                if (!Directory.Exists(cache_file_path))
                {
                    Directory.CreateDirectory(cache_file_path);
                }
            }
            // Cef.Initialize can run only once per process and must come before any
            // ChromiumWebBrowser is created, which is why the browser is built after it.
            CefSettings settings = new CefSettings();
            settings.PersistSessionCookies = true;
            settings.Locale = "zh-CN";
            settings.CachePath =  cache_file_path;
            settings.AcceptLanguageList = "zh-CN,zh;q=0.8";
            settings.PersistSessionCookies = true;
            settings.UserAgent = "Mozilla/5.0(Windows NT 6.1; WOW64) AppleWebKit/537.36(KHTML, like Gecko) Chrome/70.0.3538.102 Safari/537.36";
            Cef.Initialize(settings, true, false);
            Cef.EnableHighDPISupport();

            string shop_url = "https://sellertw.shopeesz.com/";
            webBrowser1 = new CefSharp.WinForms.ChromiumWebBrowser(shop_url);

            BrowserSettings browserSettings = new BrowserSettings
            {
                FileAccessFromFileUrls = CefState.Enabled,
                UniversalAccessFromFileUrls = CefState.Enabled,
                WebSecurity = CefState.Enabled
            };
            // The settings apply when the underlying browser is made, once the control is on the
            // panel, so they are set before it is added.
            webBrowser1.BrowserSettings = browserSettings;
            panel1.Controls.Add(webBrowser1);

            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.AddressChanged += WebBrowser1_AddressChanged;
            webBrowser1.FrameLoadEnd += WebBrowser1_FrameLoadEnd;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            // Starts hidden and minimized; timer1 shows the form after 2 seconds, and timer3
            // polls for the sign-in page.
            this.Hide();
            timer1.Start();
            timer3.Start();
        }

        private void WebBrowser1_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            
        }

        private void WebBrowser1_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            url = e.Browser.MainFrame.Url;
            // IndexOf(...) == 0 is a prefix test. The sign-in check must come first, because a
            // sign-in address also starts with the site root and would otherwise fall into the '1'
            // branch. For example, .../account/signin?x=1 sets code '0', while .../portal sets
            // '1'; addresses off the site change neither.
            if (e.Browser.MainFrame.Url.IndexOf("https://sellertw.shopeesz.com/account/signin") == 0)
            {
                try
                {
                    // The update runs only if dp.sqlite already exists, so navigation never
                    // creates the file. Any database error is swallowed so that browsing
                    // continues.
                    string db_name = Directory.GetCurrentDirectory() + "\\dp.sqlite";
                    if (File.Exists(db_name))
                    {
                        string sql = "update Dp_Info set code='0' where Dp_no=@Dp_no ";
                        SQLiteHelper.ExecuteSql(sql, new List<SQLiteParameter> { new SQLiteParameter("@Dp_no", GlobalParams.DpName) }, db_name);
                    }
                }
                catch (Exception ex)
                {

                }
            }
            else if (e.Browser.MainFrame.Url.IndexOf("https://sellertw.shopeesz.com") == 0)
            {
                try
                {
                    string db_name = Directory.GetCurrentDirectory() + "\\dp.sqlite";
                    if (File.Exists(db_name))
                    {
                        string sql = "update Dp_Info set code='1' where Dp_no=@Dp_no ";
                        SQLiteHelper.ExecuteSql(sql, new List<SQLiteParameter> { new SQLiteParameter("@Dp_no", GlobalParams.DpName) }, db_name);
                    }
                }
                catch (Exception ex)
                {

                }
            }

        }


        /// <summary>
        /// Fires once: 2000 ms after Form1_Load starts it, the handler disables and disposes the
        /// timer, so the hidden form is shown exactly once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            timer1.Dispose();
            this.Show();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Helper.KillProcess("Child_page");
        }
        /// <summary>
        /// The designer enables this timer from construction with an interval of 1800000 ms, so the
        /// portal home is reloaded every 30 minutes; load errors are ignored.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                webBrowser1.Load("https://sellertw.shopeesz.com/");
            }
            catch (Exception ex)
            {
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            webBrowser1.Forward();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            webBrowser1.Back();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            webBrowser1.Load(url);
            
        }

        private void button4_Click(object sender, EventArgs e)
        {
            string source = webBrowser1.GetMainFrame().GetSourceAsync().Result;
        }

        /// <summary>
        /// Started by Form1_Load with a 1000 ms interval, it reads the page source each tick until
        /// the text 'password' appears anywhere in it. It then stops and disposes itself so the
        /// rest runs only once.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            string source = webBrowser1.GetMainFrame().GetSourceAsync().Result;
            if(source!="")
            {
                if(source.Contains("password"))
                {
                    timer3.Enabled = false;
                    timer3.Dispose();
                    string username = "";
                    string password = "";
                    string db_name = Directory.GetCurrentDirectory() + "\\dp.sqlite";
                    string sql = "select * from Dp_Info where Dp_no=@Dp_no ";
                    // A missing dp.sqlite, Dp_Info table or column throws here; it is swallowed, as
                    // in the other handlers, so the fill below still runs.
                    try
                    {
                        DataTable dt = SQLiteHelper.QueryData(sql, new List<SQLiteParameter> { new SQLiteParameter("@Dp_no", GlobalParams.DpName) }, db_name);
                        // No matching shop row leaves both strings empty.
                        if (dt!=null&&dt.Rows.Count>0)
                        {
                            username = dt.Rows[0]["phone"].ToString();
                            password = dt.Rows[0]["password"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                    // The script walks every input element and clicks each one whose first
                    // attribute has the value 'text'.
                    webBrowser1.ExecuteScriptAsync("var input = document.getElementsByTagName(\"input\");for (var i = 0; i < input.length; i++){var str = input[i].attributes[0].value;if (str == \"text\"){ input[i].click()}}");
                }
            }

        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1146, 596);
            this.panel1.TabIndex = 0;
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1800000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(198, 0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(70, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "刷新";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(101, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "后退";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "前进";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(302, 0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(70, 23);
            this.button4.TabIndex = 4;
            this.button4.Text = "123";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // timer3
            // 
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1146, 596);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.Text = "chatOnline";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
