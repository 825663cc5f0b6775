using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.WebTools;
using Sunny.UI;
using HtmlDocument = WebView2.DevTools.Dom.HtmlDocument;

namespace Obsalin
{
    /// <summary>
    /// Base of the tool windows: the session, the browser, the log, the results and the session
    /// file. A page step ends by calling Finished(), which lets the run waiting on NextStep() go on.
    /// </summary>
    public class FrmWithCallBack : Form
    {
        public static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obsalin");
        private TaskCompletionSource<bool> step;
        protected WebView2Wrapper webView2Wrapper;
        protected ListBox LogList;
        protected LeadResult Result;

        public AppSession Session { get; protected set; }
        public WebView2Wrapper Browser => webView2Wrapper;
        public HtmlDocument Driver => Browser.CoreWebView2.Document;
        public bool Success { get; set; }
        public LoadedUrlList LoadedUrls { get; } = new LoadedUrlList();
        public AppendList<CrawlerItem> LoadedCrawlers { get; } = new AppendList<CrawlerItem>();
        /// <summary>The window progress is reported to; this program has no separate menu, so it is this one.</summary>
        protected object FrmMenu => this;
        public string Account => Session.Cfg.Username;
        public string ToolName => Session.Name;

        public static string SessionFile(string code) => Path.Combine(DataFolder, code + ".json");

        /// <summary>The session saved under the code (settings, targets, results, logs, LastProcess), or a new one.</summary>
        public static AppSession LoadSession(string code, string name)
        {
            var session = new AppSession(code, name, new AppSettings());
            if (File.Exists(SessionFile(code)))
            {
                var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile(code)));
                session.Cfg = saved.Cfg;
                session.Targets = saved.Targets;
                session.LastProcess = saved.LastProcess;
                session.SetData(saved.Results, saved.Logs);
            }
            return session;
        }

        public void SaveSession(bool notify)
        {
            foreach (var lead in Session.Results)
                lead.Progres = 2;
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(SessionFile(Session.Code), JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (notify)
                UpdateProgress(BaseConfig<CT>.Current.SessionSaved);
        }

        public void SaveErrorLog(string url, string message)
        {
            Directory.CreateDirectory(DataFolder);
            File.AppendAllText(Path.Combine(DataFolder, Session.Code + ".errors.log"), $"{DateTime.Now:s}\t{url}\t{message}{Environment.NewLine}");
        }

        /// <summary>Keeps the message in the session's log and, when show is set, in the window's.</summary>
        public void AddLog(string message, string type, bool show)
        {
            var log = new Log { Date = DateTime.Now, Type = type, Message = message };
            Session.Logs.Add(log);
            if (show)
                LogList.TopIndex = LogList.Items.Add(log);
        }

        public void UpdateProgress(string text)
        {
            AddLog(text, "Progress", true);
        }

        public void ReportProgress(string account, string count)
        {
            Text = $"{ToolName} - {account}: {count}";
        }

        protected Task<bool> NextStep()
        {
            step = new TaskCompletionSource<bool>();
            return step.Task;
        }

        public void Finished()
        {
            step?.TrySetResult(Success);
        }

        public Task<string> Eval(string js)
        {
            return Browser.CoreWebView2.ExecuteScriptAsync(js);
        }

        public async Task<int> GetScrollHeight()
        {
            return int.Parse(await Eval("document.body.scrollHeight"));
        }

        /// <summary>Plain text, returned as it is.</summary>
        protected string SERT(string text)
        {
            return text;
        }
    }

    public class LeadResult
    {
        public LeadResult(List<Lead> leads)
        {
            Datas = new BindingList<Lead>(leads);
        }

        public BindingList<Lead> Datas { get; }

        public void AddData(Lead lead)
        {
            Datas.Add(lead);
        }
    }

    /// <summary>A list whose Append keeps the item (LINQ's Append makes a new sequence instead).</summary>
    public class AppendList<T> : List<T>
    {
        public void Append(T item)
        {
            Add(item);
        }
    }

    /// <summary>The addresses visited, each with whether it loaded.</summary>
    public class LoadedUrlList : Dictionary<string, bool>
    {
        public void Append(string url, bool loaded)
        {
            this[url] = loaded;
        }
    }
}
