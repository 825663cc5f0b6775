using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>Element look-ups on the open page that give null instead of failing.</summary>
    public static class DriverExtensions
    {
        /// <summary>The first element matching the selector, or null; with ignoreErrors a refused selector gives null too.</summary>
        public static async Task<HtmlElement> FindElementSafe(this HtmlDocument driver, string selector, bool ignoreErrors)
        {
            try
            {
                return await driver.QuerySelector(selector);
            }
            catch (Exception) when (ignoreErrors)
            {
                return null;
            }
        }

        /// <summary>Waits up to timeoutMs for the selector; with ignoreErrors a timeout or refused selector gives null.</summary>
        public static async Task<HtmlElement> WaitElementSafe(this HtmlDocument driver, string selector, bool ignoreErrors, int timeoutMs)
        {
            try
            {
                return await driver.WaitForSelector(selector, timeoutMs);
            }
            catch (Exception) when (ignoreErrors)
            {
                return null;
            }
        }
    }
}
