/*
 * Checks both sides of the hosted payment page: the hidden form that the controller writes into
 * the view, and the signature check on the answer that comes back. A nested view supplies fixed
 * credits and an account. Sign recomputes the gateway's two-step SHA-1 signature, so each test can
 * compare its result with the controller's.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Realex;
using Xunit;

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    /// <summary>
    /// The card payment page's form for the hosted payment page, and the check of its answer.
    /// </summary>
    public class PaymentPageTests
    {
        /// <summary>
        /// Fixed inputs for PrepareView: 10 lift credit plus 2.5 service credit makes 12.50, which
        /// is sent in cents as 1250.
        /// </summary>
        private class View : IRedirectPaymentView
        {
            public Button SubmitButton { get; } = new Button();
            public Literal PageOutput { get; } = new Literal();
            public decimal LiftCredit { get { return 10m; } }
            public decimal ServiceCredit { get { return 2.5m; } }
            public string AccountNumber { get { return ServiceTests.Mary; } }
            public string RedirectUrl { get { return "/Account/PaymentResult.aspx"; } }
        }

        /// <summary>
        /// The hosted payment page's signature: SHA-1 of the fields, then of that with the secret.
        /// </summary>
        public static string Sign(string secret, params object[] fields)
        {
            // Lowercase hex of the SHA-1 of the UTF-8 bytes, with a new hash object on each call.
            Func<string, string> sha1 = s => string.Concat(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
            // The fields are joined with dots and hashed. The hex is then joined to the secret
            // with one more dot and hashed again, so fields a and b give sha1(sha1("a.b") + "." +
            // secret).
            return sha1(sha1(string.Join(".", fields)) + "." + secret);
        }

        [Fact]
        public void PrepareViewSignsTheFormWithTheSettings()
        {
            var settings = RealexSettings.GetSettings();
            var view = new View();
            new RedirectResponseController().PrepareView(view, settings, "ga");

            // Each hidden input is taken from the rendered HTML by its name and value attributes,
            // and the value is HTML-decoded. The form is checked as text, not through controls.
            var fields = Regex.Matches(view.PageOutput.Text, "name=\"([^\"]*)\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => new { Name = m.Groups[1].Value, Value = HttpUtility.HtmlDecode(m.Groups[2].Value) }).ToList();
            // TIMESTAMP must appear exactly once, or ToDictionary below would throw on a duplicate
            // key.
            Assert.Single(fields, f => f.Name == "TIMESTAMP");
            var form = fields.ToDictionary(f => f.Name, f => f.Value);
            Assert.Equal("internetga", form["ACCOUNT"]);
            Assert.Equal("1250", form["AMOUNT"]);
            // The main signature covers timestamp, merchant id, order id, amount in cents and
            // currency, in that order. Timestamp and order id are read from the form because they
            // change on each call.
            Assert.Equal(Sign(settings.SharedSecret, form["TIMESTAMP"], settings.MerchantId, form["ORDER_ID"], "1250", "EUR"), form["SHA1HASH"]);
            // The free-text field holds a query string of its own. SC is the service credit, and
            // CH is a second signature over order id, lift credit and service credit.
            var info = HttpUtility.ParseQueryString(form["ANYTHING ELSE"]);
            Assert.Equal("2.5", info["SC"]);
            Assert.Equal(Sign(settings.SharedSecret, form["ORDER_ID"], "10", "2.5"), info["CH"]);
            // The submit button posts straight to the gateway address from the app settings.
            Assert.Equal(AppSettings.RealexRedirectPaymentPostBackUrl, view.SubmitButton.PostBackUrl);
        }

        [Fact]
        public void ResponseHashIsCheckedWithTheSettingsGiven()
        {
            // Settings built here, not read from config, show that the check uses the settings
            // passed in.
            var settings = new RealexSettings { MerchantId = "other", SharedSecret = "other-secret" };
            var payment = new RedirectPayment { OrderId = "100001_1", ResultCode = "00", ResultMessage = "AUTHORISED", PaymentReference = "p1", AuthCode = "a1", TimeStamp = new DateTime(2026, 12, 14, 12, 0, 0) };
            // The response signature covers the timestamp written as fourteen digits from year to
            // second, then merchant id, order id, result code, message, payment reference and auth
            // code.
            payment.SHA1Hash = Sign("other-secret", "20261214120000", "other", "100001_1", "00", "AUTHORISED", "p1", "a1");
            // Credits left unset on the payment are signed as 0, so the credits hash covers the
            // order id, 0 and 0.
            payment.CreditsHash = Sign("other-secret", "100001_1", "0", "0");
            string hash;
            Assert.True(new RedirectResponseController().IsResponseHashValid(payment, settings, out hash));
        }
    }
}
