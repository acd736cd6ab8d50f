/*
 * Contract a redirect payment page implements, exposing its submit button, output literal, credit
 * amounts, account number and redirect URL.
 */
using System.Web.UI.WebControls;

namespace Galrotia.SYNOLIO.Site.Core.Realex
{
    public interface IRedirectPaymentView
    {
        Button SubmitButton { get;}
        Literal PageOutput { get;}
        decimal LiftCredit { get;}
        decimal ServiceCredit { get;}
        string AccountNumber { get;}

        string RedirectUrl { get; }
    }
}
