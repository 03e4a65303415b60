/*
 * Checks two app-wide rules through their public entry points: which build number AppVersionHelper
 * shows for a build number and version name, and how GrammaticalNumberFormat picks one
 * comma-separated form of a text by count.
 */
using QuaveRa.App.Common.Extensions;
using QuaveRa.App.Common.Helpers;
using Xunit;

namespace QuaveRa.Tests.AppCommon
{
    public class AppCommonRulesTests
    {
        /// <summary>
        /// Read the rows as: below 200 (150), or with a two-part name (260), the build number is
        /// kept; 245 is past 200 even with " (beta)" after it, so 17, the last part of 3.1.17, is
        /// shown; a non-numeric build number stays as given.
        /// </summary>
        [Theory]
        [InlineData("150", "3.1.99", "150")]
        [InlineData("245 (beta)", "3.1.17", "17")]
        [InlineData("260", "3.1", "260")]
        [InlineData("beta", "3.1.17", "beta")]
        public void The_shown_build_number_comes_from_the_version_name_from_build_200_on(string number, string name, string shown)
        {
            Assert.Equal(shown, new AppVersionHelper().GetVersionNumber(number, name));
        }

        [Fact]
        public void Grammatical_number_format_picks_single_plural_or_zero_form()
        {
            // Three forms stand for one, many and zero; with only two forms, as in the last two
            // checks, zero takes the plural form with 0 filled in.
            const string text = "{0} class, {0} classes, no classes";

            Assert.Equal("1 class", text.GrammaticalNumberFormat(1));
            Assert.Equal("4 classes", text.GrammaticalNumberFormat(4));
            Assert.Equal("no classes", text.GrammaticalNumberFormat(0));
            Assert.Equal("2 visits", "{0} visit,{0} visits".GrammaticalNumberFormat(2));
            Assert.Equal("0 visits", "{0} visit,{0} visits".GrammaticalNumberFormat(0));
        }
    }
}
