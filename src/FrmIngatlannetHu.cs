/*
 * Crawls listing pages in the embedded WebView2 browser and fills CrawlerItem records from them.
 * ScrollAndNextPage scrolls a results page until its height stops growing, then clicks the first
 * "button.card" to load more. GetList gathers the "a.card__link" anchors of the current page.
 * GetDetail reads one listing from its ld+json script, heading and gallery style. Each method that
 * ends a page's work sets Success before calling Finished.
 */
using AngleSharp.Dom;
using Newtonsoft.Json;
using Obsalin.WebTools;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    /// <summary>  
    /// FrmIngatlannetHu.cs
    ///  
    /// Winforms .NET for Ingatlan.net.hu
    /// </summary>
    public partial class FrmIngatlannetHu : FrmWithCallBack
    {
        /// <summary>
        /// Declared async void, so callers cannot await it and exceptions do not reach them; the
        /// catch block ends the crawl instead.
        /// </summary>
        public async void ScrollAndNextPage()
        {
            try
            {
                var dom = this.webView2Wrapper.CoreWebView2.Document;
                await dom.WaitForSelector(".card.clearfix.card__hover");

                // Page height is the only progress signal: unchanged height after a scroll means
                // nothing new was loaded.
                int lastHeight = await GetScrollHeight();

                while (true)
                {
                    // Scroll down to bottom
                    await Eval("window.scrollTo(0, document.body.scrollHeight);");
                    await Task.Delay(3000); // wait for content to load

                    int newHeight = await GetScrollHeight();

                    // A flat height first triggers a click on the first card button, and only a
                    // second flat reading after that click ends the loop.
                    if (newHeight == lastHeight)
                    {
                        // no new content loaded, try clicking Next Page
                        var buttons = await dom.QuerySelectorAll("button.card");

                        // If no "button.card" exists, indexing the empty result throws and control
                        // passes to the catch block.
                        var nextButton = buttons[0];
                        await nextButton.Click();

                        await Task.Delay(5000); // wait for next page to load
                        newHeight = await GetScrollHeight();

                        // Ending a crawl this way also records Success as false, the same as the
                        // error path.
                        if (newHeight == lastHeight)
                        {
                            LoadedUrls.Append(this.webView2Wrapper.CoreWebView2.Source, false);
                            Success = false;
                            Finished();
                            break; // no more pages
                        }
                    }

                    lastHeight = newHeight;
                }
            }
            catch
            {
                LoadedUrls.Append(this.webView2Wrapper.CoreWebView2.Source, false);
                Success = false;
                Finished();
            }
        }

        /// <summary>
        /// Returns whatever was gathered; a timeout or query failure yields an empty list rather
        /// than an exception.
        /// </summary>
        public async Task<List<HtmlElement>> GetList()
        {
            var list = new List<HtmlElement>();
            try
            {
                var dom = this.webView2Wrapper.CoreWebView2.Document;

                await dom.WaitForSelector(".card__link");
                var items = await dom.QuerySelectorAll("a.card__link");
                foreach (var li in items)
                {
                    list.Add(li);
                }
            }
            catch
            {
                return list;
            }

            return list;
        }

        public async void GetDetail()
        {
            // The URL is recorded and Success set to true before parsing, so a failed parse only
            // clears Success.
            LoadedUrls.Append(this.webView2Wrapper.CoreWebView2.Source, false);
            Success = true;
            var item = new CrawlerItem();

            try
            {
                var modelName = PlatformModel.Ingatlannethu;
                var dom = this.webView2Wrapper.CoreWebView2.Document;
                UpdateProgress($"Downloading detail {this.webView2Wrapper.CoreWebView2.Source}");

                var scheme = await dom.WaitForSelector("script[type='application/ld+json']");
                var json = JsonProvider.Parse(scheme.InnerHTML);
                var cur = JsonProvider.GetCurrentData(json);
                var preview = await dom.QuerySelector(".gallery-img");
                var pstyle = preview.GetAttribute("style");

                var title = await dom.WaitForSelector("h1.listing-detail__heading");
                // Tabs and newlines are flattened so the heading fits on one line.
                var ttitle = title.TextContent.Trim().Replace("\t", "").NewlineToBlank();

                // Example: style "background-image: url('a.jpg')" splits on "url('" to give
                // "a.jpg')", then on "')" to give "a.jpg". A style without "url('" makes image[1]
                // throw.
                var image = pstyle.Split(new string[] { "url('" }, StringSplitOptions.None);
                var jimage = image[1].Split(new string[] { "')" }, StringSplitOptions.None);
                string strImage = jimage[0];

                item.Nev = cur.billableProductName;
                item.Title = ttitle;
                // Example: priceAmount 45000000 becomes "45000000Ft".
                item.Ar = cur.priceAmount + "Ft";
                item.Preview = strImage;
                item.Url = cur.url;
                item.Teljes = ttitle;
                item.Cim = cur.contactAddress;
                item.Lk = cur.url;
                item.Typ = modelName;
            }
            catch (Exception ex)
            {
                SaveErrorLog(this.webView2Wrapper.CoreWebView2.Source, ex.Message);
                UpdateProgress($"Error downloading detail {this.webView2Wrapper.CoreWebView2.Source}: {ex.Message}");

                Success = false;
            }

            // The item is appended even after an error, possibly with only some fields set.
            LoadedCrawlers.Append(item);
            Finished();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
