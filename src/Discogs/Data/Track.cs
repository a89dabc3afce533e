/*
 * Maps one track element with duration, position and title kept as raw, unparsed strings.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlRoot("track")]
    public class Track
    {
        [XmlElement("duration")]
        public string Duration { get; set; }

        [XmlElement("position")]
        public string Position { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }
    }
}
