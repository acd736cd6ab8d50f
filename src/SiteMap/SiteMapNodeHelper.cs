/*
 * Searches a site map node and its descendants depth first, in pre-order, and returns the first
 * node the predicate accepts, or null.
 */
using System.Web;
using System.Linq;

namespace Galrotia.SYNOLIO.Site.Core.SiteMap
{
    public static class SiteMapNodeHelper
    {
        public static SiteMapNode Find(this SiteMapNode source, System.Predicate<SiteMapNode> predicate)
        {
            if (source == null || predicate(source))
            {
                return source;
            }
            else
            {
            	// Select is lazy, so FirstOrDefault stops at the first child subtree that yields a
            	// match and never visits later siblings.
            	return source.ChildNodes.Cast<SiteMapNode>().Select(childNode => childNode.Find(predicate)).FirstOrDefault(find => find != null);
            }
        }
    }

}
