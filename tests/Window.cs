using System;
using System.Collections.Concurrent;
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

    // Mono's WinForms posts every await's continuation through one control made on the first UI
    // thread, so all windows of the tests open on this one thread.
    private static readonly BlockingCollection<Action> Windows = new BlockingCollection<Action>();

    static Window()
    {
        new Thread(() => { foreach (var open in Windows.GetConsumingEnumerable()) open(); }) { IsBackground = true }.Start();
    }

    /// <summary>Runs the script once the window has opened the page, then closes the window.</summary>
    public static void Run(AppSession session, string page, Func<FrmIngatlannetHu, Task> script)
    {
        Exception failure = null;
        var closed = new ManualResetEventSlim();
        Windows.Add(() =>
        {
            var form = new FrmIngatlannetHu(session, Page(page));
            var restored = session.Logs.Count;
            form.Shown += async (s, e) =>
            {
                try
                {
                    await Until(() => session.Logs.Skip(restored).Any(l => l.Message.StartsWith(Page(page))));
                    await script(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                form.Close();
            };
            Application.Run(form);
            closed.Set();
        });
        Assert.True(closed.Wait(TimeSpan.FromMinutes(5)), "the window did not close: " + failure);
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

    /// <summary>Confirms the dialog and goes on once its own message loop has ended.</summary>
    public static async Task Close(Form dialog)
    {
        dialog.DialogResult = DialogResult.OK;
        await Until(() => !Application.OpenForms.Cast<Form>().Contains(dialog));
        await Task.Delay(200);
    }

    public static async Task CloseDialog() => await Close(await Dialog());

    public static Task<Form> OpenSettings(FrmIngatlannetHu form)
    {
        form.BeginInvoke(new Action(() => Click(form, "BtnOtherOptions")));
        return Dialog();
    }

    public static T Get<T>(object form, string field) => (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    public static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

    public static string Log(AppSession session) => string.Join("\n", session.Logs.Select(l => l.Message));
}
