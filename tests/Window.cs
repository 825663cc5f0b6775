using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the tool window as Program does, on its own UI thread, and acts on it as a user would.</summary>
static class Window
{
    public static AppSession NewSession(string code)
    {
        File.Delete(FrmWithCallBack.SessionFile(code));
        return new AppSession(code, code, new AppSettings { IntervalDetailMin = 1, IntervalDetailMax = 1 });
    }

    public static string Page(string name) => new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages", name)).AbsoluteUri;

    /// <summary>Runs the script once the window has opened the page, then closes the window.</summary>
    public static void Run(AppSession session, string page, Func<FrmIngatlannetHu, Task> script)
    {
        Exception failure = null;
        var thread = new Thread(() =>
        {
            var form = new FrmIngatlannetHu(session, Page(page));
            form.Shown += async (s, e) =>
            {
                try
                {
                    await Until(() => session.Logs.Any(l => l.Message.StartsWith(Page(page))));
                    await script(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                form.Close();
            };
            Application.Run(form);
        });
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromMinutes(5)), "the window did not close");
        if (failure != null)
            ExceptionDispatchInfo.Capture(failure).Throw();
    }

    public static async Task Until(Func<bool> condition, int seconds = 90)
    {
        for (var waited = 0; !condition(); waited += 100)
        {
            if (waited > seconds * 1000)
                throw new TimeoutException();
            await Task.Delay(100);
        }
    }

    /// <summary>Waits for a modal dialog over the window, as a user sees it appear.</summary>
    public static async Task<Form> Dialog()
    {
        Form dialog = null;
        await Until(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal)) != null);
        return dialog;
    }

    public static T Get<T>(object form, string field) => (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    public static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

    public static string Log(AppSession session) => string.Join("\n", session.Logs.Select(l => l.Message));
}
