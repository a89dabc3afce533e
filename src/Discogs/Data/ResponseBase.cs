using System;
using System.Xml.Serialization;

namespace RALNERIX.Discogs.Data
{
    /// <summary>
    /// Abstract base class for responses.
    /// </summary>
    public abstract class ResponseBase
    {
        /// <summary>
        /// Gets or sets the requests.
        /// </summary>
        /// <value>The requests.</value>
        [XmlAttribute("requests")]
        public string Requests { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [XmlAttribute("stat")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [XmlAttribute("version")]
        public string Version { get; set; }
    }
}
