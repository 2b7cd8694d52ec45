// Stand-in for CefSharp.WinForms.ChromiumWebBrowser (see Cef.cs): a control that shows the text
// of the page it holds. Load fetches the page on a worker thread, then raises AddressChanged and
// FrameLoadEnd there with the final address, as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IBrowser, IFrame
    {
        private readonly string startAddress;
        private readonly TextBox view = new TextBox();
        private readonly List<string> history = new List<string>();
        private readonly object navigation = new object();
        private int current = -1;
        private bool started;
        private string address = "";
        private string source = "";

        public ChromiumWebBrowser(string address)
        {
            startAddress = address;
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Both;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        public event EventHandler<AddressChangedEventArgs> AddressChanged;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        private BrowserSettings browserSettings;

        /// <summary>
        /// The engine applies them when it makes the browser, with the control's handle, and
        /// refuses them after that.
        /// </summary>
        public BrowserSettings BrowserSettings
        {
            get { return browserSettings; }
            set
            {
                if (IsHandleCreated)
                {
                    throw new InvalidOperationException("The browser has already been created: BrowserSettings must be set before.");
                }
                browserSettings = value;
            }
        }

        public IFrame MainFrame
        {
            get { return this; }
        }

        public string Url
        {
            get { return address; }
        }

        /// <summary>
        /// The first page loads once the control exists and the code that made it has run.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!started)
            {
                started = true;
                // Loaded from the window's message loop once the code that made the control has
                // run (a message to this handle could be lost, as the handle may be made anew).
                System.Windows.Forms.Timer first = new System.Windows.Forms.Timer { Interval = 1 };
                first.Tick += (sender, args) =>
                {
                    first.Dispose();
                    Navigate(startAddress, true);
                };
                first.Start();
            }
        }

        public void Load(string url)
        {
            started = true;
            Navigate(url, true);
        }

        public void Back()
        {
            Go(-1);
        }

        public void Forward()
        {
            Go(1);
        }

        public IFrame GetMainFrame()
        {
            return this;
        }

        public Task<string> GetSourceAsync()
        {
            return Task.FromResult(source);
        }

        /// <summary>
        /// Scripts are not run.
        /// </summary>
        public void ExecuteScriptAsync(string script)
        {
        }

        public void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine)
        {
        }

        private void Go(int step)
        {
            string target = null;
            lock (history)
            {
                if (current + step >= 0 && current + step < history.Count)
                {
                    current += step;
                    target = history[current];
                }
            }
            if (target != null)
            {
                Navigate(target, false);
            }
        }

        private void Navigate(string url, bool record)
        {
            new Thread(() =>
            {
                lock (navigation)
                {
                    string body;
                    string final = Fetch(url, out body);
                    address = final;
                    source = body;
                    if (record)
                    {
                        lock (history)
                        {
                            history.RemoveRange(current + 1, history.Count - current - 1);
                            history.Add(final);
                            current = history.Count - 1;
                        }
                    }
                    if (IsHandleCreated)
                    {
                        BeginInvoke((Action)(() => view.Text = body));
                    }
                    AddressChanged?.Invoke(this, new AddressChangedEventArgs(this));
                    FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(this));
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// GETs the page with the shared cookies, keeping each Set-Cookie and following
        /// redirects; answers the final address. A page that cannot be had loads as its error.
        /// </summary>
        private static string Fetch(string url, out string body)
        {
            string current = url;
            try
            {
                for (int hop = 0; hop < 10; hop++)
                {
                    Uri uri = new Uri(current);
                    Cef.Cookies.Visited(uri);
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                    request.AllowAutoRedirect = false;
                    request.CookieContainer = Cef.Cookies.Container;
                    request.UserAgent = Cef.UserAgent;
                    if (!string.IsNullOrEmpty(Cef.AcceptLanguage))
                    {
                        request.Headers[HttpRequestHeader.AcceptLanguage] = Cef.AcceptLanguage;
                    }
                    HttpWebResponse response;
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException ex) when (ex.Response != null)
                    {
                        response = (HttpWebResponse)ex.Response;
                    }
                    using (response)
                    {
                        int status = (int)response.StatusCode;
                        string location = response.Headers[HttpResponseHeader.Location];
                        if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                        {
                            current = new Uri(uri, location).ToString();
                            continue;
                        }
                        string type = response.ContentType ?? "";
                        int charset = type.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                        Encoding encoding = charset < 0 ? Encoding.UTF8 : Encoding.GetEncoding(type.Substring(charset + 8).Trim('"', ' '));
                        using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                        {
                            body = reader.ReadToEnd();
                        }
                        return current;
                    }
                }
                body = "too many redirects";
            }
            catch (Exception ex)
            {
                body = ex.Message;
            }
            return current;
        }
    }
}
