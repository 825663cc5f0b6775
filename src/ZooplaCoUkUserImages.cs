/*
 * Carries one user image record with a numeric id, an external id, a URL and a height.
 */
namespace Obsalin
{
    public class ZooplaCoUkUserImages
    {
        public string external_id { get; set; }
        public int height { get; set; }
        public long Id { get; set; }
        public string Url { get; set; }
    }
}
