/*
 * Maps one release format: name and qty attributes plus a descriptions list of string elements; a
 * non-integer qty fails deserialization.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlRoot("format")]
    public class Format
    {
        [XmlArray("descriptions")]
        [XmlArrayItem("description", typeof(string))]
        public string[] Descriptions { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("qty")]
        public int Quantity { get; set; }

    }
}
