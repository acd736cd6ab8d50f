<%@ WebHandler Language="C#" Class="Probe" %>
// Test helper: calls the library from inside the site, as a page would, for the job the query
// names; the site tests read what it writes.
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core;
using Galrotia.SYNOLIO.Site.Core.Realex;
using Galrotia.SYNOLIO.Site.Core.Services;

public class Probe : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        var query = context.Request.QueryString;
        var output = context.Response.Output;
        switch (query["job"])
        {
            case "signin":
                var valid = Membership.ValidateUser(query["account"], query["pac"]);
                if (valid)
                {
                    FormsAuthentication.SetAuthCookie(query["account"], false);
                }
                output.Write(valid);
                break;
            case "roles":
                output.Write(context.User.Identity.Name + "|" + Roles.IsUserInRole("users"));
                break;
            case "payment":
                var payment = new RedirectPayment { ResultCode = query["code"], ResultMessage = "Declined", OrderId = "100001_1", LiftCredit = 10m, ServiceCredit = 2.5m };
                output.Write(new PaymentMessageBuilder().BuildResultMessage(payment));
                break;
            case "email":
                EmailService.GenerateRealexPaymentRedirectConfirmationEmail("100001", "12.50", "52.50");
                var user = MembershipController.GetUserByAccountNumber("100001");
                MessageBuilder.BuildFeedbackMessage("ann@example.com", "Ann", "Hi", "Hello").Send();
                output.Write(EmailService.GenerateRegistrationConfirmationEmail(user).Body);
                break;
            case "gateway":
                string redirectUrl, hash;
                var controller = new RedirectResponseController();
                var result = controller.GetResults(context.Request, out redirectUrl);
                output.Write(string.Join("|", result.OrderId, result.AccountNumber, result.LiftCredit, redirectUrl, controller.IsResponseHashValid(result, RealexSettings.GetSettings(), out hash)));
                break;
            case "numbers":
                output.Write(string.Join("|", WebHelper.GetDataMobileNumber("87 123"), WebHelper.GetDisplayMobileNumber("+353 87 123"), WebHelper.GetDataHomePhoneNumber1("1 555"), WebHelper.GetDisplayHomePhoneNumber1("+3531555"),
                    WebHelper.GetDataHomePhoneNumber2("1 666"), WebHelper.GetDisplayHomePhoneNumber2("+3531666"), WebHelper.GetDataWorkPhoneNumber("45 111"), WebHelper.GetDisplayWorkPhoneNumber("+35345111"), AppSettings.MessageSystemError, AppSettings.MessageSuccess));
                break;
            case "template":
                var builder = new MessageBuilder(key => key == "Greeting" ? "Hello" : null);
                builder.SetAttribute("name", "Mary");
                var template = "$loc.Greeting$ $name$: $glob.TextSuccess$ $linkForgotPac$Forgot?$linkEnd$";
                output.Write(builder.Build(template) + "\n" + builder.Build(template));
                break;
            case "paths":
                output.Write(string.Join("|", AppSettings.ImagesUrl, AppSettings.FlagsUrl, AppSettings.CssUrl));
                break;
            case "redirect":
                Redirector.GoToAccountSummaryPage();
                output.Write(Redirector.GetInvoiceFilePageUrl(5, 1) + "|" + Redirector.GetRestorePacPageUrl(new Guid("0e1d6c5a-3b2f-4c1e-9a7d-5f4e3d2c1b0a")));
                break;
            case "session":
                var site = SiteContext.Current;
                var theme = site.Theme;
                site.Theme = "Blue";
                site.SetUserLocale("en-IE");
                site.SavePaymentResult(new RedirectPayment { OrderId = "o1", ResultCode = "00" });
                output.Write(string.Join("|", theme, site.Theme, new DateTime(2026, 12, 14).ToShortDateString(), CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, site.CurrentUserId, site.GetPaymentResult("o1").IsSuccess));
                break;
        }
    }
}
