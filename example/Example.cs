/*
 * Checks the command line, makes one Client with the key in the first argument, calls the method
 * the second argument names and prints the reply. Exit code 2 means bad usage, 1 means the library
 * threw a DiscogsException, and 0 means success. PrintRelease and PrintResults format the replies,
 * building their text with LabelText and Join.
 */
using System;
using System.Linq;
using RALNERIX.Discogs;
using RALNERIX.Discogs.Data;

namespace RALNERIX.Example
{
    /// <summary>
    /// Runs one request of the library with the input given on the command line and prints what
    /// comes back.
    /// </summary>
    public static class Example
    {
        private const string Usage = "Usage: Example KEY artist ID | Example KEY label ID | Example KEY release ID | Example KEY search TERM...";

        public static int Main(string[] args)
        {
            int id = 0;
            // Search needs at least one term and skips the number check, so id stays 0. Every
            // other command needs exactly one more argument that parses as an int. For example,
            // "KEY artist 42" sets id to 42, while "KEY artist x" and "KEY artist 42 7" print the
            // usage. An unknown command followed by a number passes this check and is stopped by
            // the default case.
            if (args.Length < 3 || (args[1] != "search" && (args.Length != 3 || !int.TryParse(args[2], out id))))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            Client client = new Client(args[0]);
            try
            {
                switch (args[1])
                {
                    case "artist":
                        Console.WriteLine(client.GetArtist(id).Name);
                        break;
                    case "label":
                        Console.WriteLine(LabelText(client.GetLabel(id)));
                        break;
                    case "release":
                        PrintRelease(client.GetRelease(id));
                        break;
                    case "search":
                        // The words after "search" are joined with single spaces, so "KEY search
                        // salt pepper" searches for "salt pepper".
                        PrintResults(client.Search(String.Join(" ", args.Skip(2))));
                        break;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 2;
                }
            }
            catch (DiscogsException ex)
            {
                // Only DiscogsException is turned into exit code 1; any other exception propagates
                // out of Main.
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            return 0;
        }

        private static void PrintRelease(Release release)
        {
            Console.WriteLine("Title: {0}", release.Title);
            Console.WriteLine("Released: {0}", release.Released);
            Console.WriteLine("Year: {0}", release.ReleaseYear);
            Console.WriteLine("Date: {0:yyyy-MM-dd}", release.ReleaseDate);
            Console.WriteLine("Artists: {0}", Join(release.Artists, a => a.Name));
            Console.WriteLine("Extra artists: {0}", Join(release.ExtraArtists, a => a.Name + " (" + a.Role + ")"));
            Console.WriteLine("Labels: {0}", Join(release.Labels, LabelText));
            Console.WriteLine("Formats: {0}", Join(release.Formats, f => f.Quantity + " x " + f.Name + " (" + Join(f.Descriptions, d => d) + ")"));
            Console.WriteLine("Genres: {0}", Join(release.Genres, g => g));
            Console.WriteLine("Styles: {0}", Join(release.Styles, s => s));
            Console.WriteLine("Tracks: {0}", Join(release.Tracks, t => t.Position + " " + t.Title + " " + t.Duration));
        }

        private static void PrintResults(Result[] results)
        {
            if (results == null)
            {
                Console.WriteLine("Nothing found.");
                return;
            }

            foreach (Result result in results)
            {
                Console.WriteLine("{0}: {1} {2}", result.Type, result.Title, result.Uri);
            }
        }

        private static string LabelText(Label label)
        {
            // With a catalogue number "SPR 001" the text is the name followed by " (SPR 001)"; a
            // null or empty number leaves the name alone.
            return String.IsNullOrEmpty(label.CatalogNumber) ? label.Name : label.Name + " (" + label.CatalogNumber + ")";
        }

        private static string Join<T>(T[] items, Func<T, string> text)
        {
            // A null array gives an empty string, so its line still prints, with nothing after the
            // colon.
            return items == null ? String.Empty : String.Join(", ", items.Select(text));
        }
    }
}
