using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using RALNERIX.Communication.Web;
using RALNERIX.Discogs.Data;
using RALNERIX.Discogs.Stubs;
using Xunit;

namespace RALNERIX.Discogs.Tests
{
    /// <summary>
    /// Starts the stand-in server and points the runtime's proxy at it. The tests of one class run
    /// one after another, as they must: the API key and the proxy are shared static state.
    /// </summary>
    public class StandIn : IDisposable
    {
        private readonly DiscogsServer server;

        public StandIn()
        {
            int port = FreePort();
            this.server = new DiscogsServer(port, "catalogue.xml");
            this.server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        /// <summary>
        /// Binding port 0 lets the system choose an unused port. The listener is stopped at once,
        /// so the number is free for the caller to bind, or, as in
        /// FailuresComeOutAsDiscogsException, to leave with nothing listening.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            this.server.Stop();
        }
    }

    public class ClientTests : IClassFixture<StandIn>
    {
        [Fact]
        public void GetArtistGivesTheArtist()
        {
            Assert.Equal("The Quiet Engines", new Client("key").GetArtist(1).Name);
        }

        [Fact]
        public void GetLabelGivesTheLabel()
        {
            Assert.Equal("Salt & Pepper Records", new Client("key").GetLabel(1).Name);
        }

        [Fact]
        public void GetReleaseGivesTheRelease()
        {
            Release release = new Client("key").GetRelease(1);

            Assert.Equal("Lanterns Over Water", release.Title);
            Assert.Equal("The Quiet Engines", release.Artists.Single().Name);
            Assert.Equal("Producer", release.ExtraArtists.Single().Role);
            Assert.Equal("SPR 001", release.Labels.Single().CatalogNumber);
            Assert.Equal(2, release.Formats.Single().Quantity);
            Assert.Equal(new[] { "LP", "Album" }, release.Formats.Single().Descriptions);
            Assert.Equal(new[] { "A1", "B1" }, release.Tracks.Select(t => t.Position));
            Assert.Equal(1998, release.ReleaseYear);
        }

        [Fact]
        public void SearchFindsByTermOrGivesNull()
        {
            Client client = new Client("key");

            // The server matches the term anywhere in a name or title, ignoring case, so "&
            // pepper" finds only the label named "Salt & Pepper Records".
            Result result = client.Search("& pepper").Single();
            Assert.Equal("label", result.Type);
            Assert.Equal("Salt & Pepper Records", result.Title);
            Assert.Equal("http://www.discogs.com/label/1", result.Uri);
            // The server answers with an empty searchresults element here; the test fixes that the
            // client turns this into null rather than an empty array.
            Assert.Null(client.Search("no such thing"));
        }

        [Fact]
        public void FailuresComeOutAsDiscogsException()
        {
            Assert.Throws<DiscogsException>(() => new Client("key").GetArtist(99));
            Assert.Throws<DiscogsException>(() => new Client("key").GetRelease(2));
            // An empty key makes the server reply with stat="fail" and no item.
            Assert.Throws<DiscogsException>(() => new Client("").GetLabel(1));

            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Nothing listens on a freshly freed port, so the connection fails. The finally block
            // restores the fixture's proxy because the setting is process-wide and later tests
            // need it.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", StandIn.FreePort());
            try
            {
                Assert.Throws<DiscogsException>(() => new Client("key").GetArtist(1));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void RestXmlRequestGivesTheReplyDocument()
        {
            RestXmlRequest request = new RestXmlRequest(HttpRequestMethod.GET, new Uri("http://www.discogs.com/artist/1?f=xml&api_key=key"), String.Empty, DecompressionMethods.None, new string[] { });

            // RawResponse throws until Execute has run.
            Assert.Throws<InvalidOperationException>(() => request.RawResponse);
            request.Execute();
            XmlDocument document = request.GetXmlResponseContent();
            Assert.Equal("ok", document.DocumentElement.GetAttribute("stat"));
            Assert.Equal("The Quiet Engines", document.SelectSingleNode("/resp/artist/name").InnerText);
        }
    }
}
