/*
 * A GET request whose URL targets the label with the given ID.
 */
using RALNERIX.Discogs.Helpers;

namespace RALNERIX.Discogs.Requests
{
    internal class GetLabelRequest : RequestBase
    {
        internal GetLabelRequest(int id)
            : base(DiscogsUri.GetLabel(id))
        { }
    }
}
