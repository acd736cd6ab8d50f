/*
 * Tests the site end to end through nginx and the FastCGI server, with an SMTP server writing mail
 * into the copy's App_Data. SiteFixture starts one site copy and the mail server once for the
 * class and stops them in reverse order. Each test then requests pages or the Probe.ashx handler,
 * whose job parameter picks what the library does inside the host, and compares the text that
 * comes back. The site talks to the service that ServiceFixture hosts, so the seeded accounts and
 * PACs apply here as well.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using Xunit;

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    public sealed class SiteFixture : IDisposable
    {
        /// <summary>
        /// Uses 8180 for nginx and 8181 for FastCGI. The second host in the site-map test uses 8190
        /// and 8191, so the two do not clash.
        /// </summary>
        public readonly SiteHost Site = new SiteHost("synolio-site", 8180);
        private readonly Process mail;

        /// <summary>
        /// Starts the SMTP server as site/start.sh does, at the host and port of the site's mailSettings.
        /// </summary>
        public SiteFixture()
        {
            // The mail server's host and port are read from the copied web.config, so they match
            // where the site sends mail.
            var network = XDocument.Load(Path.Combine(Site.Folder, "web.config")).Descendants("network").Single();
            var host = (string)network.Attribute("host");
            var port = (int)network.Attribute("port");
            // Mail is stored as a Maildir under App_Data/Mail, which the email test reads through
            // its new folder.
            mail = Site.Start("/usr/bin/aiosmtpd", "-n -l " + host + ":" + port + " -c aiosmtpd.handlers.Mailbox App_Data/Mail");
            // Waits until the port accepts a connection, allowing up to 50 failures 200 ms apart
            // before the SocketException escapes.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient(host, port).Close();
                    return;
                }
                catch (SocketException) when (tries < 50)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            // The mail server stops before the site, the reverse of the start order.
            mail.Kill();
            mail.WaitForExit();
            Site.Dispose();
        }
    }

    /// <summary>
    /// The site's start and the library's calls inside it, through the real host.
    /// </summary>
    public class SiteTests : IClassFixture<SiteFixture>
    {
        private readonly SiteHost site;

        public SiteTests(SiteFixture fixture)
        {
            site = fixture.Site;
        }

        [Fact]
        public void TheFirstRequestStartsTheApplication()
        {
            // The site writes this line when it starts, which happens on the first request sent by
            // the host's constructor.
            Assert.Contains("The site has started.", File.ReadAllText(Path.Combine(site.Folder, "App_Data/Logs/Site.log")));
        }

        [Fact]
        public void SiteMapListsTheVisiblePagesAsTheSettingsSay()
        {
            // With the default settings, registration and payments are hidden, and the no-PAC,
            // contact and account pages are listed.
            var map = site.Get("sitemap.xml");
            Assert.Contains("/Account/AccountSummary.aspx</loc>", map);
            Assert.Contains("/ContactUs.aspx</loc>", map);
            Assert.Contains("/NoPAC.aspx</loc>", map);
            Assert.DoesNotContain("/Register.aspx</loc>", map);
            Assert.DoesNotContain("/Account/Payments.aspx</loc>", map);

            // A second copy with changed settings shows that the map follows them. Mandatory
            // registration lists Register and drops NoPAC, PayAsYouGo lists Payments, and turning
            // off both contact-us parts drops ContactUs.
            using (var other = new SiteHost("synolio-site-other", 8190, config =>
            {
                SiteHost.SetAppSetting(config, "IsCustomerRegistrationMandatory", "true");
                SiteHost.SetAppSetting(config, "ActiveDatabaseType", "PayAsYouGo");
                config.Root.Element("contactUs").SetAttributeValue("showFeedbackForm", "false");
                config.Root.Element("contactUs").SetAttributeValue("showLocationDetails", "false");
            }))
            {
                map = other.Get("sitemap.xml");
                Assert.Contains("/Register.aspx</loc>", map);
                Assert.Contains("/Account/Payments.aspx</loc>", map);
                Assert.DoesNotContain("/NoPAC.aspx</loc>", map);
                Assert.DoesNotContain("/ContactUs.aspx</loc>", map);
            }
        }

        [Fact]
        public void SignInAndRolesThroughTheHostsProviders()
        {
            var cookies = new CookieContainer();
            // The answer for roles is the user name, a bar, then a flag. A wrong PAC leaves the
            // name empty and the flag False; the right PAC sets the cookie, after which both are
            // filled.
            Assert.Equal("False", site.Get("Probe.ashx?job=signin&account=100001&pac=0000", cookies));
            Assert.Equal("|False", site.Get("Probe.ashx?job=roles", cookies));
            Assert.Equal("True", site.Get("Probe.ashx?job=signin&account=100001&pac=1234", cookies));
            Assert.Equal("100001|True", site.Get("Probe.ashx?job=roles", cookies));
        }

        [Fact]
        public void PaymentMessagesCarryTheResultAndTheCompanyAddress()
        {
            // The success text carries the lift credit line, the VAT rate and the company name.
            // The failure text gives the code, an absolute contact link and the company address
            // from the service.
            var success = site.Get("Probe.ashx?job=payment&code=00");
            Assert.Contains("successful", success);
            Assert.Contains("Lift credit: ", success);
            Assert.Contains("VAT at 13.5%", success);
            Assert.Contains("Green Bins Ltd", success);
            var failure = site.Get("Probe.ashx?job=payment&code=101");
            Assert.Contains("Declined (code 101)", failure);
            Assert.Contains("<a href='" + site.Url + "ContactUs.aspx' title='View the \"Contact Us\" page'>contact us</a>", failure);
            Assert.Contains("Unit 4, Industrial Estate, Naas", failure);
        }

        [Fact]
        public void EmailsGoToTheSmtpServerAndCarryAbsoluteLinks()
        {
            // One call sends two mails, a payment receipt and a feedback message, and answers with
            // a registration link. Exactly two files are expected because the copy's App_Data
            // started empty.
            var answer = site.Get("Probe.ashx?job=email");
            var mail = Directory.GetFiles(Path.Combine(site.Folder, "App_Data/Mail/new")).Select(File.ReadAllText).ToArray();
            Assert.Equal(2, mail.Length);
            var payment = mail.Single(m => m.Contains("To: mary.byrne@example.com"));
            Assert.Contains("Subject: Your payment has been received", payment);
            // Line endings are normalised before comparing, since the stored mail may use CRLF.
            Assert.Contains("Thank you for your payment on account 100001.\nPayment total: 12.50\nBalance: 52.50", payment.Replace("\r\n", "\n"));
            var feedback = mail.Single(m => m.Contains("To: feedback@example.com"));
            // The feedback subject joins the location title, Web and the message subject with " :
            // ".
            Assert.Contains("Subject: Naas : Web : Hi", feedback);
            Assert.Contains("Sent by Ann (ann@example.com)\nHello", feedback.Replace("\r\n", "\n"));
            Assert.Contains(site.Url + "RegistrationConfirmation.aspx?id=", answer);
        }

        [Fact]
        public void GatewayAnswerIsReadAndItsSignatureChecked()
        {
            // Builds the free-text field as PrepareView would: service credit, account, return URL
            // and a credits hash over order id, lift credit 10.5 and service credit 2.
            var info = "SC=2&AN=100001&RU=" + HttpUtility.UrlEncode("/Account/PaymentResult.aspx") + "&CH=" + PaymentPageTests.Sign("secret", "100001_1", "10.5", "2");
            // Builds the gateway's POST. The lift credit is added outside the signed info, so a
            // test can change it, and the main signature is fixed for the AUTHORISED message.
            Func<string, string, string> form = (message, liftCredit) => "ORDER_ID=100001_1&RESULT=00&MESSAGE=" + message + "&PASREF=p1&AUTHCODE=a1&TIMESTAMP=20261214120000&CVNRESULT=M&ANYTHING+ELSE="
                + HttpUtility.UrlEncode("LC=" + liftCredit + "&" + info) + "&SHA1HASH=" + PaymentPageTests.Sign("secret", "20261214120000", "greenbins", "100001_1", "00", "AUTHORISED", "p1", "a1");
            // An unchanged answer is read back as order id, account, lift credit, return URL and a
            // passing check.
            Assert.Equal("100001_1|100001|10.5|/Account/PaymentResult.aspx|True", site.Get("Probe.ashx?job=gateway", form: form("AUTHORISED", "10.5")));
            // A changed message breaks the main signature, and a changed lift credit breaks the
            // credits hash. Either one makes the check fail.
            Assert.EndsWith("|False", site.Get("Probe.ashx?job=gateway", form: form("CHANGED", "10.5")));
            Assert.EndsWith("|False", site.Get("Probe.ashx?job=gateway", form: form("AUTHORISED", "100.5")));
        }

        [Fact]
        public void NumbersTakeTheirResourcePrefixesAndMessagesTheirResources()
        {
            // Each number comes back twice, first with its resource prefix and then without it.
            // The last two entries are the error and saved messages from the resources.
            Assert.Equal(new[] { "+35387123", "87123", "+3531555", "1555", "+3531666", "1666", "+35345111", "45111",
                "Sorry, something went wrong. Please try again later, or write to noreply@example.com.", "Your changes have been saved." },
                site.Get("Probe.ashx?job=numbers").Split('|'));
        }

        [Fact]
        public void TemplatesRenderAttributesResourcesAndLinksOnEveryBuild()
        {
            var message = "Hello Mary: Your changes have been saved. <a href='" + site.Url + "ForgotPAC.aspx' title='View the \"Forgot PAC\" page'>Forgot?</a>";
            // The template is built twice, one result per line, and the second build must match
            // the first.
            Assert.Equal(new[] { message, message }, site.Get("Probe.ashx?job=template").Split('\n'));
        }

        [Fact]
        public void PathsAtTheSiteRootStartWithOneSlash()
        {
            // Each path is rooted with exactly one leading slash, with no doubled slash at the
            // site root.
            Assert.Equal("/Images/|/Images/Flags/|/Styles/", site.Get("Probe.ashx?job=paths"));
        }

        [Fact]
        public void RedirectorSendsToPagesAndBuildsTheirAbsoluteUrls()
        {
            var answer = site.Get("Probe.ashx?job=redirect");
            Assert.StartsWith("Location: ", answer);
            Assert.Contains("/Account/AccountSummary.aspx\n", answer);
            // The redirect answer begins with its Location line. The body that follows holds the
            // absolute URL built for a handler and an app-relative page URL with its id, separated
            // by a bar.
            Assert.EndsWith(site.Url + "Account/InvoiceFile.ashx?id=5&userid=1|~/RestorePAC.aspx?id=0e1d6c5a3b2f4c1e9a7d5f4e3d2c1b0a", answer);
        }

        [Fact]
        public void SessionContextKeepsThemeLocaleUserAndPaymentResult()
        {
            var cookies = new CookieContainer();
            site.Get("Probe.ashx?job=signin&account=100001&pac=1234", cookies);
            // Six bar-separated values read from the session on the same cookie: theme values, a
            // date in the locale's format, the currency sign, the user id and the payment result.
            Assert.Equal("Red|Blue|14-Dec-2026|€|1|True", site.Get("Probe.ashx?job=session", cookies));
        }
    }
}
