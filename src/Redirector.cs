/*
 * Holds the site's page addresses as app-relative constants, along with helpers that either build
 * links to those pages or redirect the current request to them. The link builders append an id
 * query string from the base class, and the file links also add a userid parameter and pass the
 * result through GetFullUrl. Every GoTo helper funnels into GoTo, which needs an active HTTP
 * request because it uses HttpContext.Current.
 */
using System;
using System.Web;
using GalroTia.Web.Core;

namespace Galrotia.SYNOLIO.Site.Core
{
    public class Redirector : RedirectorBase
    {
        public const string DefaultPageUrl = "~/Default.aspx";
        public const string ForgotPacPageUrl = "~/ForgotPAC.aspx";
        public const string RestorePacPageUrl = "~/RestorePAC.aspx";
        public const string NoPacPageUrl = "~/NoPAC.aspx";
        public const string RegisterPageUrl = "~/Register.aspx";
        public const string RegisterConfirmationPageUrl = "~/RegistrationConfirmation.aspx";
        public const string RegisterFailedPageUrl = "~/RegistrationFailed.aspx";
        public const string RegisterCompletePageUrl = "~/RegistrationComplete.aspx";
        public const string SiteMapUrl = "~/SiteMap.aspx";
        public const string TermsOfUseUrl = "~/TermsOfUse.aspx";
        public const string ContactUsUrl = "~/ContactUs.aspx";
        /// <summary>
        /// The login page shares its address with DefaultPageUrl.
        /// </summary>
        public const string LoginPagePageUrl = "~/Default.aspx";
        public const string ErrorPageUrl = "~/Error.aspx";
        public const string AccountFolder = "~/Account/";
        public const string PersonalDetailsPageUrl = "~/Account/PersonalDetails.aspx";
        public const string PaymentsRedirectPageUrl = "~/Account/PaymentsRedirect.aspx";
        public const string PaymentsPageUrl = "~/Account/Payments.aspx";
        public const string AccountSummaryPageUrl = "~/Account/AccountSummary.aspx";
        public const string ContactDetailsPageUrl = "~/Account/ContactDetails.aspx";
        public const string AccountDefaultPageUrl = "~/Account/Default.aspx";
        public const string InvoiceFilePageUrl = "~/Account/InvoiceFile.ashx";
        public const string StatementFilePageUrl = "~/Account/StatementFile.ashx";
        public const string PaymentResultPageUrl = "~/Account/PaymentResult.aspx";

        public static string GetRestorePacPageUrl(Guid id)
        {
            // The "N" format writes the Guid as 32 hex digits with no hyphens or braces, so the
            // value can sit in a query string without escaping.
            return RestorePacPageUrl + IdQueryString(id.ToString("N"));
        }

        public static string GetRegistrationConfirmationPageUrl(Guid id)
        {
            return RegisterConfirmationPageUrl + IdQueryString(id.ToString("N"));
        }

        public static void GoToRegistrationFailedPageUrl()
        {
            GoTo(RegisterFailedPageUrl);
        }

        public static void GoToRegistrationCompletePageUrl()
        {
            GoTo(RegisterCompletePageUrl);
        }

        public static void GoToRegisterPage()
        {
            GoTo(RegisterPageUrl);
        }

        public static void GoToDefaultPage()
        {
            GoTo(DefaultPageUrl);
        }

        /// <summary>
        /// Calling Redirect with false ends the request without throwing. CompleteRequest then
        /// skips the remaining pipeline events, but any code after a GoTo call in the caller still
        /// runs, so callers must return right after it.
        /// </summary>
        public static void GoTo(string url)
        {
            HttpContext.Current.Response.Redirect(url, false);
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }

        public static void GoToRedirectPaymentsPage()
        {
            GoTo(PaymentsRedirectPageUrl);
        }

        public static void GoToAccountSummaryPage()
        {
            GoTo(AccountSummaryPageUrl);
        }

        public static void GoToContactDetailsPage()
        {
            GoTo(ContactDetailsPageUrl);
        }

        public static string GetInvoiceFilePageUrl(int fileId, int userId)
        {
            // The literal & relies on IdQueryString having already opened the query with its id
            // parameter; for fileId 12 and userId 7, the added part reads &userid=7.
            return GetFullUrl(InvoiceFilePageUrl + IdQueryString(fileId) +
                              string.Format("&userid={0}", userId.ToString()));
        }

        public static string GetStatementFilePageUrl(int fileId, int userId)
        {
            // Same shape as the invoice link, pointing at the statement handler instead.
            return GetFullUrl(StatementFilePageUrl+IdQueryString(fileId) +
                              string.Format("&userid={0}", userId.ToString()));
        }
    }
}
