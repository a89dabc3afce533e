/*
 * A GET request whose URL targets the release with the given ID.
 */
using RALNERIX.Discogs.Helpers;

namespace RALNERIX.Discogs.Requests
{
    internal class GetReleaseRequest : RequestBase
    {
        internal GetReleaseRequest(int id)
            : base(DiscogsUri.GetRelease(id))
        { }
    }
}
