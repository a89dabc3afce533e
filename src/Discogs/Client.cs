/*
 * Turns an ID or search term into a typed result: each method builds a request, executes it,
 * deserializes the XML into the matching response class and returns its payload. Failures surface
 * as DiscogsException from the request layer.
 */
using System.Xml.Serialization;
using RALNERIX.Discogs.Data;
using RALNERIX.Discogs.Helpers;
using RALNERIX.Discogs.Requests;

namespace RALNERIX.Discogs
{
    public class Client
    {
        public Client(string apiKey)
        {
            // The key is stored in a static property, so every request in the process uses the key
            // of the most recently constructed Client.
            DiscogsUri.APIKey = apiKey;
        }

        public Artist GetArtist(int id)
        {
            GetArtistRequest req = new GetArtistRequest(id);
            req.Execute();

            GetArtistResponse response = req.GetResponse<GetArtistResponse>();

            return response.Artist;
        }

        public Label GetLabel(int id)
        {
            GetLabelRequest req = new GetLabelRequest(id);
            req.Execute();

            GetLabelResponse response = req.GetResponse<GetLabelResponse>();

            return response.Label;
        }

        public Release GetRelease(int id)
        {
            GetReleaseRequest req = new GetReleaseRequest(id);
            req.Execute();

            GetReleaseResponse response = req.GetResponse<GetReleaseResponse>();

            return response.Release;
        }

        public Result[] Search(string searchTerm)
        {
            SearchRequest req = new SearchRequest(searchTerm);
            req.Execute();

            SearchResults results = req.GetResponse<SearchResponse>().Results;

            return results == null ? null : results.Results;
        }
    }
}
