// Stand-in for WebView2.DevTools.Dom, which the package registry does not serve: the page's
// document and elements, reached through PuppeteerSharp's handles in headless chromium.
using System.Linq;
using System.Threading.Tasks;
using PuppeteerSharp;

namespace WebView2.DevTools.Dom
{
    public class HtmlDocument
    {
        private readonly IPage page;

        internal HtmlDocument(IPage page)
        {
            this.page = page;
        }

        public async Task<HtmlElement> WaitForSelector(string selector, int timeoutMs = 30000)
        {
            return HtmlElement.From(await page.WaitForSelectorAsync(selector, new WaitForSelectorOptions { Timeout = timeoutMs }));
        }

        public async Task<HtmlElement> QuerySelector(string selector)
        {
            return HtmlElement.From(await page.QuerySelectorAsync(selector));
        }

        public async Task<HtmlElement[]> QuerySelectorAll(string selector)
        {
            return (await page.QuerySelectorAllAsync(selector)).Select(HtmlElement.From).ToArray();
        }
    }

    public class HtmlElement
    {
        private readonly IElementHandle handle;

        private HtmlElement(IElementHandle handle)
        {
            this.handle = handle;
        }

        internal static HtmlElement From(IElementHandle handle) => handle == null ? null : new HtmlElement(handle);

        public string InnerHTML => Get("e => e.innerHTML");

        public string TextContent => Get("e => e.textContent");

        public string GetAttribute(string name) => Get("(e, name) => e.getAttribute(name)", name);

        public Task Click() => handle.ClickAsync();

        public Task ScrollIntoViewIfNeededAsync() => handle.ScrollIntoViewAsync();

        /// <summary>Calls the function with this element first, then the arguments; an HtmlElement argument arrives as that element.</summary>
        public Task EvaluateFunctionAsync(string script, params object[] args) => handle.EvaluateFunctionAsync(script, Unwrap(args));

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args) => handle.EvaluateFunctionAsync<T>(script, Unwrap(args));

        private string Get(string script, params object[] args) => EvaluateFunctionAsync<string>(script, args).GetAwaiter().GetResult();

        private static object[] Unwrap(object[] args) => args.Select(a => a is HtmlElement e ? e.handle : a).ToArray();
    }
}
