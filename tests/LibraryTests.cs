/*
 * Checks library helpers that need no server: telephone formatting, HTML encoding, the CVN check,
 * the time converter, and the custom configuration sections. Each fact calls static helpers or new
 * instances directly, so the facts share no state and their order does not matter.
 */
using System;
using System.Globalization;
using System.Linq;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Configuration;
using Galrotia.SYNOLIO.Site.Core.Realex;
using Xunit;

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    /// <summary>
    /// The library's own rules that need neither the service nor a web host.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void TelephoneNumbersAreStoredWithThePrefixAndNoSpaces()
        {
            // The prefix goes in front and the spaces inside the number are dropped.
            Assert.Equal("+3538712345", WebHelper.GetDataTelephoneNumber("87 123 45", "+353"));
            // A number that is only a space comes back unchanged, without the prefix.
            Assert.Equal(" ", WebHelper.GetDataTelephoneNumber(" ", "+353"));
        }

        [Fact]
        public void HtmlHelpersEncodeTextAndBreakLines()
        {
            // Text is HTML-encoded before the newline becomes a break tag. The tag survives, and
            // the angle brackets in the text become entities.
            Assert.Equal("a&lt;b&gt;<br />c", WebHelper.AsEncodedHtml("a<b>" + Environment.NewLine + "c"));
            var div = WebHelper.GetDiv("note", "x & y");
            Assert.Equal("note", div.Attributes["class"]);
            Assert.Equal("x &amp; y", div.InnerHtml);
            // GetDiv also works with only a class name and still builds a div.
            Assert.Equal("div", WebHelper.GetDiv("empty").TagName);
        }

        [Fact]
        public void OnlyAnNCvnResultIsANotMatchedCvv()
        {
            // The result is trimmed before it is compared, so " N " still counts as N. Any other
            // code, and null, is not a mismatch.
            Assert.True(RedirectResponseController.IsCvvNotMatched(" N "));
            Assert.False(RedirectResponseController.IsCvvNotMatched("M"));
            Assert.False(RedirectResponseController.IsCvvNotMatched(null));
        }

        [Fact]
        public void TimeConverterKeepsHoursAndMinutesBothWays()
        {
            var converter = new TimeConverter();
            // Parsing keeps hours and minutes and drops the seconds, so 08:30:15 is written back
            // as 08:30:00.
            var time = converter.ConvertFrom(null, CultureInfo.InvariantCulture, "08:30:15");
            Assert.Equal("08:30:00", converter.ConvertTo(null, CultureInfo.InvariantCulture, time, typeof(string)));
            Assert.Equal("17:45:00", converter.ConvertTo(null, CultureInfo.InvariantCulture, new Time(17, 45), typeof(string)));
        }

        [Fact]
        public void ConfigurationSectionsReadTheConfigFile()
        {
            // These read the sections of the test assembly's config file, so the expected values
            // are the ones written there.
            var contactUs = ContactUsSettings.GetSettings();
            Assert.True(contactUs.ShowContactUs);
            Assert.Equal("Naas", contactUs.Location.Title);
            Assert.Equal(new[] { "045 123456", "info@example.com" }, contactUs.Location.Contacts.Cast<ContactElement>().Select(c => c.Value));

            var databaseType = DatabaseTypeSettings.GetSettings();
            Assert.Equal(DatabaseTypeSettings.DBTypePayAsYouGo, databaseType.Type);
            Assert.NotNull(databaseType.HiddenPages.GetByKey("/Account/Payments.aspx"));

            var personalDetails = PersonalDetailsSettings.GetSettings();
            Assert.True(personalDetails.IsMobilePhoneMandatory);
            Assert.False(personalDetails.ReceiveTextService);

            var realex = RealexSettings.GetSettings();
            // The account name depends on the language code given: ga gives internetga and en
            // gives internet.
            Assert.Equal("internetga", realex.GetAccountName("ga"));
            Assert.Equal("internet", realex.GetAccountName("en"));
        }
    }
}
