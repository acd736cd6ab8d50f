/*
 * Enumerates payment kinds; Redirect, with value zero, is the only member.
 */
namespace Galrotia.SYNOLIO.Site.Core.Realex
{
    public enum PaymentType
    {
        Redirect
    }
}
