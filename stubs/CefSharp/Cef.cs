// Stand-in for CefSharp, the Chromium browser engine, which no registry here serves. It is not a
// browser: it fetches pages over HTTP(S) with one shared cookie store, follows redirects, keeps a
// history, and reports addresses and loads as the engine's events do. It runs no scripts.
// Only the members that this program calls are here.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace CefSharp
{
    public enum CefState
    {
        Default,
        Enabled,
        Disabled
    }

    public class CefSettings
    {
        public bool PersistSessionCookies { get; set; }
        public string Locale { get; set; }
        public string CachePath { get; set; }
        public string AcceptLanguageList { get; set; }
        public string UserAgent { get; set; }
    }

    public class BrowserSettings
    {
        public CefState FileAccessFromFileUrls { get; set; }
        public CefState UniversalAccessFromFileUrls { get; set; }
        public CefState WebSecurity { get; set; }
    }

    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
    }

    public interface ICookieVisitor : IDisposable
    {
        bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
    }

    public interface ICookieManager
    {
        bool VisitAllCookies(ICookieVisitor visitor);
    }

    public interface IFrame
    {
        string Url { get; }
        Task<string> GetSourceAsync();
        void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine);
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
    }

    public class AddressChangedEventArgs : EventArgs
    {
        public AddressChangedEventArgs(IBrowser browser)
        {
            Browser = browser;
        }

        public IBrowser Browser { get; private set; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser)
        {
            Browser = browser;
        }

        public IBrowser Browser { get; private set; }
    }

    public static class Cef
    {
        private static CefSettings settings;
        private static readonly CookieManager cookieManager = new CookieManager();

        /// <summary>
        /// Keeps the settings of the first call; the engine starts once a process, so a later
        /// call changes nothing and answers false.
        /// </summary>
        public static bool Initialize(CefSettings cefSettings, bool performDependencyCheck, bool browserProcessHandler)
        {
            // performDependencyCheck and browserProcessHandler are ignored here, and no engine
            // starts. In CefSharp, the dependency check verifies that the engine's files are
            // present.
            if (settings != null)
            {
                return false;
            }
            settings = cefSettings;
            return true;
        }

        /// <summary>
        /// This empty body does nothing here. In CefSharp it makes the process DPI-aware.
        /// </summary>
        public static void EnableHighDPISupport()
        {
        }

        public static ICookieManager GetGlobalCookieManager()
        {
            return cookieManager;
        }

        internal static string UserAgent
        {
            get { return settings == null ? null : settings.UserAgent; }
        }

        internal static string AcceptLanguage
        {
            get { return settings == null ? null : settings.AcceptLanguageList; }
        }

        internal static CookieManager Cookies
        {
            get { return cookieManager; }
        }
    }

    /// <summary>
    /// The one cookie store of every browser in the process.
    /// </summary>
    internal class CookieManager : ICookieManager
    {
        internal readonly CookieContainer Container = new CookieContainer();
        private readonly HashSet<Uri> visited = new HashSet<Uri>();

        internal void Visited(Uri address)
        {
            lock (visited)
            {
                visited.Add(new Uri(address.GetLeftPart(UriPartial.Path)));
            }
        }

        /// <summary>
        /// This visits only the cookies that match addresses already loaded, and it calls the
        /// visitor synchronously on the caller's thread. CefSharp visits every stored cookie, on
        /// its own thread.
        /// </summary>
        public bool VisitAllCookies(ICookieVisitor visitor)
        {
            List<System.Net.Cookie> all = new List<System.Net.Cookie>();
            HashSet<string> seen = new HashSet<string>();
            lock (visited)
            {
                foreach (Uri address in visited)
                {
                    foreach (System.Net.Cookie cookie in Container.GetCookies(address))
                    {
                        if (seen.Add(cookie.Domain + "|" + cookie.Path + "|" + cookie.Name))
                        {
                            all.Add(cookie);
                        }
                    }
                }
            }
            for (int i = 0; i < all.Count; i++)
            {
                bool delete = false;
                bool goOn = visitor.Visit(new Cookie { Name = all[i].Name, Value = all[i].Value, Domain = all[i].Domain }, i, all.Count, ref delete);
                if (delete)
                {
                    all[i].Expired = true;
                }
                if (!goOn)
                {
                    break;
                }
            }
            visitor.Dispose();
            return true;
        }
    }
}
