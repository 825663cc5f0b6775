/*
 * Drives the scraping window through whole runs on local pages, then checks the log, leads,
 * targets and controls. Each test gets a fresh session and acts inside Window.Run, which starts
 * only once the window has logged its start page.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class RunTests
{
    [Fact]
    public void StartKeepsEachAdvertiserOnce()
    {
        var session = Window.NewSession("run");
        Window.Run(session, "results.html", async form =>
        {
            // The combo box text becomes each lead's Category, as the check on every lead
            // confirms.
            Window.Get<ComboBox>(form, "Category").Text = "Lakás";
            Window.Click(form, "BtnProses");
            await Window.Until(() => Window.Get<Label>(form, "Waiting").Visible);
            await Window.CloseDialog();
            var log = Window.Log(session);
            Assert.Contains("\"Ar\":\"45000000Ft\",\"Preview\":\"photos/100.jpg\"", log);
            Assert.Contains("\"Cim\":\"Budapest, Fő utca 1.\"", log);
            // The listing1 page is skipped as already downloaded and listing3 for lacking a
            // contact.
            Assert.Contains("Already downloaded (16) " + Window.Page("listing1.html"), log);
            Assert.Contains("No contact found (4) " + Window.Page("listing3.html"), log);
            Assert.Contains("run: every listing is downloaded.", log);
            // Leads keep the order they were found in, and Nagy Éva has no username, so the middle
            // field is empty.
            Assert.Equal(new[] { "Kovács Ingatlan|kovacs.iroda|Budapest, Kossuth tér 2.", "Nagy Éva||Debrecen, Piac utca 5." },
                session.Results.Select(l => $"{l.Name}|{l.Username}|{l.Address}"));
            Assert.All(session.Results, l => Assert.Equal("Magyarország Lakás", l.Country + " " + l.Category));
            // The progress bar ends on 2, the number of leads kept, and Targets is empty once
            // every listing is done.
            Assert.Equal(2, Window.Get<ProgressBar>(form, "Progres").Value);
            Assert.Empty(session.Targets);
            Assert.Equal("Start", Window.Get<Button>(form, "BtnProses").Text);
        });
    }

    [Fact]
    public void StopLeavesTheRestForContinue()
    {
        var session = Window.NewSession("stop");
        Window.Run(session, "results.html", async form =>
        {
            Window.Click(form, "BtnProses");
            await Window.Until(() => session.Results.Count == 1);
            // The same button stops the run: pressing it again after the first lead clears
            // IsProcessing and leaves the unvisited listings in Targets.
            Window.Click(form, "BtnProses");
            Assert.False(session.IsProcessing);
            Assert.Equal("Start", Window.Get<Button>(form, "BtnProses").Text);
            Assert.True(Window.Get<Button>(form, "BtnContinue").Visible);
            Assert.Equal(new[] { "listing2.html", "listing3.html" }, session.Targets.Select(t => Path.GetFileName(t.Url)));
            // Continue works through only the stored Targets, ending at two leads and hiding
            // itself again.
            Window.Click(form, "BtnContinue");
            await Window.CloseDialog();
            Assert.Equal(2, session.Results.Count);
            Assert.Empty(session.Targets);
            Assert.False(Window.Get<Button>(form, "BtnContinue").Visible);
        });
    }

    [Fact]
    public void APageWithoutItsDetailStillGivesItsCards()
    {
        var session = Window.NewSession("error");
        var errors = Path.Combine(FrmWithCallBack.DataFolder, "error.errors.log");
        // Deleting the error log first means its contents come from this run alone.
        File.Delete(errors);
        Window.Run(session, "error.html", async form =>
        {
            Window.Click(form, "BtnProses");
            await Window.CloseDialog();
            Assert.Contains("Error downloading detail " + Window.Page("error.html"), Window.Log(session));
            Assert.Contains(Window.Page("error.html"), File.ReadAllText(errors));
            // The failed detail page leaves the crawler's Nev null, yet both cards from the page
            // still become leads.
            Assert.Null(form.LoadedCrawlers.Single().Nev);
            Assert.Equal(2, session.Results.Count);
        });
    }
}
