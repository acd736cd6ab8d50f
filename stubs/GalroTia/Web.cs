// Stand-in for the maker's GalroTia framework (not served): GalroTia.Web, GalroTia.Web.Core,
// GalroTia.Web.Development and GalroTia.Development, only the members the site's core library calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GalroTia.Web.Development;

namespace GalroTia.Development
{
    /// <summary>
    /// Records which global resource class localizes the values of an enum.
    /// </summary>
    public static class Localizator
    {
        private static readonly Dictionary<Type, string> Localizations = new Dictionary<Type, string>();

        public static void RegisterLocalization(Type enumType, string resourceClassKey)
        {
            lock (Localizations)
            {
                Localizations[enumType] = resourceClassKey;
            }
        }
    }
}

namespace GalroTia.Web.Development
{
    /// <summary>
    /// Gives an application context the objects of its host.
    /// </summary>
    public interface IApplicationObjectsProvider
    {
        /// <summary>
        /// The current user's session; null when there is none.
        /// </summary>
        ISessionStore Session { get; }
    }

    public interface ISessionStore
    {
        object Get(string key);
        void Save(string key, object value);
    }
}

namespace GalroTia.Web
{
    public abstract class AppContext
    {
        private readonly IApplicationObjectsProvider provider;

        protected AppContext(IApplicationObjectsProvider provider)
        {
            this.provider = provider;
        }

        public static AppContext CurrentApp { get; set; }

        /// <summary>
        /// The current request's session; null when the request has none.
        /// </summary>
        public ISessionStore Session
        {
            get { return provider.Session; }
        }
    }

    /// <summary>
    /// The application objects of the current HttpContext.
    /// </summary>
    public class WebProvider : IApplicationObjectsProvider, ISessionStore
    {
        public ISessionStore Session
        {
            get { return HttpContext.Current == null || HttpContext.Current.Session == null ? null : this; }
        }

        public object Get(string key)
        {
            return HttpContext.Current.Session[key];
        }

        public void Save(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }
    }

    /// <summary>
    /// Builds a URL-encoded query string such as "a=1&amp;b=2".
    /// </summary>
    public class QueryStringBuilder
    {
        private readonly List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();

        public void Add(string name, string value)
        {
            pairs.Add(new KeyValuePair<string, string>(name, value));
        }

        public override string ToString()
        {
            return string.Join("&", pairs.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value)));
        }
    }
}

namespace GalroTia.Web.Core
{
    public class RedirectorBase
    {
        /// <summary>
        /// The absolute URL of an application-relative URL ("~/Account/Default.aspx") for the
        /// current request.
        /// </summary>
        public static string GetFullUrl(string url)
        {
            return GetAbsoluteUrl(GalroTia.Collection.UrlPath.ResolveUrl(url));
        }

        /// <summary>
        /// Puts the current request's scheme and host before an application-absolute path.
        /// </summary>
        public static string GetAbsoluteUrl(string path)
        {
            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + path;
        }

        protected static string IdQueryString(string id)
        {
            return "?id=" + HttpUtility.UrlEncode(id);
        }

        protected static string IdQueryString(int id)
        {
            return IdQueryString(id.ToString());
        }
    }
}
