/*
 * Envelope mapping the resp element and its single artist child.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlType("resp")]
    public class GetArtistResponse : ResponseBase
    {
        [XmlElement("artist")]
        public Artist Artist { get; set; }
    }
}
