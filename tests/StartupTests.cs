/*
 * Checks the window right after it opens: the page address is logged followed by Eladó lakások,
 * Start is shown and Continue is hidden.
 */
using Obsalin;
using Xunit;

public class StartupTests
{
    [Fact]
    public void OpensTheWindowOnTheGivenPage()
    {
        var session = Window.NewSession("startup");
        Window.Run(session, "results.html", async form =>
        {
            Assert.Contains(Window.Page("results.html") + " Eladó lakások", Window.Log(session));
            Assert.Equal("Start", Window.Get<Sunny.UI.UISymbolButton>(form, "BtnProses").Text);
            Assert.False(Window.Get<Sunny.UI.UISymbolButton>(form, "BtnContinue").Visible);
        });
    }
}
