/*
 * Checks that a session outlives its window, being stored by one window run and brought back by
 * FrmWithCallBack.LoadSession, and that its leads export to CSV.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class SessionTests
{
    [Fact]
    public void ASavedSessionComesBackWithContinue()
    {
        var session = Window.NewSession("restore");
        session.Cfg.Username = "agent";
        session.LastProcess = "Hirdetések letöltése";
        session.Targets.Add(new LeadTarget { Url = Window.Page("listing2.html"), ExtId = "2" });
        session.Results.Add(new Lead { Name = "Kovács Ingatlan", ExtId = "1" });
        // An empty script only opens and closes the window, which is enough for the session to be
        // stored for LoadSession below.
        Window.Run(session, "results.html", async form => { });

        var restored = FrmWithCallBack.LoadSession("restore", "restore");
        Window.Run(restored, "results.html", async form =>
        {
            Assert.Equal("agent", restored.Cfg.Username);
            Assert.Equal("Kovács Ingatlan", Window.Get<DataGridView>(form, "Grid").Rows[0].Cells["Name"].Value);
            // The restored log comes first, so its opening entry is the page logged by the earlier
            // run.
            Assert.Contains(Window.Page("results.html"), Window.Get<ListBox>(form, "LogList").Items[0].ToString());
            // Continue shows because the restored session still holds a target.
            Assert.True(Window.Get<Button>(form, "BtnContinue").Visible);
            Window.Click(form, "BtnContinue");
            await Window.CloseDialog();
            Assert.Equal(new[] { "Kovács Ingatlan", "Nagy Éva" }, restored.Results.Select(l => l.Name));
        });
    }

    [Fact]
    public void ExportWritesEveryLead()
    {
        var session = Window.NewSession("export");
        // The embedded quotes and the comma test the CSV escaping: every field is quoted, quotes
        // are doubled and empty fields are written as "".
        session.Results.Add(new Lead { Name = "Kovács \"K\" Ingatlan", Address = "Budapest, Fő utca 1." });
        session.Results.Add(new Lead { Name = "Nagy Éva" });
        var file = Path.GetTempFileName();
        Window.Run(session, "results.html", async form =>
        {
            Assert.True(Window.Get<Button>(form, "BtnExportToExcel").Visible);
            form.ExportToCsv(file);
        });
        // The file is read only after Run returns, when the window has closed.
        Assert.Equal(new[]
        {
            "Url,Name,ExtId,Photo,Phone,Phone2,Address,Username,Country,Search,Category,Progres",
            "\"\",\"Kovács \"\"K\"\" Ingatlan\",\"\",\"\",\"\",\"\",\"Budapest, Fő utca 1.\",\"\",\"\",\"\",\"\",\"0\"",
            "\"\",\"Nagy Éva\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"0\""
        }, File.ReadAllLines(file));
    }
}
