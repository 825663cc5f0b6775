/*
 * Drives a browser scrape for one session. On Start it reads the open page's detail, scrolls the
 * results, turns up to TargetLimit result links into Session.Targets, and visits them through
 * ProcessTargets. Stop sends the controls back to idle and keeps the targets not yet visited, so
 * Continue can pick up the same list. Session holds the state that the buttons and timers share:
 * IsProcessing, LastProcess, Targets, Category and TargetLimit. The `running` field makes each new
 * Start or Continue wait until a stopped run has ended. While a run is active, two timers save the
 * session, one calling SaveSession(false) and the other SaveSession(true).
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace Obsalin
{
    public partial class FrmIngatlannetHu : FrmWithCallBack
    {
        /// <summary>
        /// Hides Continue in every case, but switches to the running state and calls GetDetail only
        /// when LastProcess is empty; BtnProses_Click clears it just before calling this, so Start
        /// always gets here.
        /// </summary>
        private void UpdateControlStates()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == "")
            {
                ShowRunningState();
                GetDetail();
            }
        }

        private void ShowRunningState()
        {
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;

            Session.IsProcessing = true;
            Session.IsStopScroll = true;
            // The same button now reads Stop; BtnProses_Click checks IsProcessing to tell a Stop
            // press from a Start press.
            BtnProses.Text = UIBaseConfig.Current.Stop;
            BtnProses.Enabled = true;

            // Autosave runs only during a run, and ResetUiForIdle turns both timers off again.
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
        }

        private void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void ResetUiForIdle()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = UIBaseConfig.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export shows only when there is at least one lead; with zero leads it stays hidden.
            BtnExportToExcel.Visible = Result.Datas.Count >= 1;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // The time is stamped before the save so that the saved session carries it.
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }

        private void AdvanceProgress()
        {
            // ProcessTargets resets Value to 0 and sets Maximum to the target count, so Value
            // counts against the target list.
            Progres.Value = Progres.Value + 1;
        }
        private void ApplyFilterUrls()
        {
            // A null or empty filter string leaves the browser's filters as they are.
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // All filter URLs are kept in one string joined by a separator character;
                // StringSplitOptions.None keeps empty pieces.
                Browser.InitFilterUrl(Session.Cfg.FilterUrls.Split("苂", StringSplitOptions.None), CoreWebView2WebResourceContext.All);
            }
        }

        private readonly string startAddress;
        private int waitingSeconds;
        /// <summary>
        /// Starts as a completed task, so the first `await running` returns at once.
        /// </summary>
        private Task running = Task.CompletedTask;

        /// <summary>The tool window on the session; the browser opens startAddress first.</summary>
        public FrmIngatlannetHu(AppSession session, string startAddress)
        {
            Session = session;
            Result = new LeadResult(session.Results);
            this.startAddress = startAddress;
            InitializeComponent();
            Grid.DataSource = Result.Datas;
            LogList.Items.AddRange(session.Logs.ToArray());
            Category.Text = session.Category;
            LimitResults.Value = session.TargetLimit;
            // Continue is offered only for a session that stopped partway, with a non-empty
            // LastProcess, and that still has targets.
            BtnContinue.Visible = session.LastProcess != "" && session.Targets.Count > 0;
            BtnExportToExcel.Visible = Result.Datas.Count >= 1;
        }

        private async void FrmIngatlannetHu_Load(object sender, EventArgs e)
        {
            // CoreWebView2 is null until this initialisation ends, so the event hookup and the
            // navigation must come after it.
            await Browser.WebView.EnsureCoreWebView2Async();
            Browser.CoreWebView2.NavigationCompleted += (s, args) => AddLog($"{Browser.CoreWebView2.Source} {Browser.CoreWebView2.DocumentTitle}", "Info", true);
            ApplyFilterUrls();
            Browser.CoreWebView2.Navigate(startAddress);
        }

        private void FrmIngatlannetHu_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSession(false);
        }

        /// <summary>
        /// Start: the open page's detail, then every result card loaded, then each card's listing
        /// visited. While a run goes on, Stop.
        /// </summary>
        private async void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                StopScrape();
                return;
            }
            // Waits for a stopped ProcessAuto to reach its check and end before the session state
            // is reset under it.
            await running;
            Session.LastProcess = "";
            Session.Category = Category.Text;
            Session.TargetLimit = (int)LimitResults.Value;
            Session.Targets = new List<LeadTarget>();
            // The step task is requested before GetDetail starts and awaited afterwards; the same
            // pattern wraps ScrollAndNextPage.
            var step = NextStep();
            UpdateControlStates();
            await step;
            AddLog(JsonConvert.SerializeObject(LoadedCrawlers.Last()), "Info", true);
            step = NextStep();
            ScrollAndNextPage();
            await step;
            // If Stop was pressed while scrolling, the run ends here with no targets built.
            if (!Session.IsProcessing)
                return;
            // Take caps the list, e.g. a limit of 20 with 35 links gives 20 targets.
            foreach (var link in (await GetList()).Take(Session.TargetLimit))
            {
                var url = await link.EvaluateFunctionAsync<string>("a => a.href");
                // ExtId is the last part of the URL after one marker, cut before a second marker.
                var extId = url.SplitLast(Module1.SERT("㱝", 2118466674), false).GetBefore(Module1.SERT("Ჰ", 2031230109));
                Session.Targets.Add(new LeadTarget { Url = url, Name = link.TextContent.Trim().NewlineToBlank(), ExtId = extId });
            }
            await ProcessTargets();
        }

        private async void BtnContinue_Click(object sender, EventArgs e)
        {
            // Resumes with the Targets already stored; unlike Start, it does not clear LastProcess
            // or rebuild the list.
            BtnContinue.Visible = false;
            await running;
            ShowRunningState();
            await ProcessTargets();
        }

        /// <summary>Runs ProcessAuto over the targets; a later Start or Continue first lets a stopped run reach its check and end.</summary>
        private async Task ProcessTargets()
        {
            Progres.Value = 0;
            Progres.Maximum = Session.Targets.Count;
            // Kept in the field so that a later Start or Continue can await it.
            running = ProcessAuto();
            await running;
            // When the run ends without Stop being pressed, the UI is still reset through the same
            // path.
            if (Session.IsProcessing)
                StopScrape();
        }

        /// <summary>Ends the run at ProcessAuto's next check; the targets not visited stay for Continue.</summary>
        public void StopScrape()
        {
            Session.IsProcessing = false;
            HideWaitingIndicator();
            ResetUiForIdle();
            BtnContinue.Visible = Session.Targets.Count > 0;
        }

        public void ShowWaiting(int seconds)
        {
            waitingSeconds = seconds;
            Waiting.Text = string.Format(BaseConfig<CT>.Current.Waiting, waitingSeconds);
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // One tick per second of the countdown, e.g. ShowWaiting(3) shows 3, then 2, then 1,
            // and hides at 0.
            waitingSeconds--;
            Waiting.Text = string.Format(BaseConfig<CT>.Current.Waiting, waitingSeconds);
            if (waitingSeconds <= 0)
                HideWaitingIndicator();
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        private void timerSaveToDb_Tick(object sender, EventArgs e)
        {
            SaveSession(true);
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var setting = new FrmIngatlannetHuSetting(Session))
            {
                // Settings are applied only on OK, and the dialog is disposed before the filters
                // are applied again.
                if (setting.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            ApplyFilterUrls();
            SaveSession(false);
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            // The suggested file name is the session code plus .csv.
            using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = Session.Code + ".csv" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ExportToCsv(dialog.FileName);
            }
        }

        /// <summary>Writes one row per lead under a header row of the lead's fields, as CSV that Excel opens.</summary>
        public void ExportToCsv(string path)
        {
            // The columns follow the public properties of Lead, in the order reflection returns
            // them.
            var fields = typeof(Lead).GetProperties();
            // Every value is quoted, with inner quotes doubled and null written as empty, e.g. He
            // said "hi" becomes "He said ""hi""".
            var rows = Result.Datas.Select(lead => string.Join(",", fields.Select(f => "\"" + (f.GetValue(lead)?.ToString() ?? "").Replace("\"", "\"\"") + "\"")));
            // The header row comes first; Encoding.UTF8 writes a byte-order mark that lets Excel
            // read non-ASCII text correctly.
            File.WriteAllLines(path, new[] { string.Join(",", fields.Select(f => f.Name)) }.Concat(rows), Encoding.UTF8);
            UpdateProgress(path);
        }
    }
}
