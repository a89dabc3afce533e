/*
 * Exception type raised by the request layer for transport, parsing, empty-body and non-ok status
 * failures, wrapping the original error as the inner exception when there is one; it is
 * serializable.
 */
using System;
using System.Runtime.Serialization;

namespace RALNERIX.Discogs.Data
{
    [Serializable()]
    public class DiscogsException : Exception
    {
        #region Constructors

        public DiscogsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public DiscogsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public DiscogsException(string message)
            : base(message)
        { }

        public DiscogsException()
            : base()
        { }

        #endregion
    }
}
