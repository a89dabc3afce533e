/*
 * Builds request URLs for artist, label, release and search lookups, each requesting XML output
 * and appending the process-wide APIKey set by Client. Only the search term needs encoding; IDs
 * are integers.
 */
using System;
using System.Web;

namespace RALNERIX.Discogs.Helpers
{
    internal static class DiscogsUri
    {
        internal static string APIKey { get; set; }

        internal static Uri GetArtist(int id)
        {
            string uri = String.Format("http://www.discogs.com/artist/{0}?f=xml&api_key={1}", id, APIKey);
            return new Uri(uri);
        }

        internal static Uri GetLabel(int id)
        {
            string uri = String.Format("http://www.discogs.com/label/{0}?f=xml&api_key={1}", id, APIKey);
            return new Uri(uri);
        }

        internal static Uri GetRelease(int id)
        {
            string uri = String.Format("http://www.discogs.com/release/{0}?f=xml&api_key={1}", id, APIKey);
            return new Uri(uri);
        }
        
        internal static Uri Search(string searchTerm)
        {
            // Encoding keeps spaces and symbols in the term, such as a & b, from breaking the
            // query string.
            string uri = String.Format("http://www.discogs.com/search?type=all&q={0}&f=xml&api_key={1}", HttpUtility.UrlEncode(searchTerm), APIKey);
            return new Uri(uri);
        }
    }
}
