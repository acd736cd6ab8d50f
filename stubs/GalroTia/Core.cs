// Stand-in for the maker's GalroTia framework (not served): GalroTia.Core and GalroTia.Collection,
// only the members the site's core library calls.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Web;

namespace GalroTia.Core
{
    /// <summary>
    /// Facts about the running application, taken from the assembly it was initialized with.
    /// </summary>
    public static class AppInfo
    {
        private const string DataFolder = "App_Data";
        private static Assembly assembly;

        public static void Initilaize(Assembly applicationAssembly)
        {
            assembly = applicationAssembly;
        }

        public static Version Version
        {
            get { return assembly.GetName().Version; }
        }

        /// <summary>
        /// The application's own data folder: App_Data under the application's base folder (the
        /// site's root when ASP.NET hosts it).
        /// </summary>
        public static string ApplicationDataPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFolder); }
        }
    }
}

namespace GalroTia.Collection
{
    public static class NameValueCollectionExtensions
    {
        /// <summary>
        /// A missing or unparsable value is false.
        /// </summary>
        public static bool GetBool(this NameValueCollection collection, string key)
        {
            bool value;
            return bool.TryParse(collection[key], out value) && value;
        }
    }

    public static class UrlPath
    {
        /// <summary>
        /// Turns an application-relative URL ("~/ContactUs.aspx") into the application-absolute
        /// one ("/site/ContactUs.aspx"); any other URL is returned as it is.
        /// </summary>
        public static string ResolveUrl(string url)
        {
            if (url == null || !url.StartsWith("~/"))
            {
                return url;
            }
            return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + url.Substring(1);
        }
    }
}
