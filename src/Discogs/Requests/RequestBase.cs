/*
 * Common request behaviour for the API: every request is a GZip-accepting GET, Execute sends it,
 * and GetResponse<T> deserializes the cached body into a response class and checks its status.
 * Both RaiseException overrides throw DiscogsException, so errors from the base RawResponse check,
 * parsing, status checks and the caught transport exceptions all reach callers as that one type.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Xml.Serialization;
using RALNERIX.Communication.Web;
using RALNERIX.Discogs.Data;

namespace RALNERIX.Discogs.Requests
{
    internal abstract class RequestBase : RestXmlRequest
    {
        internal RequestBase(Uri uri)
            : base(HttpRequestMethod.GET, uri, String.Empty, DecompressionMethods.GZip, new string[] { })
        { }

        public virtual T GetResponse<T>() where T : ResponseBase, new()
        {
            T response = default(T);
            // Reading RawResponse throws DiscogsException here if Execute has not run, through the
            // overridden RaiseException.
            if (!String.IsNullOrEmpty(RawResponse))
            {
                using (StringReader reader = new StringReader(RawResponse))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));

                    try
                    {
                        response = serializer.Deserialize(reader) as T;
                    }
                    catch (InvalidOperationException ex)
                    {
                        // RaiseException always throws here, so response is never used unset after
                        // a parse failure.
                        RaiseException(ex.Message, ex);
                    }
                }
            }
            else
            {
                throw new DiscogsException("The response is empty");
            }

            // Status must equal ok exactly, case-sensitive; any other value, or a missing stat
            // attribute, raises DiscogsException.
            if (response.Status != "ok")
            {
                this.RaiseException("Response is not OK");
            }

            return response;
        }

        public override void Execute()
        {
            try
            {
                // Only the three types below are wrapped; others, such as a WebException from
                // GetResponse on an error status, propagate unchanged.
                base.Execute();
            }
            catch (HttpException ex)
            {
                RaiseException(ex.Message, ex);
            }
            catch (InvalidOperationException ex)
            {
                RaiseException(ex.Message, ex);
            }
            catch (NotSupportedException ex)
            {
                this.RaiseException(ex.Message, ex);
            }

        }

        protected override void RaiseException(string message)
        {
            throw new DiscogsException(message);
        }

        protected override void RaiseException(string message, Exception innerException)
        {
            throw new DiscogsException(message, innerException);
        }
    }
}
