// Stand-in for Microsoft.Web.WebView2 (Core and WinForms), whose runtime is Windows-only.
// The page lives in Debian's headless chromium, driven through PuppeteerSharp; the control on
// screen is a plain label that shows the current address.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using PuppeteerSharp;
using WebView2.DevTools.Dom;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>
    /// Only All exists here, while the real enum has a value for each resource kind, such as
    /// Document and Image.
    /// </summary>
    public enum CoreWebView2WebResourceContext { All }

    /// <summary>
    /// Only IsSuccess is carried; the real event args also give WebErrorStatus and NavigationId.
    /// </summary>
    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2
    {
        private readonly IPage page;
        private readonly ConcurrentDictionary<string, Regex> filters = new ConcurrentDictionary<string, Regex>();

        internal CoreWebView2(IPage page)
        {
            this.page = page;
            Document = new HtmlDocument(page);
            page.Request += OnRequest;
        }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public HtmlDocument Document { get; }

        public string Source => page.Url;

        public string DocumentTitle => page.GetTitleAsync().GetAwaiter().GetResult();

        public async void Navigate(string uri)
        {
            var args = new CoreWebView2NavigationCompletedEventArgs { IsSuccess = true };
            try
            {
                await page.GoToAsync(uri);
            }
            catch (PuppeteerException)
            {
                args.IsSuccess = false;
            }
            NavigationCompleted?.Invoke(this, args);
        }

        public async Task<string> ExecuteScriptAsync(string javaScript)
        {
            var result = await page.EvaluateExpressionAsync<System.Text.Json.JsonElement?>(javaScript);
            return result?.GetRawText() ?? "null";
        }

        /// <summary>In this stand-in a filter refuses every request whose address it matches ('*' matches any text).</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            filters[uri] = new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
        }

        public void RemoveWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            filters.TryRemove(uri, out _);
        }

        private async void OnRequest(object sender, RequestEventArgs e)
        {
            try
            {
                if (filters.Values.Any(f => f.IsMatch(e.Request.Url)))
                    await e.Request.AbortAsync();
                else
                    await e.Request.ContinueAsync();
            }
            catch (PuppeteerException)
            {
                // The page closed before the request was answered.
            }
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : System.Windows.Forms.Label
    {
        private IBrowser browser;
        private string userDataDir;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public async Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 != null)
                return;
            userDataDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            browser = await Puppeteer.LaunchAsync(new LaunchOptions
            {
                Headless = true,
                ExecutablePath = "/usr/bin/chromium",
                UserDataDir = userDataDir,
                Args = new[] { "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run" }
            });
            var page = (await browser.PagesAsync()).FirstOrDefault() ?? await browser.NewPageAsync();
            await page.SetRequestInterceptionAsync(true);
            CoreWebView2 = new CoreWebView2(page);
            CoreWebView2.NavigationCompleted += (s, e) => Text = CoreWebView2.Source;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && browser != null)
            {
                Task.Run(() => browser.CloseAsync()).Wait();
                browser = null;
                Directory.Delete(userDataDir, true);
            }
            base.Dispose(disposing);
        }
    }
}
