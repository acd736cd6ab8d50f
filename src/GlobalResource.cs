/*
 * Delegates for resource lookup: global by class and key, local by key.
 */
namespace Galrotia.SYNOLIO.Site.Core
{
    public delegate object GlobalResource(string className, string resourceKey);
    public delegate object LocalResource(string resourceKey);
}
