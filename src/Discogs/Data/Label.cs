using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    /// <summary>
    /// One label; as a label of a release it also carries the catalogue number.
    /// </summary>
    [XmlRoot("label")]
    public class Label
    {
        [XmlAttribute("catno")]
        public string CatalogNumber { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }
}
