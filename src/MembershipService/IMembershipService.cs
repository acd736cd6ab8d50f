using Galrotia.SYNOLIO.Service.Data;
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Galrotia.SYNOLIO.Site.Core.MembershipService
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "MembershipService.IMembershipService")]
    public interface IMembershipService
    {
        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetCounties", ReplyAction = "http://tempuri.org/IMembershipService/GetCountiesResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetCountiesMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        County[] GetCounties();

        [OperationContract(Action = "http://tempuri.org/IMembershipService/CheckClientVersion", ReplyAction = "http://tempuri.org/IMembershipService/CheckClientVersionResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/CheckClientVersionMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        bool CheckClientVersion(Version version);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetUserByAccountNumber", ReplyAction = "http://tempuri.org/IMembershipService/GetUserByAccountNumberResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetUserByAccountNumberMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        User GetUserByAccountNumber(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetContactDetailsByAccountNumber", ReplyAction = "http://tempuri.org/IMembershipService/GetContactDetailsByAccountNumberResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetContactDetailsByAccountNumberMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        ContactDetails GetContactDetailsByAccountNumber(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/CreateForgotLink", ReplyAction = "http://tempuri.org/IMembershipService/CreateForgotLinkResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/CreateForgotLinkMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        Guid CreateForgotLink(int userId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/CreateRegistrationConfirmationLink", ReplyAction = "http://tempuri.org/IMembershipService/CreateRegistrationConfirmationLinkResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/CreateRegistrationConfirmationLinkMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        Guid CreateRegistrationConfirmationLink(int userId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/RemoveRegistrationConfirmationLink", ReplyAction = "http://tempuri.org/IMembershipService/RemoveRegistrationConfirmationLinkResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/RemoveRegistrationConfirmationLinkMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        void RemoveRegistrationConfirmationLink(int userId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetForgotUserId", ReplyAction = "http://tempuri.org/IMembershipService/GetForgotUserIdResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetForgotUserIdMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        int GetForgotUserId(Guid forgotId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetForgotLink", ReplyAction = "http://tempuri.org/IMembershipService/GetForgotLinkResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetForgotLinkMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        ForgotLink GetForgotLink(Guid forgotId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationLink", ReplyAction = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationLinkResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationLinkMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        RegistrationConfirmationLink GetRegistrationConfirmationLink(Guid registrationConfirmationLinkId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationLinkForUser", ReplyAction = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationLinkForUserResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationLinkForUserMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        RegistrationConfirmationLink GetRegistrationConfirmationLinkForUser(int userId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationUser", ReplyAction = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationUserResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetRegistrationConfirmationUserMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        User GetRegistrationConfirmationUser(int userId);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/UnregisterUsersWithExpiredLinks", ReplyAction = "http://tempuri.org/IMembershipService/UnregisterUsersWithExpiredLinksResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/UnregisterUsersWithExpiredLinksMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        bool UnregisterUsersWithExpiredLinks(Guid registrationConfirmationLinkId, string registrationStatusReason);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/SaveContactDetails", ReplyAction = "http://tempuri.org/IMembershipService/SaveContactDetailsResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/SaveContactDetailsMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        void SaveContactDetails(ContactDetails data);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/RestorePac", ReplyAction = "http://tempuri.org/IMembershipService/RestorePacResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/RestorePacMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        void RestorePac(int userId, string newPac);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/ChangePac", ReplyAction = "http://tempuri.org/IMembershipService/ChangePacResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/ChangePacMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        void ChangePac(string accountNumber, string oldPac, string newPac);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/UpdateUserRegistrationStatus", ReplyAction = "http://tempuri.org/IMembershipService/UpdateUserRegistrationStatusResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/UpdateUserRegistrationStatusMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        void UpdateUserRegistrationStatus(User user);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/SaveUser", ReplyAction = "http://tempuri.org/IMembershipService/SaveUserResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/SaveUserMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        void SaveUser(User user);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/GetMembershipSettings", ReplyAction = "http://tempuri.org/IMembershipService/GetMembershipSettingsResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/GetMembershipSettingsMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        MembershipSettings GetMembershipSettings();

        [OperationContract(Action = "http://tempuri.org/IMembershipService/IsValidPassword", ReplyAction = "http://tempuri.org/IMembershipService/IsValidPasswordResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/IsValidPasswordMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        bool IsValidPassword(string password);

        [OperationContract(Action = "http://tempuri.org/IMembershipService/ValidateUser", ReplyAction = "http://tempuri.org/IMembershipService/ValidateUserResponse")]
        [FaultContract(typeof(MembershipError), Action = "http://tempuri.org/IMembershipService/ValidateUserMembershipErrorFault", Name = "MembershipError", Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data")]
        UserValidationStatus ValidateUser(string accountNumber, string password);
    }
}
