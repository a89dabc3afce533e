/*
 * A GET request whose URL carries the encoded search term.
 */
using RALNERIX.Discogs.Helpers;

namespace RALNERIX.Discogs.Requests
{
    internal class SearchRequest : RequestBase
    {
        internal SearchRequest(string searchTerm)
            : base(DiscogsUri.Search(searchTerm))
        { }
    }
}
