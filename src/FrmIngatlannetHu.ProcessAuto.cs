/*
 * Visits each queued listing target in the embedded WebView2 browser, reads contact details from
 * the page's elements and builds a Lead from them. Every processed target is removed from
 * Session.Targets. A new, non-duplicate lead is added to Result and the session is saved at once,
 * so the saved queue holds only targets not yet handled. Session.IsProcessing is checked before
 * and after each page load and after each save, so a stop request ends the run between steps.
 * After the loop the scrape is stopped, the session is saved again, and the method waits up to ten
 * seconds for stored leads to reach Progres 2 before reporting completion.
 */
using Mapster;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmIngatlannetHu : FrmWithCallBack
    {
        /// <summary>
        /// An early return on IsProcessing skips the final save, the wait and the completion
        /// dialog, and leaves Session.LastProcess set.
        /// </summary>
        public async Task ProcessAuto()
        {
            // currentCounter is only a step marker that the catch block writes into the error log;
            // it never steers control flow.
            int currentCounter = 0;
            // LastProcess is cleared only after the loop finishes normally, so it stays set after
            // a stop or an exception.
            Session.LastProcess = SERT("Hirdetések letöltése");

            // Keeps the last visited listing URL so the browser can be sent back to it at the end;
            // it stays empty when there were no targets.
            string webUrl = "";

            try
            {
                currentCounter = 1;
                int progress = 0;
                int Total = Session.Targets.Count;
                // ShowInfoTip is run through Invoke so the tip is shown on the form's UI thread.
                Invoke(new Action(() => { this.ShowInfoTip(Total + " " + BaseConfig<CT>.Current.SessionImport); }));
                currentCounter = 2;

                // Looping over a ToList snapshot lets the body call RemoveAll on Session.Targets
                // without disturbing the enumeration.
                foreach (LeadTarget target in Session.Targets.ToList())
                {
                    if (!Session.IsProcessing)
                        return;
                    currentCounter = 3;
                    // Mapster builds a new Lead from the target's matching properties; all later
                    // fields are written to this copy, not to the target.
                    Lead currentLead = target.Adapt<Lead>();
                    // progress counts every visited target, including dropped and duplicate ones,
                    // so the third target logs as 3 of Total.
                    progress++;

                    webUrl = currentLead.Url;

                    AddLog(string.Format(Module1.SERT("╢┩╤┹┱╢┨╤┶╢┫╤┰┹┣┹╢┪╤", 21898521), BaseConfig<CT>.Current.GetDetail, progress, Total, currentLead.Name), Module1.SERT("쏧쏀쏈쏁", 566018990), true);
                    // The navigation is given a 30000 limit, and a half-second pause follows
                    // before any element is queried.
                    await Browser.NavigateAndWaitAsync(currentLead.Url, 30000);
                    await Task.Delay(500);
                    if (!Session.IsProcessing)
                        return;

                    currentCounter = 13;

                    // If this element is found, a script clears its disabled flag; the run goes on
                    // either way.
                    WebView2.DevTools.Dom.HtmlElement favorit = await Driver.FindElementSafe(Module1.SERT("๙๙ฒฟ\u0E00อึฟฒ๋๑ขคฃฅขณ๛ดนฎ๑ห๙๙ฟปฑอึฟฒ๋๑ขคฃฅขณ๛ฎ๑ห", 2023951990), true);
                    if (favorit != null)
                    {
                        await favorit.EvaluateFunctionAsync(SERT("(r) => {r.disabled = false;}"));
                    }

                    currentCounter = 4;

                    // Whether this element carrying data-phone-link-type exists decides if the
                    // page is usable; without it the target is logged, dropped from the queue, and
                    // no lead is stored.
                    WebView2.DevTools.Dom.HtmlElement ctrlPhone = await Driver.FindElementSafe(SERT("[data-phone-link-type]"), true);
                    if (ctrlPhone == null)
                    {
                        AddLog(string.Format(SERT("{2} ({0}) {1}"), currentCounter, currentLead.Url, BaseConfig<CT>.Current.DetailDataNotFound), Module1.SERT("\uE445\uE473\uE460\uE47C", 1711137810), true);
                        Session.Targets.RemoveAll(x => x.ExtId == currentLead.ExtId);
                    }
                    else
                    {
                        currentCounter = 7;
                        // ExtId is cut from the URL's last segment; it is the key for the
                        // duplicate check and for removing the target from the queue.
                        currentLead.ExtId = currentLead.Url.SplitLast(Module1.SERT("㱝", 2118466674), false).GetBefore(Module1.SERT("Ჰ", 2031230109));

                        currentCounter = 8;
                        WebView2.DevTools.Dom.HtmlElement elPhoto = await Driver.FindElementSafe(Module1.SERT("", 1146989710), true);
                        if (elPhoto != null)
                        {
                            currentLead.Photo = await elPhoto.EvaluateFunctionAsync<string>(Module1.SERT("¾ûæåû¾õ¨©¸", 314835163), elPhoto);
                        }

                        currentCounter = 9;
                        WebView2.DevTools.Dom.HtmlElement leadContactRealtor = await Driver.FindElementSafe(SERT("[data-qa=\"content-right\"]"), true);
                        if (leadContactRealtor != null)
                        {
                            // The contact block is scrolled to the centre before the phone element
                            // is looked up, and that lookup waits up to 30000 instead of checking
                            // once.
                            await leadContactRealtor.ScrollIntoViewIfNeededAsync();
                            await leadContactRealtor.EvaluateFunctionAsync(SERT("(r) => {r.scrollIntoView({ behavior: 'auto', block: 'center', inline: 'center' });}"));

                            WebView2.DevTools.Dom.HtmlElement elPhone = await Driver.WaitElementSafe(Module1.SERT("̨̥̺̗̯̠̭ͣͣ̌̿̿ͱ̸̸̸̸̢̢̢̯̣̭̯̠̫̭̗̯̣̭̥̤̩̪̩̠ͫͫ̑ͣͣ̿ͤ̌̾ͫ͡͠Ͷͫͥ̑", 1520304972), true, 30000);
                            if (elPhone != null)
                            {
                                currentLead.Phone = await elPhone.EvaluateFunctionAsync<string>(Module1.SERT("ꝺꜿꜢ꜡ꜿꝺꜱꝶꝱꝱꝺꝭꝋꝺꝧꝫ", 1204463391), elPhone);
                                // ExtractNumber reduces the text read from the element to its
                                // number part.
                                currentLead.Phone = currentLead.Phone.ExtractNumber();
                            }
                        }

                        currentCounter = 11;
                        WebView2.DevTools.Dom.HtmlElement elAddr = await Driver.FindElementSafe(SERT("[data-toggle=\"tooltip\"]:not(.i-info-tooltip)"), true);
                        if (elAddr != null)
                        {
                            currentLead.Address = await elAddr.EvaluateFunctionAsync<string>(SERT("d => d.getAttribute('title')"), elAddr);
                        }

                        currentCounter = 12;
                        WebView2.DevTools.Dom.HtmlElement elNam = await Driver.FindElementSafe(SERT("a[data-gtm-element-position=\"2\"]"), true);
                        if (elNam != null)
                        {
                            currentLead.Name = await elNam.EvaluateFunctionAsync<string>(SERT("d => d.innerText"), elNam);
                            // A name holding the listing-date label is treated as no name;
                            // together with the next check, Name ends up empty whenever the
                            // element is missing, overriding any name mapped from the target.
                            if (currentLead.Name.Contains(SERT("Hirdetés felvéve:")))
                                currentLead.Name = "";
                        }
                        if (elNam == null)
                            currentLead.Name = "";

                        currentCounter = 14;
                        WebView2.DevTools.Dom.HtmlElement elUsr = await Driver.FindElementSafe(SERT("div[data-gtm-element-position=\"2\"] div:nth-child(1)"), true);
                        if (elUsr != null)
                        {
                            currentLead.Username = await elUsr.EvaluateFunctionAsync<string>(SERT("d => d.innerText"), elUsr);
                        }
                        currentCounter = 15;
                        currentLead.Country = SERT("Magyarország");
                        currentLead.Search = Session.SearchKeyword;
                        currentLead.Category = Session.Category;

                        // Lower-cased copies are taken before the swap below; if Name is the
                        // generic label "Hirdető", Username becomes the name and is cleared, so
                        // the next check is skipped.
                        string analyseUser = "";
                        string analyseName = "";
                        if (currentLead.Username != null)
                        {
                            analyseUser = currentLead.Username.ToLower();
                            analyseName = currentLead.Name.ToLower();
                            if (currentLead.Name == SERT("Hirdető"))
                            {
                                currentLead.Name = currentLead.Username;
                                currentLead.Username = null;
                            }
                        }

                        // A username equal to the name ignoring case is dropped: Name "ABC" and
                        // Username "abc" leave Username null.
                        if (currentLead.Username != null)
                        {
                            if (analyseName == analyseUser)
                                currentLead.Username = null;
                        }

                        if (!string.IsNullOrEmpty(currentLead.Phone))
                        {
                            // After the listed characters are stripped, the text between two
                            // markers in Session.Cfg.PhoneFormat forms a prefix that Regex.Replace
                            // removes, so that prefix is read as a regex pattern.
                            currentLead.Phone = currentLead.Phone.ReplaceByEmpty(Module1.SERT("呹", 413291604), Module1.SERT("\uFB11", 325909306), Module1.SERT("깗", 1784524407), Module1.SERT("ԋ", 1218118947), Module1.SERT("\uDACA", 1980095203), Module1.SERT("괹", 207924503));
                            string placeHolder = Session.Cfg.PhoneFormat.GetBetween(Module1.SERT("됏", 1634513956), Module1.SERT("đ", 1562902840));
                            string suffixBefore = Module1.SERT("ꭺ", 156478244) + placeHolder;
                            currentLead.Phone = Regex.Replace(currentLead.Phone, suffixBefore, Module1.SERT("筮", 559184734));
                        }

                        // Phone2 is not read from the page here, so it has a value only if the
                        // mapping from the target filled it; it gets the same cleanup as Phone.
                        if (!string.IsNullOrEmpty(currentLead.Phone2))
                        {
                            currentLead.Phone2 = currentLead.Phone2.ReplaceByEmpty(Module1.SERT("ᢏ", 1400051874), Module1.SERT("楂", 1331390825), Module1.SERT("鳡", 1656331457), Module1.SERT("υ", 1725039597), Module1.SERT("\u243E", 1581327383), Module1.SERT("꓃", 256419053));
                            string placeHolder = Session.Cfg.PhoneFormat.GetBetween(Module1.SERT("隃", 469997224), Module1.SERT("喒", 1336104379));
                            string suffixBefore = Module1.SERT("੬", 1300433458) + placeHolder;
                            currentLead.Phone2 = Regex.Replace(currentLead.Phone2, suffixBefore, Module1.SERT("쓛", 1933493483));
                        }
                        currentCounter = 16;

                        // After formatting, an equal second number is dropped and an empty Phone
                        // takes Phone2: Phone "" with Phone2 set moves that number into Phone and
                        // clears Phone2.
                        if (!string.IsNullOrEmpty(currentLead.Phone))
                            currentLead.Phone = currentLead.Phone.FormatPhone(Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (!string.IsNullOrEmpty(currentLead.Phone2))
                            currentLead.Phone2 = currentLead.Phone2.FormatPhone(Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (currentLead.Phone == currentLead.Phone2)
                            currentLead.Phone2 = null;
                        if (string.IsNullOrEmpty(currentLead.Phone))
                        {
                            currentLead.Phone = currentLead.Phone2;
                            currentLead.Phone2 = null;
                        }

                        // Duplicates are found by ExtId in the results already stored; a duplicate
                        // is logged and dequeued without being added.
                        Lead duplicateLead = Result.Datas.Where(r => r.ExtId == currentLead.ExtId).FirstOrDefault();
                        if (duplicateLead != null)
                        {
                            AddLog(string.Format(SERT("{2} ({0}) {1}"), currentCounter, currentLead.Url, BaseConfig<CT>.Current.DuplicateData), SERT("Info"), true);
                            Session.Targets.RemoveAll(x => x.ExtId == currentLead.ExtId);
                        }
                        else
                        {
                            currentCounter = 19;
                            // Removing the target before adding the lead and saving keeps the
                            // saved queue and results in step.
                            Session.Targets.RemoveAll(x => x.ExtId == currentLead.ExtId);
                            Result.AddData(currentLead);
                            Session.LastUpdate = DateTime.UtcNow;
                            SaveSession(false);

                            ((dynamic)FrmMenu).ReportProgress(Account, Result.Datas.Count.ToString());
                            currentCounter = 20;
                            // AdvanceProgress runs through Invoke on the form's UI thread.
                            Invoke(new Action(AdvanceProgress));

                            currentCounter = 21;
                            if (Session.IsDebug)
                                AddLog(JsonConvert.SerializeObject(currentLead), Module1.SERT("恙恾恶恿", 1470586896), true);
                            if (!Session.IsProcessing)
                                return;
                        }
                    }

                    currentCounter = 22;
                    // Every target waits a random number of seconds drawn from the configured
                    // interval, including targets that were dropped or found to be duplicates; the
                    // value is multiplied by 1000 for Task.Delay.
                    int currentDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(currentDelay);
                    await Task.Delay(currentDelay * 1000);
                }

                currentCounter = 23;
                // The scrape is stopped and the save timer switched off before the final save, and
                // LastProcess is cleared to mark the run as finished.
                StopScrape();
                timerSaveSetting.Enabled = false;

                Session.LastProcess = "";
                Session.LastUpdate = DateTime.UtcNow;
                SaveSession(false);

                currentCounter = 24;
                int maxWaitMs = 10000;
                int waitSteps = 0;

                // The loop polls at most 100 times at 100 ms, about ten seconds, and ends early
                // once no lead has Progres below 2; on timeout the run still finishes.
                while (waitSteps < maxWaitMs / 100)
                {
                    if (Result.Datas.Count(x => x.Progres < 2) == 0)
                    {
                        break;
                    }

                    await Task.Delay(100);
                    waitSteps++;
                }
                currentCounter = 25;

                // Sends the browser back to the last listing; this Navigate call is not awaited.
                if (webUrl != "")
                    Browser.WebView.CoreWebView2.Navigate(webUrl);

                // The {ToolName} placeholder in the completion text is filled before it is logged
                // and shown.
                string finished = BaseConfig<CT>.Current.Completed.Replace(SERT("{ToolName}"), ToolName);
                AddLog(finished, SERT(""), true);
                this.ShowSuccessDialog(finished, true);
            }
            catch (Exception ex)
            {
                // The exception is logged with the last step number and not rethrown, so the
                // awaiting caller carries on normally and no completion dialog appears.
                AddLog(string.Format(BaseConfig<CT>.Current.ImportException, currentCounter, ex.Message), Module1.SERT("ᘷᘀᘀᘝᘀ", 909055602), true);
            }
        }
    }
}
