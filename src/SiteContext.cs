/*
 * Holds the site's single application context and the per-request helpers built on session, cache,
 * the thread principal and the thread culture. Initialize creates the only instance through the
 * private constructor, so Current is null until it runs. The theme and locale live in session,
 * with the defaults Red and en. The current user id is cached in session after its first lookup.
 * Payment results are cached for ten minutes under their order id, so a later request can fetch
 * what the response handler stored.
 */
using System;
using System.Web;
using GalroTia.Web;
using GalroTia.Web.Development;
using GalroTia.Development;
using GalroTia.Web.Core;
using System.Threading;
using Galrotia.SYNOLIO.Site.Core.Services;
using Galrotia.SYNOLIO.Service.Data;
using System.Globalization;

namespace Galrotia.SYNOLIO.Site.Core
{
    public class SiteContext : AppContext
    {
		private const string SessionKeyLocale = "Locale";
		private const string SessionKeyTheme = "Theme";
	    private const string DefaultTheme = "Red";
		private const string DefaultLocale = "en";
        private const string CacheKeyPaymentResult = "PR";

        #region Context
        private static SiteContext _current;
        /// <summary>
        /// Gets a reference to the current SiteContext.
        /// </summary>
        public static new SiteContext Current
        {
            get { return _current; }
            set
            {
                // Setting the base AppContext.CurrentApp as well makes both static references
                // point to the same instance.
                _current = value;
                AppContext.CurrentApp = value;
            }
        }
        #endregion

        #region Properties
		public string Theme
		{
			// The ?? operator binds tighter than ?:, so both a missing session and a missing theme
			// key fall back to Red.
			get { return Session == null ? DefaultTheme : (string)Session.Get(SessionKeyTheme) ?? DefaultTheme; }
			set { Session.Save(SessionKeyTheme, value); }
		}

        /// <summary>
        /// Provides the account number for current user
        /// </summary>
        public string CurrentAccountNumber
        {
            // Under SiteSecurityProvider the identity name is the account number.
            get { return Thread.CurrentPrincipal.Identity.Name; }
        }

        /// <summary>
        /// Determines whether current user is authenticated
        /// </summary>
        public bool IsAuthenticated
        {
            get { return Thread.CurrentPrincipal.Identity.IsAuthenticated; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SiteContext with the specified provider.
        /// </summary>
        /// <param name="provider">An implementation of the IApplicationObjectsProvider that will provide the access to server environment.</param>
        private SiteContext(IApplicationObjectsProvider provider)
            : base(provider)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes the context of current web site.
        /// </summary>
		public static void Initialize()
		{
			try
			{
                Current = new SiteContext(new WebProvider());

				Localizator.RegisterLocalization(typeof(MembershipError), "MembershipErrorEnum");

				Log.Site.AddMessage(GalroTia.Logging.Severity.Info, HttpContext.GetGlobalResourceObject("LogMessages", "ApplicationStartInfo") as string);
			}
			catch (Exception ex)
			{
				// The error is logged and then rethrown, so a failed initialisation still stops
				// the application from starting.
				Log.Site.AddMessage(GalroTia.Logging.Severity.Error, HttpContext.GetGlobalResourceObject("LogMessages", "StartSiteError") as string, ex);

				throw;
			}
        }

        public void SavePaymentResult(RedirectPayment payment)
        {
            // Cache.Add does not overwrite an existing key, so saving the same order again within
            // ten minutes keeps the first result. The entry expires at a fixed ten minutes, with
            // no sliding expiration.
            HttpContext.Current.Cache.Add(CacheKeyPaymentResult + payment.OrderId, payment, null, DateTime.Now.AddMinutes(10), System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.High, null);
        }

        public RedirectPayment GetPaymentResult(string key)
        {
            // Returns null when the key was never saved, has expired or was evicted.
            return (RedirectPayment)HttpContext.Current.Cache.Get(CacheKeyPaymentResult + key);
        }

        public AccountInfoRequest CreateRequest(int count, int startIndex)
        {
            return new AccountInfoRequest(Current.CurrentAccountNumber, count, startIndex);
        }

        public User GetCurrentUser()
        {
            return MembershipController.GetUserByAccountNumber(CurrentAccountNumber);
        }

        public int CurrentUserId
        {
            get
            {
                // Only the first read per session looks up the user. Later reads return the cached
                // id until ResetCurrentUserId clears it.
                if (HttpContext.Current.Session["CurrentUserId"] == null)
                {
                    HttpContext.Current.Session["CurrentUserId"] = GetCurrentUser().UserId;
                }

                return (int)HttpContext.Current.Session["CurrentUserId"];
            }
            set
            {
                HttpContext.Current.Session["CurrentUserId"] = value;
            }
        }

        public void ResetCurrentUserId()
        {
            HttpContext.Current.Session["CurrentUserId"] = null;
        }

		public void SetUserLocale(string locale)
		{
			// A blank argument reuses the locale saved in session, while a non-blank one is saved
			// and used. With nothing saved either way, the code falls back to "en".
			if (string.IsNullOrWhiteSpace(locale)) locale = (string)Session.Get(SessionKeyLocale);
			else Session.Save(SessionKeyLocale, locale);

			locale = string.IsNullOrWhiteSpace(locale) ? DefaultLocale : locale;

			// The currency symbol is always the euro sign, whatever the locale.
			SetUserLocale(locale, "€");
		}

		private void SetUserLocale(string cultureName, string currencySymbol)
		{
			try
			{
				// A CultureInfo created with new is writable, so its formats can be changed.
				// CurrencyNegativePattern 1 places the sign before the symbol, so minus five shows
				// as "-€5.00".
				var culture = new CultureInfo(cultureName)
				{
					DateTimeFormat = 
					{
						ShortDatePattern = "dd-MMM-yyyy",
						DateSeparator = "-"
					},
					NumberFormat = 
					{
						CurrencyNegativePattern = 1
					}
				};

				if (!String.IsNullOrEmpty(currencySymbol))
					culture.NumberFormat.CurrencySymbol = currencySymbol;
				
				Thread.CurrentThread.CurrentCulture = culture;
				Thread.CurrentThread.CurrentUICulture = culture;
			}
			catch { }
		}

        #endregion
    }
}
