/*
 * Turns a redirect payment result into user-facing text using global resources under the
 * "Payments" class key. BuildResultMessage picks the success or failure builder from IsSuccess;
 * each builder sets named attributes and then calls BuildGlobal with its template key.
 * BuildShortMessage returns one fixed text for either outcome.
 */
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Services;

namespace Galrotia.SYNOLIO.Site.Core.Realex
{
    public class PaymentMessageBuilder : MessageBuilder
    {
	    public PaymentMessageBuilder()
	    {
			GlobalClassKey = "Payments";
	    }
        #region Public Methods

        public string BuildResultMessage(RedirectPayment result)
        {
            return result.IsSuccess ? BuildSuccessMessage(result) : BuildFailMessage(result);
        }

        public string BuildShortMessage(RedirectPayment result)
        {
            return GetGlobalText(result.IsSuccess ? "TextTransactionSuccessful" : "TextTransactionFailed");
        }

        #endregion

        #region Private Methods

        private string BuildFailMessage(RedirectPayment result)
        {
            SetAttribute("ResultMessage", result.ResultMessage);
            SetAttribute("ResultCode", result.ResultCode);
            SetAttribute("OrderID", result.OrderId);
            SetAttribute("Address", GetAddress());

            return BuildGlobal("TextPaymentFail");
        }

        private string BuildSuccessMessage(RedirectPayment payment)
        {
            // When SplitBalances is true, only the lift credit line is shown; otherwise lift and
            // service credit are each given on their own line, joined by a <br/> tag.
            if (AppSettings.SplitBalances)
            {
                SetAttribute("Amount", string.Format("{0}: {1:C}", GetGlobalText("TextAmount"), payment.LiftCredit));
            }
            else
            {
                SetAttribute(
                    "Amount",
                    string.Format(
                        "{0}: {1:C}<br/>{2}: {3:C}",
                        GetGlobalText("TextLiftCredit"),
                        payment.LiftCredit,
                        GetGlobalText("TextServiceCredit"),
                        payment.ServiceCredit));
            }
            SetAttribute("VatRate", AppSettings.VATRate);
            SetAttribute("OrderID", payment.OrderId);
            SetAttribute("Address", GetAddress());

            return BuildGlobal("TextPaymentSuccess");
        }

        private string GetAddress()
        {
			CompanyInfo companyInfo = InfoController.GetCompanyInfo();
			// Encoding comes before the replace, so the inserted <br/> tags stay as markup. Where
			// NewLine is "\r\n", name "A" and address "B" give "A <br/> B". A null company info
			// gives an empty string.
			return companyInfo == null ? string.Empty : System.Web.HttpUtility
				.HtmlEncode(string.Format("{0} \r\n {1}", companyInfo.CompanyName, companyInfo.CompanyAddress))
				.Replace(System.Environment.NewLine, "<br/>");
        }

        #endregion
    }
}
