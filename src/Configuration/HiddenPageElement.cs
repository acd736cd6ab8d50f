/*
 * Maps one configuration element with a single required attribute, SiteMapNodeUrl, which is read
 * and written by name through the base element's property bag.
 */
using System.Configuration;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
    public class HiddenPageElement : ConfigurationElement
    {
        private const string PropertySiteMapNodeUrl = "SiteMapNodeUrl";

        [ConfigurationProperty(PropertySiteMapNodeUrl, IsRequired = true)]
        public string SiteMapNodeUrl
        {
            get { return (string) this[PropertySiteMapNodeUrl]; }
            set { this[PropertySiteMapNodeUrl] = value; }
        }
    }
}
