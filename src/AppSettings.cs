using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using Galrotia.SYNOLIO.Site.Core.Configuration;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Realex;
using Galrotia.SYNOLIO.Site.Core.Services;
using System.Diagnostics;
using GalroTia.Collection;
using GalroTia.Core;

namespace Galrotia.SYNOLIO.Site.Core
{
    /// <summary>
    /// Represents wrapper for all global settings.
    /// </summary>
    public static class AppSettings
    {
        #region Constants
        /// <summary>
        /// Defaults used only when no membership settings come back from the service.
        /// </summary>
        private const int RegistrationLinkExpireDaysDefault = 14;
        private const int RegistrationMaxAttemptsDefault = 5;
        /// <summary>
        /// The default accepts only 4 to 7 digits, for example "1234" but not "12a4" or "12345678".
        /// </summary>
        private const string PasswordStrengthRegularExpressionDefault = @"^[\d]{4,7}$";
        private const string Logs = "Logs";
        private const string KeyResource = "Resource";
        #endregion Constants

        #region Properties
        /// <summary>
        /// Indicates whether SSL connection should be used for login process.
        /// </summary>
        public static bool IsSSLRequired { get; set; }

        /// <summary>
        /// Gets custom Logs location. 
        /// </summary>
        public static string LogsPath { get; private set; }

        /// <summary>
        /// Indicates whether exception should be shown to user or just standard message should 
        /// be shown.
        /// </summary>
        public static bool ShowException { get; private set; }

        /// <summary>
        /// Indicates wheter split balances are handled by service layer.
        /// </summary>
        public static bool SplitBalances { get; private set; }

        /// <summary>
        /// Payment type set to the application
        /// </summary>
        public static PaymentType PaymentType { get; set; } = PaymentType.Redirect;

        /// <summary>
        /// Realex registred url address used as callback by the Realex service to finish payment
        /// regardless user's reply.
        /// </summary>
        public static string RealexRedirectPaymentPostBackUrl { get; set; }

        /// <summary>
        /// Realex payment maximum amount
        /// </summary>
        public static int RealexPaymentMaxAmount { get; set; }

        /// <summary>
        /// Realex payment minimum amount
        /// </summary>
        public static int RealexPaymentMinAmount { get; set; }

        /// <summary>
        /// Gets WCF connection type. Can be "LocalMachine" or "Server"
        /// </summary>
        public static string WcfConnection { get; private set; }

        /// <summary>
        /// Gets remote endpoint if WCF connection type is "Server"
        /// </summary>
        public static string WcfConnectionPoint { get; private set; }

        /// <summary>
        /// Gets some supporting information about assembly and file versions.
        /// </summary>
        public static Version AppVersion { get; private set; }

        /// <summary>
        /// Gets all available cultures.
        /// </summary>
        public static string[] Languages { get; private set; }

        /// <summary>
        /// Gets ContactUs section from web.config with possibility after that to update
        /// show values, so after application restart section in web.config will be
        /// updated automatically.
        /// </summary>
        public static ContactUsSettings ContactUs { get; private set; }

        /// <summary>
        /// Gets DatabaseType from web.config to check its visibility.
        /// </summary>
        public static DatabaseTypeSettings DatabaseType { get; private set; }

        /// <summary>
        /// Gets info about current selected configuration.
        /// </summary>
        public static string ActiveDatabaseType { get; private set; }

        /// <summary>
        /// The personal details settigs section gets from the web.config section.
        /// </summary>
        public static PersonalDetailsSettings PersonalDetails { get; private set; }

        /// <summary>
        /// A value indicating whether the customer registration is mandatory or not.
        /// </summary>
        public static bool IsCustomerRegistrationMandatory { get; private set; }

        /// <summary>
        /// Value indicating how long customer will be able to finish the registration after
        /// receiving registration link in email.
        /// </summary>
        public static int RegistrationLinkExpireDays { get; private set; }

        /// <summary>
        /// Maximum system defined grid items per page.
        /// </summary>
        public static int GridItemsPerPage { get; private set; }

        /// <summary>
        /// Time in minutes after which message for saving this site as App in iPhone screen
        /// should be shown.
        /// </summary>
        public static int IPhonePromptToSaveAsAppMinutes { get; private set; }

        /// <summary>
        /// Value indicating the maximum number of attemps a customer has if he tries to register.
        /// </summary>
        public static int RegistrationMaxAttempts { get; private set; }

        /// <summary>
        /// Value keeping the custom membership settings.
        /// </summary>
        public static MembershipSettings Membership { get; private set; }

        /// <summary>
        /// Value that indicates the regualr expression used for the membership password.
        /// </summary>
        public static string PasswordStrengthRegularExpression { get; private set; }

        /// <summary>
        /// This properety is public message about error that will be displayed to user.
        /// </summary>
        public static string MessageSystemError
        {
            get { return string.Format((string)HttpContext.GetGlobalResourceObject(KeyResource, "TextSystemFail"), AdministrationEmail); }
        }

        /// <summary>
        /// This properety is public message about success that will be displayed to user.
        /// </summary>
        public static string MessageSuccess
        {
            get { return (string)HttpContext.GetGlobalResourceObject(KeyResource, "TextSuccess"); }
        }

        /// <summary>
        /// This properety is current path of application,for example E:\Project.
        /// </summary>
        public static string CurrentPath { get; private set; }

        /// <summary>
        ///Applicatin url consist of domain and app virtual directory
        /// </summary>
        public static string ApplicationAbsoluteUrl
        {
            get { return HttpContext.Current.Request.Url.Host + ApplicationUrl; }
        }

        /// <summary>
        /// This properety is application url,for example "/SYNOLIO.Site".
        /// </summary>
        public static string ApplicationUrl { get; private set; }

        /// <summary>
        /// This properety is mail settings for administration.
        /// </summary>
        public static string AdministrationEmail { get; private set; }

        /// <summary>
        /// This property is a validation regular expression for account numbers.
        /// </summary>
        public static string ValidationAccountNumberRegularExpression { get; private set; }

        /// <summary>
        /// Vat rate value
        /// </summary>
        public static string VATRate { get; private set; }

        /// <summary>
        /// Path to image files
        /// </summary>
        public static string ImagesUrl
        {
            get { return ApplicationUrl.TrimEnd('/') + "/Images/"; }
        }

        /// <summary>
        /// Path to flags
        /// </summary>
        public static string FlagsUrl
        {
            get { return ImagesUrl + "Flags/"; }
        }

        /// <summary>
        /// Path to style sheet files
        /// </summary>
        public static string CssUrl
        {
            get { return ApplicationUrl.TrimEnd('/') + "/Styles/"; }
        }

        /// <summary>
        /// Custom target used on site links
        /// </summary>
        public static string CustomLinkTarget { get; private set; }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Runs once per application domain on first use of any member; an exception here makes the
        /// type unusable until the domain restarts.
        /// </summary>
        static AppSettings()
        {
            //Initialize
            AppInfo.Initilaize(typeof(AppSettings).Assembly);
            AppVersion = AppInfo.Version;
            LogsPath = Path.Combine(AppInfo.ApplicationDataPath, Logs);
            // Exposes the log folder to the process environment so logging configuration can refer
            // to it by name.
            Environment.SetEnvironmentVariable("APPLOGS", LogsPath);

            var appSettings = ConfigurationManager.AppSettings;
            RealexRedirectPaymentPostBackUrl = appSettings["RealexRedirectPaymentPostBackUrl"];
            ShowException = appSettings.GetBool("ShowException");
            SplitBalances = appSettings.GetBool("SplitBalances");
            // A missing "Languages" key makes the indexer return null and this Split throws,
            // failing the whole type initializer. Any of ',', ';' or '|' separates entries, so
            // "en,fr|de" gives three entries.
            Languages = appSettings["Languages"].Split(new[] { ',', ';', '|' });
            WcfConnection = appSettings["Connection"];
            WcfConnectionPoint = appSettings["ConnectionPoint"];
            CurrentPath = HttpRuntime.AppDomainAppPath;
            ApplicationUrl = HttpRuntime.AppDomainAppVirtualPath;
            AdministrationEmail = appSettings["AdministrationEmail"];
            VATRate = appSettings["VATRate"];
            ContactUs = ContactUsSettings.GetSettings();
            DatabaseType = DatabaseTypeSettings.GetSettings();
            ActiveDatabaseType = appSettings["ActiveDatabaseType"];
            PersonalDetails = PersonalDetailsSettings.GetSettings();

            IsCustomerRegistrationMandatory = appSettings.GetBool("IsCustomerRegistrationMandatory");
            // Needs the membership service to be reachable while this type initializes.
            Membership = MembershipController.GetMembershipSettings();
            if (Membership == null)
            {
                RegistrationLinkExpireDays = RegistrationLinkExpireDaysDefault;
                RegistrationMaxAttempts = RegistrationMaxAttemptsDefault;
                PasswordStrengthRegularExpression = PasswordStrengthRegularExpressionDefault;
            }
            else
            {
                // Only the whole-day part of the expiry interval is kept, so 36 hours becomes 1
                // day.
                RegistrationLinkExpireDays = Membership.RegistrationConfirmationLinkExpiration.Days;
                RegistrationMaxAttempts = Membership.MaxInvalidRegistrationAttempts;
                PasswordStrengthRegularExpression = Membership.PasswordStrengthRegularExpression;
            }
            ValidationAccountNumberRegularExpression = appSettings["ValidationAccountNumberRegularExpression"];
            bool isSSLRequired;
            // A missing or unparsable value means SSL is not required.
            if (!bool.TryParse(appSettings["IsSSLRequired"], out isSSLRequired))
            {
                isSSLRequired = false;
            }
            IsSSLRequired = isSSLRequired;
            int itemsPerPage;
            // When the key is missing or not an integer, GridItemsPerPage stays 0 rather than
            // taking a default.
            if (int.TryParse(appSettings["GridItemsPerPage"], out itemsPerPage))
            {
                GridItemsPerPage = itemsPerPage;
            }
            int iphonePromptToSaveAs;
            // Same as above: an unparsable value leaves the prompt delay at 0 minutes.
            if (int.TryParse(appSettings["IPhonePromptToSaveAsAppMinutes"], out iphonePromptToSaveAs))
            {
                IPhonePromptToSaveAsAppMinutes = iphonePromptToSaveAs;
            }
            CustomLinkTarget = appSettings["CustomLinkTarget"];
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Gets the WCF endpoint
        /// </summary>
        /// <param name="serviceName">The name of the service</param>
        /// <returns>Returns the WCF endpoint</returns>
        public static string GetWcfEndPoint(string serviceName)
        {
            return string.Format("{0}://{1}/SYNOLIO/{2}", (WcfConnection == "LocalMachine" ? "net.pipe" : "net.tcp"), WcfConnectionPoint, serviceName);
        }

        /// <summary>
        /// Returns some tracing information about current request.
        /// </summary>
        public static string GetFullTraceInfo()
        {
            // Needs a current HTTP request, because HttpContext.Current is dereferenced directly.
            return string.Format("Trace info \n AppVerssion={0} \n Url={1} \n Referer = {2} UserId={3} \n  ",
                                 AppVersion, HttpContext.Current.Request.Url,
                                 HttpContext.Current.Request.UrlReferrer != null ? HttpContext.Current.Request.UrlReferrer.ToString() : string.Empty,
                                 System.Threading.Thread.CurrentPrincipal.Identity.Name);
        }
        #endregion Methods
    }
}
