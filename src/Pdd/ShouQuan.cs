using CefSharp;
using CefSharp.WinForms;
using Pdd.common;
using System;
using System.Web;
using System.Windows.Forms;

namespace Pdd
{
    /// <summary>
    /// The authorization window. It shows the platform's authorization page from the setting
    /// "GetCode_Url", takes the code from the address that page sends the browser back to,
    /// saves it as "code", puts the browser's cookies into authorize.cookie_str and runs
    /// authorize.shouquan for the platform in "pingtaishouquan". It closes on success and shows
    /// the failure in its title otherwise.
    /// </summary>
    public class ShouQuan : Form
    {
        private ChromiumWebBrowser webBrowser1;

        public ShouQuan()
        {
            this.Text = "授权";
            this.ClientSize = new System.Drawing.Size(900, 600);
            webBrowser1 = new ChromiumWebBrowser(Helper.GetValue("GetCode_Url"));
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.AddressChanged += WebBrowser1_AddressChanged;
            this.Controls.Add(webBrowser1);
        }

        private void WebBrowser1_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            string code = HttpUtility.ParseQueryString(new Uri(e.Browser.MainFrame.Url).Query)["code"];
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            // The browser reports from its own thread; the exchange runs on the window's.
            this.BeginInvoke((Action)(() =>
            {
                Helper.SaveValue("code", code);
                // The seller's sign-in cookies from the platform's pages go with the exchange.
                Pdd.authorize.authorize.cookie_str = "";
                page.Form2.CookieVisitor visitor = new page.Form2.CookieVisitor();
                visitor.SendCookie += cookie => Pdd.authorize.authorize.cookie_str += cookie.Name + "=" + cookie.Value + "; ";
                Cef.GetGlobalCookieManager().VisitAllCookies(visitor);
                string result = Pdd.authorize.authorize.shouquan("1");
                if (result == "success")
                {
                    this.Close();
                }
                else
                {
                    this.Text = "授权: " + result;
                }
            }));
        }
    }
}
