// Stand-in for the Discogs XML API server, which cannot be reached from here. It serves the made-up
// catalogue of catalogue.xml on a loopback port and is reached as an HTTP proxy: requests keep their
// http://www.discogs.com/... addresses and the runtime's proxy setting sends them here.
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace RALNERIX.Discogs.Stubs
{
    /// <summary>
    /// Answers /artist/{id}, /label/{id}, /release/{id} and /search?q=TERM from the catalogue, one
    /// connection at a time. A TcpListener is used since Mono's HttpListener only takes requests
    /// for other hosts, as a proxy gets them, when it listens on every address.
    /// </summary>
    public class DiscogsServer
    {
        private readonly TcpListener listener;
        private readonly XmlDocument catalogue = new XmlDocument();
        private int requests;

        public DiscogsServer(int port, string cataloguePath)
        {
            this.catalogue.Load(cataloguePath);
            this.listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>
        /// Usage: DiscogsServer PORT
        /// </summary>
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            new DiscogsServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml")).Start();
            Console.WriteLine("Serving the catalogue as a proxy on 127.0.0.1:{0}", port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = this.listener.AcceptTcpClient())
                    {
                        this.Answer(client.GetStream());
                    }
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
        }

        private void Answer(NetworkStream stream)
        {
            // A proxy's request line holds the whole address: "GET http://www.discogs.com/... HTTP/1.1".
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            Uri uri = new Uri(reader.ReadLine().Split(' ')[1]);
            bool gzip = false;
            for (string header = reader.ReadLine(); !String.IsNullOrEmpty(header); header = reader.ReadLine())
            {
                gzip |= header.StartsWith("Accept-Encoding:", StringComparison.OrdinalIgnoreCase) && header.Contains("gzip");
            }

            XmlDocument reply = this.Reply(uri);
            byte[] body = reply == null ? new byte[0] : Encoding.UTF8.GetBytes(reply.OuterXml);
            if (gzip)
            {
                MemoryStream compressed = new MemoryStream();
                using (GZipStream zip = new GZipStream(compressed, CompressionMode.Compress))
                {
                    zip.Write(body, 0, body.Length);
                }
                body = compressed.ToArray();
            }

            string head = String.Format("HTTP/1.1 {0}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {1}\r\n{2}Connection: close\r\n\r\n",
                reply == null ? "404 Not Found" : "200 OK", body.Length, gzip ? "Content-Encoding: gzip\r\n" : "");
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// Null when the address names no item of the catalogue.
        /// </summary>
        private XmlDocument Reply(Uri uri)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(uri.Query);
            XmlDocument reply = new XmlDocument();
            XmlElement resp = reply.CreateElement("resp");
            resp.SetAttribute("stat", "ok");
            resp.SetAttribute("version", "1.0");
            resp.SetAttribute("requests", Interlocked.Increment(ref this.requests).ToString());
            reply.AppendChild(resp);

            if (String.IsNullOrEmpty(query["api_key"]))
            {
                resp.SetAttribute("stat", "fail");
                return reply;
            }

            if (uri.AbsolutePath == "/search")
            {
                resp.AppendChild(this.Search(reply, query["q"]));
                return reply;
            }

            string[] path = uri.AbsolutePath.Split('/');
            foreach (XmlElement item in this.catalogue.DocumentElement.SelectNodes("*"))
            {
                if (path.Length == 3 && item.Name == path[1] && item.GetAttribute("id") == path[2])
                {
                    resp.AppendChild(reply.ImportNode(item, true));
                    return reply;
                }
            }

            return null;
        }

        /// <summary>
        /// Each artist or label whose name, and each release whose title, holds the term, ignoring case.
        /// </summary>
        private XmlElement Search(XmlDocument reply, string term)
        {
            XmlElement results = reply.CreateElement("searchresults");
            int count = 0;
            foreach (XmlElement item in this.catalogue.DocumentElement.SelectNodes("*"))
            {
                string title = item.SelectSingleNode("@name|name|title").InnerText;
                if (title.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    XmlElement result = (XmlElement)results.AppendChild(reply.CreateElement("result"));
                    result.SetAttribute("type", item.Name);
                    result.AppendChild(reply.CreateElement("title")).InnerText = title;
                    result.AppendChild(reply.CreateElement("uri")).InnerText = String.Format("http://www.discogs.com/{0}/{1}", item.Name, item.GetAttribute("id"));
                    count++;
                }
            }

            results.SetAttribute("start", Math.Min(count, 1).ToString());
            results.SetAttribute("end", count.ToString());
            results.SetAttribute("numResults", count.ToString());
            return results;
        }
    }
}
