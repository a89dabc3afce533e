/*
 * Maps a release element from the XML response into arrays of artists, formats, labels, images,
 * tracks and tag strings, each read from a wrapper element with repeated children. The released
 * text is kept raw, and two computed properties excluded from serialization interpret it: one as a
 * full date, one as just its leading year.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;

namespace RALNERIX.Discogs.Data
{
    public class Release
    {
        [XmlArray("artists")]
        [XmlArrayItem("artist", typeof(Artist))]
        public Artist[] Artists { get; set; }

        [XmlElement("country")]
        public string Country { get; set; }

        [XmlArray("extraartists")]
        [XmlArrayItem("artist", typeof(Artist))]
        public Artist[] ExtraArtists { get; set; }

        [XmlArray("formats")]
        [XmlArrayItem("format", typeof(Format))]
        public Format[] Formats { get; set; }

        [XmlArray("genres")]
        [XmlArrayItem("genre", typeof(string))]
        public string[] Genres { get; set; }

        [XmlArray("images")]
        [XmlArrayItem("image", typeof(Image))]
        public Image[] Images { get; set; }

        [XmlArray("labels")]
        [XmlArrayItem("label", typeof(Label))]
        public Label[] Labels { get; set; }

        [XmlElement("notes")]
        public string Note { get; set; }

        [XmlElement("released")]
        public string Released { get; set; }

        #region
        [XmlIgnore]
        public DateTime? ReleaseDate
        {
            get
            {
                DateTime? releaseDate = null;

                if (!String.IsNullOrEmpty(this.Released) && this.Released.Length >= 4)
                {
                    DateTime date = DateTime.MinValue;

                    // Only an exact yyyy-MM-dd value parses: 1987-03-02 gives 2 March 1987, while
                    // 1987 or 1987-03 gives null even though ReleaseYear returns 1987 for them.
                    if (DateTime.TryParseExact(this.Released, "yyyy-MM-dd", new CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out date))
                    {
                        releaseDate = date;
                    }
                }

                return releaseDate;
            }
        }

        [XmlIgnore]
        public int? ReleaseYear
        {
            get
            {
                int? releaseYear = null;

                // Null or text shorter than four characters returns null without parsing.
                if (!String.IsNullOrEmpty(this.Released) && this.Released.Length >= 4)
                {
                    int year = 0;

                    // Takes only the first four characters, so 1987-03-02, 1987-03 and 1987 all
                    // give 1987; a non-numeric prefix such as Unkn gives null.
                    if (int.TryParse(this.Released.Substring(0, 4), out year))
                    {
                        releaseYear = year;
                    }
                }

                return releaseYear;
            }
        }
        #endregion

        [XmlArray("styles")]
        [XmlArrayItem("style", typeof(string))]
        public string[] Styles { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlArray("tracklist")]
        [XmlArrayItem("track", typeof(Track))]
        public Track[] Tracks { get; set; }
    }
}
