using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    /// <summary>
    /// One search hit: the kind of item, its title and its address.
    /// </summary>
    [XmlRoot("result")]
    public class Result
    {
        [XmlElement("title")]
        public string Title { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("uri")]
        public string Uri { get; set; }
    }
}
