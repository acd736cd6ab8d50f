/*
 * Data contracts of the membership service, carriers with no logic: a user and its contact
 * details, the answer to a credential check, the settings for registration and passwords, the
 * fault detail MembershipError, the two kinds of link a user is sent (each keyed by a Guid and
 * stamped with its creation time), and the counties.
 */
using System;
using System.Runtime.Serialization;

namespace Galrotia.SYNOLIO.Service.Data
{
    [DataContract]
    public class User
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string AccountNumber { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string PersonalAccessCode { get; set; }

        [DataMember]
        public int RegistrationStatusId { get; set; }
    }

    [DataContract]
    public class UserValidationStatus
    {
        [DataMember]
        public bool UserExists { get; set; }

        [DataMember]
        public bool PasswordMatched { get; set; }
    }

    [DataContract]
    public class MembershipSettings
    {
        /// <summary>
        /// DataContractSerializer writes a TimeSpan as an XML duration, so one day travels as P1D
        /// and two hours as PT2H.
        /// </summary>
        [DataMember]
        public TimeSpan RegistrationConfirmationLinkExpiration { get; set; }

        [DataMember]
        public int MaxInvalidRegistrationAttempts { get; set; }

        [DataMember]
        public string PasswordStrengthRegularExpression { get; set; }
    }

    /// <summary>
    /// Why the membership service refused an operation: the detail of its faults.
    /// </summary>
    [DataContract]
    public enum MembershipError
    {
        /// <summary>
        /// Every member is marked EnumMember, so values travel by name, not by number: renaming one
        /// changes the wire value, while reordering them does not.
        /// </summary>
        [EnumMember]
        UserNotFound,

        [EnumMember]
        WrongPac,

        [EnumMember]
        PacTooWeak,

        [EnumMember]
        LinkNotFound
    }

    [DataContract]
    public class ForgotLink
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public DateTime Created { get; set; }
    }

    [DataContract]
    public class RegistrationConfirmationLink
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public DateTime Created { get; set; }
    }

    [DataContract]
    public class County
    {
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class ContactDetails
    {
        [DataMember]
        public string AccountNumber { get; set; }

        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Phone numbers are strings, so leading zeros and a leading plus sign are kept as entered.
        /// </summary>
        [DataMember]
        public string MobilePhone { get; set; }

        [DataMember]
        public string HomePhoneNumber1 { get; set; }

        [DataMember]
        public string HomePhoneNumber2 { get; set; }

        [DataMember]
        public string WorkPhoneNumber { get; set; }
    }
}
