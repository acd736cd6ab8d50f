/*
 * Static front over the membership WCF service. Each method builds a new client through Create,
 * runs one operation through ServiceInvoker.Using and copies the reply into a local captured by
 * the lambda. Most methods pass failures through Convert, so a ServerException that wraps a
 * FaultException<MembershipError> reaches the caller as that typed fault. GetCounties,
 * CheckClientVersion, GetUserByAccountNumber, GetContactDetails, GetForgotLink and
 * RemoveConfirmationLink let exceptions propagate unconverted.
 */
using System;
using System.ServiceModel;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.MembershipService;
using GalroTia.ServiceModel;

namespace Galrotia.SYNOLIO.Site.Core.Services
{
    public static class MembershipController
    {
        private const string ServiceName = "MembershipService";
        /// <summary>
        /// Computed once, when the type is first used, by appending AppSettings.WcfConnection to
        /// the service name. A later change to that setting has no effect on this value.
        /// </summary>
        private static readonly string EndpointConfigurationName = ServiceName + AppSettings.WcfConnection;
        /// <summary>
        /// Pairs the endpoint configuration name with the address that AppSettings.GetWcfEndPoint
        /// returns for the same service name. It is passed as a factory, so each call gets its own
        /// client.
        /// </summary>
        private static MembershipServiceClient Create()
        {
            return new MembershipServiceClient(EndpointConfigurationName, AppSettings.GetWcfEndPoint(ServiceName));
        }

        public static County[] GetCounties()
        {
            County[] result = null;
            // The local needs a starting value because the compiler cannot tell whether the lambda
            // runs before the return reads it. If no assignment is made, null is returned.
            ServiceInvoker.Using(Create, client => result = client.GetCounties());
            return result;
        }

        public static bool CheckClientVersion(Version version)
        {
            bool result = false;
            ServiceInvoker.Using(Create, client => result = client.CheckClientVersion(version));
            return result;
        }

        public static User GetUserByAccountNumber(string accountNumber)
        {
            User result = null;
            ServiceInvoker.Using(Create, client => result = client.GetUserByAccountNumber(accountNumber));
            return result;
        }

        public static ContactDetails GetContactDetails(string accountNumber)
        {
            ContactDetails result = null;
            ServiceInvoker.Using(Create, client => result = client.GetContactDetailsByAccountNumber(accountNumber));
            return result;
        }

        public static Guid CreateForgotLink(int userId)
        {
            // Exceptions from the service call are handed to Convert and rethrown. The same
            // wrapper repeats in every method that follows.
            try
            {
                Guid result = Guid.Empty;
                ServiceInvoker.Using(Create, client => result = client.CreateForgotLink(userId));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static Guid CreateRegistrationConfirmationLink(int userId)
        {
            try
            {
                Guid result = Guid.Empty;
                ServiceInvoker.Using(Create, client => result = client.CreateRegistrationConfirmationLink(userId));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static void UpdateUserRegistrationStatus(User user)
        {
            try
            {
                ServiceInvoker.Using(Create, client => client.UpdateUserRegistrationStatus(user));
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static void Save(User user)
        {
            try
            {
                ServiceInvoker.Using(Create, client => client.SaveUser(user));
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static void Save(ContactDetails contactDetails)
        {
            try
            {
                ServiceInvoker.Using(Create, client => client.SaveContactDetails(contactDetails));
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static int GetForgotUserId(Guid forgotId)
        {
            try
            {
                int result = 0;
                ServiceInvoker.Using(Create, client => result = client.GetForgotUserId(forgotId));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        /// <summary>
        /// Unlike its neighbours, this lookup has no Convert wrapper, so a wrapped membership fault
        /// arrives as the original ServerException.
        /// </summary>
        public static ForgotLink GetForgotLink(Guid forgotId)
        {
            ForgotLink forgotLink = null;
            ServiceInvoker.Using(Create, client => forgotLink = client.GetForgotLink(forgotId));
            return forgotLink;
        }

        public static RegistrationConfirmationLink GetRegistrationConfirmationLink(Guid registrationConfirmationLinkId)
        {
            try
            {
                RegistrationConfirmationLink result = null;
                ServiceInvoker.Using(Create, client => result = client.GetRegistrationConfirmationLink(registrationConfirmationLinkId));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static RegistrationConfirmationLink GetRegistrationConfirmationLinkForUser(int userId)
        {
            try
            {
                RegistrationConfirmationLink result = null;
                ServiceInvoker.Using(Create, client => result = client.GetRegistrationConfirmationLinkForUser(userId));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static User GetRegistrationConfirmationUser(int userId)
        {
            try
            {
                User result = null;
                ServiceInvoker.Using(Create, client => result = client.GetRegistrationConfirmationUser(userId));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static MembershipSettings GetMembershipSettings()
        {
            try
            {
                MembershipSettings result = null;
                ServiceInvoker.Using(Create, client => result = client.GetMembershipSettings());
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static bool UnregisterUsersWithExpiredLinks(Guid registrationConfirmationLinkId, string registrationStatusReason)
        {
            try
            {
                bool result = false;
                ServiceInvoker.Using(Create, client => result = client.UnregisterUsersWithExpiredLinks(registrationConfirmationLinkId, registrationStatusReason));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static void ChangePac(string accountNumber, string oldPac, string newPac)
        {
            try
            {
                ServiceInvoker.Using(Create, client => client.ChangePac(accountNumber, oldPac, newPac));
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static bool IsValidPassword(string password)
        {
            try
            {
                bool result = false;
                ServiceInvoker.Using(Create, client => result = client.IsValidPassword(password));
                return result;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        /// <summary>
        /// Performs two separate service calls on separate clients, so there is no shared
        /// transaction. If removing the link fails, the new status is already saved. Save converts
        /// its own errors, and converting again leaves a FaultException unchanged because it is not
        /// a ServerException.
        /// </summary>
        public static void ConfirmRegistrationAndRemoveLink(User user, int newRegistrationStatusId)
        {
            try
            {
                // The caller's User object is changed in place before saving, so it keeps the new
                // status even when the save throws.
                user.RegistrationStatusId = newRegistrationStatusId;
                Save(user);
                // RemoveConfirmationLink has no conversion of its own; here its errors are
                // converted by the surrounding catch.
                RemoveConfirmationLink(user.UserId);
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        /// <summary>
        /// Called directly, this method rethrows service errors unconverted.
        /// </summary>
        public static void RemoveConfirmationLink(int userId)
        {
            ServiceInvoker.Using(Create, client => client.RemoveRegistrationConfirmationLink(userId));
        }

        public static void RestorePac(int userId, string newPac)
        {
            try
            {
                ServiceInvoker.Using(Create, client => client.RestorePac(userId, newPac));
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        public static UserValidationStatus ValidateUser(string accountNumber, string password)
        {
            try
            {
                UserValidationStatus userValidationStatus = null;
                ServiceInvoker.Using(Create, client => userValidationStatus = client.ValidateUser(accountNumber, password));
                return userValidationStatus;
            }
            catch (Exception ex)
            {
                throw Convert(ex);
            }
        }

        /// <summary>
        /// Unwraps only one case: a ServerException whose Error is UnknownError and whose inner
        /// exception is a FaultException&lt;MembershipError&gt;. Every other exception, including
        /// other ServerErrors and other inner types, is returned as given.
        /// </summary>
        private static Exception Convert(Exception ex)
        {
            var fex = ex as ServerException;
            if (
                fex != null
                && fex.Error == ServerError.UnknownError
                && fex.InnerException != null
                && fex.InnerException is FaultException<MembershipError>
                )
            {
                // The typed fault is handed back so callers can catch
                // FaultException<MembershipError> and read the membership error detail.
                return fex.InnerException;
            }
            return ex;
        }
    }
}
