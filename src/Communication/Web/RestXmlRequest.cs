/*
 * Adds XML parsing on top of the cached raw response: GetXmlResponseContent loads RawResponse into
 * a new XmlDocument, so Execute must already have run, and malformed XML makes LoadXml throw.
 */
using System;
using System.Net;
using System.Xml;

namespace RALNERIX.Communication.Web
{
    public class RestXmlRequest : RestRequest
    {
        public RestXmlRequest(HttpRequestMethod requestMethod, Uri uri, string body, DecompressionMethods decompressionmethods, string[] headers)
            : base(requestMethod, uri, body, decompressionmethods, headers)
        { }

        public XmlDocument GetXmlResponseContent()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(this.RawResponse);

            return document;
        }

    }
}
