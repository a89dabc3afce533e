/*
 * Envelope mapping the resp element and its single release child.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlType("resp")]
    public class GetReleaseResponse : ResponseBase
    {
        [XmlElement("release")]
        public Release Release { get; set; }
    }
}
