using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    /// <summary>
    /// One artist; as an extra artist of a release it also carries the role it is credited with.
    /// </summary>
    [XmlRoot("artist")]
    public class Artist
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("role")]
        public string Role { get; set; }
    }
}
