using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    /// <summary>
    /// One image of a release, by its address, type and size in pixels.
    /// </summary>
    [XmlRoot("image")]
    public class Image
    {
        [XmlAttribute("height")]
        public int Height { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("uri")]
        public string Uri { get; set; }

        [XmlAttribute("width")]
        public int Width { get; set; }
    }
}
