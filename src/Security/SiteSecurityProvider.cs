/*
 * Adapts the site's membership provider base to MembershipController. The account number acts as
 * the login name and the personal access code as the password. Each override turns one service
 * call into the bool, string or MembershipUser that the provider contract expects.
 */
using System.Web.Security;
using Galrotia.SYNOLIO.Site.Core.Services;
using GalroTia.Web.Security;
using Galrotia.SYNOLIO.Service.Data;

namespace Galrotia.SYNOLIO.Site.Core.Security
{
	public class SiteSecurityProvider : SecurityProviderBase
	{
		public override bool ValidateUser(string login, string password)
		{
			var status = MembershipController.ValidateUser(login, password);

			if (status != null)
			{
				// Both flags must be true. A null status also returns false.
				return status.UserExists && status.PasswordMatched;
			}

			return false;
		}

        public override string GetPassword(string username, string answer)
        {
            // The security answer is ignored. The stored access code is returned for any account
            // that exists, and null otherwise.
            var user = MembershipController.GetUserByAccountNumber(username);

            return user == null ? null : user.PersonalAccessCode;
        }
		public override bool ChangePassword(string username, string oldPassword, string newPassword)
		{
			try
			{
				MembershipController.ChangePac(username, oldPassword, newPassword);

				return true;
			}
			catch
			{
				return false;
			}
		}

		public override MembershipUser GetUser(string username, bool userIsOnline)
		{
			return CreateMembershipUser(MembershipController.GetUserByAccountNumber(username));
		}

		private MembershipUser CreateMembershipUser(User user)
		{
			// MembershipUser checks that "SiteSecurityProvider" is a registered provider name and
			// throws if it is not. The user id becomes the provider key, the user is approved and
			// not locked out, and every date is MinValue.
			return user == null ? null : new MembershipUser("SiteSecurityProvider", user.AccountNumber, user.UserId, user.Email, string.Empty, string.Empty, true, false, System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue);
		}
	}
}
