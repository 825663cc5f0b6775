/*
 * Checks the settings dialog: edits reach session.Cfg on close, Reset brings back the defaults,
 * and FilterUrls patterns keep matching addresses from loading.
 */
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void EditsAreKeptAndResetGivesTheDefaults()
    {
        var session = Window.NewSession("settings");
        Window.Run(session, "filter.html", async form =>
        {
            var dialog = await Window.OpenSettings(form);
            Window.Get<TextBox>(dialog, "Username").Text = "agent";
            Window.Get<TextBox>(dialog, "Password").Text = "secret";
            Window.Get<TextBox>(dialog, "IntervalDetailMin").Text = "7";
            // A non-numeric maximum is ignored, so IntervalDetailMax keeps the 1 from NewSession
            // rather than its default of 5.
            Window.Get<TextBox>(dialog, "IntervalDetailMax").Text = "x";
            Window.Get<TextBox>(dialog, "FilterUrls").Text = "*?first";
            await Window.Close(dialog);
            Assert.Equal("agent 7 1 *?first", $"{session.Cfg.Username} {session.Cfg.IntervalDetailMin} {session.Cfg.IntervalDetailMax} {session.Cfg.FilterUrls}");
            // The stored password differs from the typed text, yet reopening the dialog shows it
            // back as typed.
            Assert.NotEqual("secret", session.Cfg.Password);
            Assert.Equal(new AppSettings().PhoneFormat, session.Cfg.PhoneFormat);
            // Reloading the page makes the new *?first filter apply, which is logged as first
            // blocked.
            await form.Browser.NavigateAndWaitAsync(Window.Page("filter.html"), 30000);
            Assert.Contains("first blocked", Window.Log(session));

            dialog = await Window.OpenSettings(form);
            Assert.Equal("secret", Window.Get<TextBox>(dialog, "Password").Text);
            Window.Click(dialog, "BtnReset");
            await Window.Close(dialog);
            // After Reset the username, password and filter are empty and the intervals are 1 and
            // 5.
            Assert.Equal(" 1 5 ", $"{session.Cfg.Username}{session.Cfg.Password} {session.Cfg.IntervalDetailMin} {session.Cfg.IntervalDetailMax} {session.Cfg.FilterUrls}");
        });
    }

    [Fact]
    public void BlockedAddressesAreNotLoaded()
    {
        var session = Window.NewSession("filter");
        session.Cfg.FilterUrls = "*/nothing/*苂*?second";
        Window.Run(session, "filter.html", async form =>
        {
            Assert.Contains("first loaded", Window.Log(session));
            Assert.Contains("second blocked", Window.Log(session));
        });
    }
}
