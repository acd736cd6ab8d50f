/*
 * Sends card payments to the gateway's hosted page and checks the response that comes back.
 * PrepareView emits hidden form fields. These hold an amount in cents, a local timestamp, an order
 * id, a request hash, and a query string in "ANYTHING ELSE" with the credits, account number,
 * redirect URL and a site-computed credits hash. On return, GetResults rebuilds a RedirectPayment
 * from the posted form and that echoed query string. IsResponseHashValid accepts the payment only
 * when both the gateway hash and the credits hash recompute to the posted values. Every hash is
 * SHA-1 of dot-joined fields, then SHA-1 again over that lowercase hex followed by "." and the
 * shared secret.
 */
using System;
using System.Linq;
using System.Text;
using Galrotia.SYNOLIO.Service.Data;
using Dovetail.Realex.Realauth;
using System.Globalization;
using System.Web;
using GalroTia.Web;

namespace Galrotia.SYNOLIO.Site.Core.Realex
{
    public class RedirectResponseController
    {
        private const string CurrencyCode = "EUR";
        private const string TimeStampFormat = "yyyyMMddHHmmss";
        private const string KeyAccount = "ACCOUNT";
        private const string KeyOrderId = "ORDER_ID";
        private const string KeyAmount = "AMOUNT";
        private const string KeyAdditionalInfo = "ANYTHING ELSE";

        #region Response Keys
        private const string KeyResultCode = "RESULT";
        private const string KeyResultMessage = "MESSAGE";
        private const string KeyTimeStamp = "TIMESTAMP";
        private const string KeyPaymentReference = "PASREF";
        private const string KeyCvnResult = "CVNRESULT";
        private const string KeyResultSHA1HASH = "SHA1HASH";
        private const string KeyResultAuthCode = "AUTHCODE";
        #endregion

        private const string KeyLiftCredit = "LC";
        private const string KeyServiceCredit = "SC";
        private const string KeyAccountNumber = "AN";
        private const string KeyRedirectUrl = "RU";
        private const string KeyCreditsHash = "CH";

		private string ResponseHashBuilderFormatString = "{0}.{1}.{2}.{3}.{4}.{5}.{6}";
		private string HashAndSecretFormatString = "{0}.{1}";

        /// <summary>
        /// Only the first character after trimming is compared with the not-matched code. Null or
        /// empty input counts as a match.
        /// </summary>
        public static bool IsCvvNotMatched(string cvnResult)
        {
            if (string.IsNullOrEmpty(cvnResult))
            {
                return false;
            }

            return cvnResult.Trim().Substring(0, 1) == RealexCvnResultCodes.CvvNotMatched;
        }

        /// <summary>
        /// The hidden fields are written into PageOutput.Text as raw HTML. The submit button posts
        /// the whole form to the configured gateway URL instead of back to this page.
        /// </summary>
        public void PrepareView(IRedirectPaymentView view, RealexSettings settings, string culture)
        {
            view.PageOutput.Text = GenerateHiddenFields(settings, culture, view);
            view.SubmitButton.PostBackUrl = AppSettings.RealexRedirectPaymentPostBackUrl;
        }

        public static string GetOrderId(HttpRequest request)
        {
            // The HttpRequest indexer looks in the query string, form, cookies and server
            // variables, in that order.
            return request[KeyOrderId];
        }

        /// <summary>
        /// Gets the HTTP Post parameters from client and parse them to RedirectPayment containing all response values.
        /// </summary>
        public RedirectPayment GetResults(HttpRequest request, out string redirectUrl)
        {
            // The additional info is the query string built by CreateAdditionalInfo and echoed
            // back by the gateway. If the field is missing, ParseQueryString throws. A missing or
            // malformed LC or SC value makes decimal.Parse throw.
            var infoAdditional = HttpUtility.ParseQueryString(request.Form[KeyAdditionalInfo]);
            var payment = new RedirectPayment()
                              {
                                  OrderId = request.Form[KeyOrderId],
                                  ResultCode = request.Form[KeyResultCode],
                                  ResultMessage = request.Form[KeyResultMessage],
                                  PaymentReference = request.Form[KeyPaymentReference],
                                  LiftCredit = decimal.Parse(infoAdditional[KeyLiftCredit], CultureInfo.InvariantCulture),
                                  ServiceCredit = decimal.Parse(infoAdditional[KeyServiceCredit], CultureInfo.InvariantCulture),
                                  AccountNumber = infoAdditional[KeyAccountNumber],
                                  TimeStamp = DateTime.ParseExact(request.Form[KeyTimeStamp], TimeStampFormat, CultureInfo.InvariantCulture),
                                  CvnResult = request.Form[KeyCvnResult],
                                  AuthCode = request.Form[KeyResultAuthCode],
                                  SHA1Hash = request.Form[KeyResultSHA1HASH],
                                  CreditsHash = infoAdditional[KeyCreditsHash]
                              };

            // This URL comes from view.RedirectUrl at send time.
            redirectUrl = infoAdditional[KeyRedirectUrl];

            return payment;
        }

        public bool IsResponseHashValid(RedirectPayment payment, RealexSettings settings, out string responseHash)
        {
            // The TimeStamp is formatted again with the same pattern, which reproduces the posted
            // digits, so the hash is computed over the same text the gateway hashed.
            responseHash = GetResponseHash(payment.TimeStamp.ToString(TimeStampFormat), settings, payment);
            // The credits come back in the additional info, which the gateway's hash does not
            // cover, so they must carry the site's own hash for this order.
            if (responseHash == payment.SHA1Hash && GetCreditsHash(settings, payment.OrderId, payment.LiftCredit, payment.ServiceCredit) == payment.CreditsHash)
            {
                return true;
            }

            return false;
        }

        private string GenerateOrderId(string timestamp, string accountNumber)
        {
            // For example, account "A1" at timestamp T gives "A1_T". The id is unique per account
            // only to the second.
            return string.Format("{0}_{1}", accountNumber, timestamp);
        }

        private string GenerateHiddenFields(RealexSettings settings, string culture, IRedirectPaymentView view)
        {
            // The decimal to int cast truncates and throws OverflowException when out of range.
            // Lift 10.50 plus service 5.255 gives 1575.5 cents, sent as 1575.
            int amount = (int)((view.LiftCredit + view.ServiceCredit) * 100);
            // This one local timestamp string feeds the TIMESTAMP field, the order id and the
            // hash, so all three agree.
            string timestamp = DateTime.Now.ToString(TimeStampFormat);
            string orderId = GenerateOrderId(timestamp, view.AccountNumber);
            string hash = GetHash(timestamp, settings, orderId, amount);

            var builder = new StringBuilder();
            builder.AppendFormat("<input type=\"hidden\" name=\"MERCHANT_ID\" value=\"{0}\" />", settings.MerchantId);
            builder.AppendLine("<input type=\"hidden\" name=\"CURRENCY\" value=\"" + CurrencyCode + "\" />");
            builder.AppendLine("<input type=\"hidden\" name=\"SHA1HASH\" value=\"" + hash + "\" />");
            builder.AppendLine("<input type=\"hidden\" name=\"AUTO_SETTLE_FLAG\" value=\"1\" />");

            AddField(builder, KeyAccount, settings.GetAccountName(culture));
            AddField(builder, KeyTimeStamp, timestamp);
            AddField(builder, KeyOrderId, orderId);
            AddField(builder, KeyAmount, amount.ToString());
            // The credits hash covers this order id and the view's credits, so on return it binds
            // those credits to the order.
            AddField(builder, KeyAdditionalInfo, CreateAdditionalInfo(view, GetCreditsHash(settings, orderId, view.LiftCredit, view.ServiceCredit)));

            return builder.ToString();
        }

        private string GetHash(string timestamp, RealexSettings settings, string orderId, int amount)
        {
            // The order of fields and the integer cent amount must match what the gateway hashes,
            // or the payment is rejected.
            string data = timestamp + "." + settings.MerchantId + "." + orderId + "." + amount + "." + CurrencyCode;
            string partString = RealexProcessor.ComputeSha1Hash(data).ToLower();
            string secondPartString = partString + "." + settings.SharedSecret;
            return RealexProcessor.ComputeSha1Hash(secondPartString).ToLower();
        }

        private string GetResponseHash(string timestamp, RealexSettings settings, RedirectPayment redirectPayment)
        {
            // The fields are timestamp, merchant, order id, result, message, payment reference and
            // auth code. A change to any one of them changes the hash.
            string data = string.Format(ResponseHashBuilderFormatString, timestamp, settings.MerchantId, redirectPayment.OrderId, redirectPayment.ResultCode, redirectPayment.ResultMessage, redirectPayment.PaymentReference, redirectPayment.AuthCode);
            var partString = RealexProcessor.ComputeSha1Hash(data).ToLower();
            var stringToHash = string.Format(HashAndSecretFormatString, partString, settings.SharedSecret);
            return RealexProcessor.ComputeSha1Hash(stringToHash).ToLower();
        }

        private string GetCreditsHash(RealexSettings settings, string orderId, decimal liftCredit, decimal serviceCredit)
        {
            // InvariantCulture keeps "." as the decimal point. Order "A1_T" with 10.50 and 5 gives
            // "A1_T.10.50.5", and decimal.Parse keeps the trailing zero of 10.50, so the text is
            // the same on return.
            string data = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", orderId, liftCredit, serviceCredit);
            var partString = RealexProcessor.ComputeSha1Hash(data).ToLower();
            return RealexProcessor.ComputeSha1Hash(string.Format(HashAndSecretFormatString, partString, settings.SharedSecret)).ToLower();
        }

        private string CreateAdditionalInfo(IRedirectPaymentView view, string creditsHash)
        {
            // The keys LC, SC, AN, RU and CH must match the ones GetResults reads back.
            var builder = new QueryStringBuilder();

            builder.Add(KeyLiftCredit, view.LiftCredit.ToString(CultureInfo.InvariantCulture));
            builder.Add(KeyServiceCredit, view.ServiceCredit.ToString(CultureInfo.InvariantCulture));
            builder.Add(KeyAccountNumber, view.AccountNumber);
            builder.Add(KeyRedirectUrl, view.RedirectUrl);
            builder.Add(KeyCreditsHash, creditsHash);

            return builder.ToString();
        }

        private void AddField(StringBuilder builder, string name, string value)
        {
            // Only the value is HTML-encoded, so the ampersands and quotes in values such as the
            // additional info query string cannot break the attribute.
            builder.AppendFormat("<input type=\"hidden\" name=\"{0}\" value=\"{1}\" />", name, HttpUtility.HtmlEncode(value));
        }

    }
}
