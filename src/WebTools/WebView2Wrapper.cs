using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Obsalin.WebTools
{
    /// <summary>The tool window's browser: the WebView2 control, with waiting navigation and blocked addresses.</summary>
    public class WebView2Wrapper : Panel
    {
        private string[] filterUrls = new string[0];
        private CoreWebView2WebResourceContext filterContext;

        public WebView2Wrapper()
        {
            WebView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            Controls.Add(WebView);
        }

        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; }

        public CoreWebView2 CoreWebView2 => WebView.CoreWebView2;

        /// <summary>Opens the address and waits until it has loaded or the time is up; true when it loaded.</summary>
        public async Task<bool> NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var loaded = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = (s, e) => loaded.TrySetResult(e.IsSuccess);
            CoreWebView2.NavigationCompleted += completed;
            CoreWebView2.Navigate(url);
            await Task.WhenAny(loaded.Task, Task.Delay(timeoutMs));
            CoreWebView2.NavigationCompleted -= completed;
            return loaded.Task.IsCompleted && loaded.Task.Result;
        }

        /// <summary>Replaces the blocked addresses: requests matching any of them are refused.</summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in filterUrls)
                CoreWebView2.RemoveWebResourceRequestedFilter(url, filterContext);
            filterUrls = urls;
            filterContext = context;
            foreach (var url in urls)
                CoreWebView2.AddWebResourceRequestedFilter(url, context);
        }
    }
}
