/*
 * Filters the child nodes that the XML site map returns, so menus list only pages the current
 * configuration allows. The page URLs are resolved once per provider instance, while the
 * database-type and contact settings are read again on every call. Each filtering step builds a
 * new collection from the previous one: configured hidden pages go first, then the registration
 * page or the NoPAC page, then Contact Us.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using Galrotia.SYNOLIO.Site.Core.Configuration;
using GalroTia.Collection;

namespace Galrotia.SYNOLIO.Site.Core.SiteMap
{
    /// <summary>
    /// Represents custom provider for application's site map.
    /// </summary>
    public class SiteMapProvider : System.Web.XmlSiteMapProvider
    {
        #region Private fields

        private readonly string contactUsUrl;
        private readonly string registerPageUrl;
        private readonly string noPacPageUrl;

        #endregion Private fields

        #region Constructor
        
        /// <summary>
        /// The URLs are resolved to app-rooted paths so they can be compared directly with
        /// SiteMapNode.Url.
        /// </summary>
        public SiteMapProvider()
        {
            contactUsUrl = UrlPath.ResolveUrl("~/ContactUs.aspx");
            registerPageUrl = UrlPath.ResolveUrl("~/Register.aspx");
            noPacPageUrl = UrlPath.ResolveUrl("~/NoPAC.aspx");
        }

        #endregion Constructor

        #region Overrriden methods

        /// <summary>
        /// Retrieves the SiteMapNodeCollectio.
        /// </summary>
        /// <param name="node">The requested SiteMapNode.</param>
        /// <returns>
        /// A SiteMapNodeCollection that represents the immediate child nodes of the specified SiteMapNode.
        /// </returns>
        public override System.Web.SiteMapNodeCollection GetChildNodes(System.Web.SiteMapNode node)
        {
            SiteMapNodeCollection siteMap =  base.GetChildNodes(node);

            // This wraps the unfiltered collection from the base provider, and later reassignments
            // of siteMap do not change it.
            var nodes = siteMap.Cast<SiteMapNode>();

            //hide hidden pages in sitemap
            var databaseType = DatabaseTypeSettings.GetSettings();
            // Hidden pages are removed only when the configured type equals ActiveDatabaseType
            // exactly, by ordinary case-sensitive string equality.
            if (databaseType.Type == AppSettings.ActiveDatabaseType)
            {
                var hide = new HashSet<HiddenPageElement>(databaseType.HiddenPages.Cast<HiddenPageElement>());
                // A node is kept only if no hidden page's SiteMapNodeUrl equals its Url.
                var filteredSitemap = siteMap.Cast<SiteMapNode>().Where(e => hide.All(f => f.SiteMapNodeUrl != e.Url)).ToArray();
                siteMap = new SiteMapNodeCollection(filteredSitemap);
            }

            //NoPAC page
            if (AppSettings.IsCustomerRegistrationMandatory)
            {
                // Exactly one of the two pages is removed: NoPAC when registration is mandatory,
                // Register otherwise.
                var filteredSitemap = siteMap.Cast<SiteMapNode>().Where(e => e.Url != noPacPageUrl).ToArray();
                siteMap = SiteMapNodeCollection.ReadOnly(new SiteMapNodeCollection(filteredSitemap));
            }
            else
            {
                var filteredSitemap = siteMap.Cast<SiteMapNode>().Where(e => e.Url != registerPageUrl).ToArray();
                siteMap = SiteMapNodeCollection.ReadOnly(new SiteMapNodeCollection(filteredSitemap));
            }

            //Contact Us page
            var contactUsSettings = ContactUsSettings.GetSettings();
            if (contactUsSettings.ShowContactUs)
            {
                return siteMap;
            }
            else
            {
                // The check runs on the unfiltered nodes, and both branches return a read-only
                // collection.
                if (nodes.Any(e => e.Url == contactUsUrl))
                {
                    var filteredSitemap = siteMap.Cast<SiteMapNode>().Where(e => e.Url != contactUsUrl).ToArray();
                    return SiteMapNodeCollection.ReadOnly(new SiteMapNodeCollection(filteredSitemap));
                }
                else
                {
                    return siteMap;
                }
            }
        }

        #endregion Overrriden methods
    }
}
