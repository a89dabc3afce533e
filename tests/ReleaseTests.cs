/*
 * Checks that ReleaseYear and ReleaseDate come from the Released text: a full date gives both, a
 * bare year or a zeroed month and day gives only the year, and "circa 1970" gives neither.
 */
using System;
using RALNERIX.Discogs.Data;
using Xunit;

namespace RALNERIX.Discogs.Tests
{
    public class ReleaseTests
    {
        [Theory]
        [InlineData("2001-05-14", 2001, "2001-05-14")]
        [InlineData("2001", 2001, null)]
        [InlineData("1999-00-00", 1999, null)]
        [InlineData("circa 1970", null, null)]
        public void ReleaseDateAndYearComeFromReleasedText(string released, int? year, string date)
        {
            Release release = new Release { Released = released };

            Assert.Equal(year, release.ReleaseYear);
            Assert.Equal(date == null ? (DateTime?)null : DateTime.Parse(date), release.ReleaseDate);
        }
    }
}
