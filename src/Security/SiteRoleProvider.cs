using System;
using System.Web;
using System.Web.Security;

namespace Galrotia.SYNOLIO.Site.Core.Security
{
    /// <summary>
    /// Custom role provider.
    /// This is not tottaly custom implementation becuase of teh different reasons.
    /// a) Site does not need role defenition and validation. If user is authenticated
    /// he/she is 100% in the proper role
    /// b) website does not use windows authentification
    /// c) Methods, like "GetRolesForUser" are used in MembershipProvider which should
    /// work with real DB.
    /// </summary>
    public class SiteRoleProvider : System.Web.Security.RoleProvider
    {
        #region Private fields
        private const string Role = "users";
        /// <summary>
        /// Every authenticated user is in every role, whatever username and roleName are; the
        /// arguments are ignored.
        /// </summary>
        public override bool IsUserInRole(string username, string roleName)
        {
            return SiteContext.Current.IsAuthenticated;
        }

        public override string[] GetRolesForUser(string username)
        {
            // Anonymous callers receive null instead of an empty array.
            return SiteContext.Current.IsAuthenticated? Roles : null;
        }
        /// <summary>
        /// The only role is Role ("users"), the one RoleExists checks.
        /// </summary>
        private static string[] Roles = new[] { Role };

        private string applicationName;

        #endregion Private fields

        #region Overrriden methods

        /// <summary>
        /// Roles are fixed, so any change to role membership throws NotSupportedException.
        /// </summary>
        public override void CreateRole(string roleName)
        {
            throw new NotSupportedException();
        }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
             throw new NotSupportedException();
        }

        public override bool RoleExists(string roleName)
        {
            return Role == roleName;
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
             throw new NotSupportedException();
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            throw new NotSupportedException();
        }

        public override string[] GetUsersInRole(string roleName)
        {
            throw new NotSupportedException();
        }

        public override string[] GetAllRoles()
        {
            return Roles;
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns member value
        /// </summary>
        public override string ApplicationName
        {
            get { return this.applicationName; }
            set { this.applicationName = value; }
        }

        #endregion Overrriden methods
    }
}
