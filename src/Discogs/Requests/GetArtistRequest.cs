/*
 * A GET request whose URL targets the artist with the given ID.
 */
using RALNERIX.Discogs.Helpers;

namespace RALNERIX.Discogs.Requests
{
    internal class GetArtistRequest : RequestBase
    {
        internal GetArtistRequest(int id)
            : base(DiscogsUri.GetArtist(id))
        { }
    }
}
