/*
 * Holds a showroom address as plain settable strings, with no validation or parsing of any value.
 */
namespace Obsalin
{
    public class ZooplaCoUkShowroomAddress
    {
        public string Pincode { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string locality { get; set; }
        public string City { get; set; }
        public string state { get; set; }
        /// <summary>
        /// Coordinates are stored as text, not numbers; nothing here checks their format.
        /// </summary>
        public string latitude { get; set; }
        public string longitude { get; set; }
    }
}
