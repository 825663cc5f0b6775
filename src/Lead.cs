namespace Obsalin
{
    /// <summary>An advertiser's contact kept from one listing; Progres 2 means it is saved.</summary>
    public class Lead
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string ExtId { get; set; }
        public string Photo { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Address { get; set; }
        public string Username { get; set; }
        public string Country { get; set; }
        public string Search { get; set; }
        public string Category { get; set; }
        public int Progres { get; set; }
    }
}
