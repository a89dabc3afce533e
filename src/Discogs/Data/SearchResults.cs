/*
 * Maps the searchresults element: the start, end and numResults paging attributes plus result
 * elements repeated directly inside it, with no wrapper element.
 */
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    [XmlType("searchresults")]
    public class SearchResults
    {
        [XmlAttribute("start")]
        public int FirstIndex { get; set; }

        [XmlAttribute("end")]
        public int LastIndex { get; set; }

        [XmlAttribute("numResults")]
        public int NumberOfResults { get; set; }

        [XmlElement("result")]
        public Result[] Results { get; set; }
    }
}
