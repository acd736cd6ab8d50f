/*
 * Builds the site's emails from global resource strings, with placeholders filled by
 * string.Format. The payment confirmation is sent at once through Smtp. The two registration
 * emails are returned for the caller to send. Generate asks the service for a new confirmation
 * link on every call. Resend builds the same message around a link that already exists.
 */
using System;
using Galrotia.SYNOLIO.Site.Core.Configuration;
using System.Net.Mail;
using System.Web.UI;
using Galrotia.SYNOLIO.Service.Data;
using System.Web;
using GalroTia.Web.Core;

namespace Galrotia.SYNOLIO.Site.Core.Services
{
    public class EmailService
    {
        public static void GenerateRealexPaymentRedirectConfirmationEmail(string accountNumber, string paymentTotal, string balanceAmount)
        {            
            var user = MembershipController.GetUserByAccountNumber(accountNumber);      
            // Placeholders: {0} is the account number, {1} the payment total and {2} the balance,
            // both already formatted as strings by the caller.
            string confirmBody = string.Format((string)HttpContext.GetGlobalResourceObject("EmailMessages", "RealexPaymentConfirmationEmailBody"), accountNumber, paymentTotal, balanceAmount);
            var confimEmail = new MailMessage(AppSettings.AdministrationEmail, user.Email, (string)HttpContext.GetGlobalResourceObject("EmailMessages", "RealexPaymentConfirmationEmailSubject"), confirmBody);
            Smtp.Send(confimEmail);
        }     

        public static MailMessage GenerateRegistrationConfirmationEmail(User user)
        {
            // Each call requests a fresh link id. To reuse a link already issued, call
            // ResendRegistrationConfirmationEmail with it.
            var registrationConfirmationLink = MembershipController.CreateRegistrationConfirmationLink(user.UserId);
            var pageUrl = Redirector.GetRegistrationConfirmationPageUrl(registrationConfirmationLink);
            // ResolveUrl turns a "~/" path into one rooted at the application, and that path is
            // then passed to GetAbsoluteUrl.
            var url = RedirectorBase.GetAbsoluteUrl(new Control().ResolveUrl(pageUrl));
            // Placeholders: {0} is the account number and {1} the confirmation URL.
            var registrationBody = string.Format((string)HttpContext.GetGlobalResourceObject("Resource", "RegistrationEmailBody"), user.AccountNumber, url);

            return new MailMessage(AppSettings.AdministrationEmail, user.Email, (string)HttpContext.GetGlobalResourceObject("Resource", "RegistrationEmailSubject"), registrationBody);
        }


        public static MailMessage ResendRegistrationConfirmationEmail(User user, RegistrationConfirmationLink link)
        {
            var pageUrl = Redirector.GetRegistrationConfirmationPageUrl(link.Id);
            var url = RedirectorBase.GetAbsoluteUrl(new Control().ResolveUrl(pageUrl));

            var registrationBody = String.Format((string)HttpContext.GetGlobalResourceObject("Resource", "RegistrationEmailBody"), user.AccountNumber, url);
            return new MailMessage(AppSettings.AdministrationEmail, user.Email, (string)HttpContext.GetGlobalResourceObject("Resource", "RegistrationEmailSubject"), registrationBody);
        }
    }
}
