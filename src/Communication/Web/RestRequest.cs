/*
 * Wraps one HTTP exchange: the constructor builds the request, Execute sends it and stores the
 * response, and RawResponse reads the body once and caches it. Execute must run before
 * RawResponse, which otherwise reports an error through RaiseException. Subclasses can override
 * RaiseException to change the exception type thrown on these paths.
 */
using System;
using System.Net;
using System.IO;

namespace RALNERIX.Communication.Web
{
    public enum HttpRequestMethod
    {
        CONNECT, DELETE, GET, HEAD, OPTIONS, POST, PUT, TRACE
    }

    public abstract class RestRequest
    {
        private HttpWebRequest httpWebRequest;
        private HttpWebResponse httpWebResponse;
        /// <summary>
        /// Cached body text; the response stream can be read only once, so later reads return this
        /// copy.
        /// </summary>
        private string rawResponse;

        protected HttpWebRequest HttpWebRequest
        {
            get { return this.httpWebRequest; }
        }

        protected HttpWebResponse HttpWebResponse
        {
            get { return this.httpWebResponse; }
        }

        public string RawResponse
        {
            get
            {
                if (this.HttpWebResponse != null)
                {
                    if (this.rawResponse == null)
                    {
                        using (var sr = new StreamReader(this.HttpWebResponse.GetResponseStream()))
                        {
                            this.rawResponse = sr.ReadToEnd();
                        }
                    }
                }
                else
                {
                    // Goes through the virtual RaiseException, so an override decides the
                    // exception type; the return below is not reached when it throws.
                    RaiseException("Please execute the request first");
                }

                return this.rawResponse;
            }

        }

        public RestRequest(HttpRequestMethod requestMethod, Uri uri, string body, DecompressionMethods decompressionmethods, string[] headers)
        {
            // Create webrequest
            this.httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            this.httpWebRequest.AutomaticDecompression = decompressionmethods;
            // The enum member name, for example GET, becomes the HTTP verb string.
            this.httpWebRequest.Method = requestMethod.ToString();
        }

        public virtual void Execute()
        {
            this.httpWebResponse = (HttpWebResponse)this.httpWebRequest.GetResponse();
        }

        protected virtual void RaiseException(string message)
        {
            RaiseException(message, null);
        }

        protected virtual void RaiseException(string message, Exception innerException)
        {
            throw new InvalidOperationException(message, innerException);
        }
    }
}
