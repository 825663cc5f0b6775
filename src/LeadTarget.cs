namespace Obsalin
{
    /// <summary>A listing still to visit; it becomes a Lead when visited.</summary>
    public class LeadTarget
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string ExtId { get; set; }
    }
}
