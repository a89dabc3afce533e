/*
 * Envelope mapping the resp element and its single label child.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlType("resp")]
    public class GetLabelResponse : ResponseBase
    {
        [XmlElement("label")]
        public Label Label { get; set; }
    }
}
