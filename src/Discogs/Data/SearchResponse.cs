/*
 * Envelope for search: the resp element with an optional searchresults child.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlType("resp")]
    public class SearchResponse : ResponseBase
    {
        [XmlElement("searchresults")]
        public SearchResults Results { get; set; }
    }
}
