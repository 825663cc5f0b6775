namespace Obsalin
{
    /// <summary>The open listing page's detail: name, title, price, preview image, address and link.</summary>
    public class CrawlerItem
    {
        public string Nev { get; set; }
        public string Title { get; set; }
        public string Ar { get; set; }
        public string Preview { get; set; }
        public string Url { get; set; }
        public string Teljes { get; set; }
        public string Cim { get; set; }
        public string Lk { get; set; }
        public PlatformModel Typ { get; set; }
    }

    public enum PlatformModel
    {
        Ingatlannethu
    }
}
