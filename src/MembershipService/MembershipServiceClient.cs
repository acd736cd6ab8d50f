namespace Galrotia.SYNOLIO.Site.Core.MembershipService
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public class MembershipServiceClient : System.ServiceModel.ClientBase<IMembershipService>, IMembershipService
	{
		public MembershipServiceClient()
		{
		}

		public MembershipServiceClient(string endpointConfigurationName) : 
				base(endpointConfigurationName)
		{
		}

		public MembershipServiceClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress)
		{
		}

		public MembershipServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress)
		{
		}

		public MembershipServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress)
		{
		}

		public Galrotia.SYNOLIO.Service.Data.County[] GetCounties()
		{
			return base.Channel.GetCounties();
		}

		public bool CheckClientVersion(System.Version version)
		{
			return base.Channel.CheckClientVersion(version);
		}

		public Galrotia.SYNOLIO.Service.Data.User GetUserByAccountNumber(string accountNumber)
		{
			return base.Channel.GetUserByAccountNumber(accountNumber);
		}

		public Galrotia.SYNOLIO.Service.Data.ContactDetails GetContactDetailsByAccountNumber(string accountNumber)
		{
			return base.Channel.GetContactDetailsByAccountNumber(accountNumber);
		}

		public System.Guid CreateForgotLink(int userId)
		{
			return base.Channel.CreateForgotLink(userId);
		}

		public System.Guid CreateRegistrationConfirmationLink(int userId)
		{
			return base.Channel.CreateRegistrationConfirmationLink(userId);
		}

		public void RemoveRegistrationConfirmationLink(int userId)
		{
			base.Channel.RemoveRegistrationConfirmationLink(userId);
		}

		public int GetForgotUserId(System.Guid forgotId)
		{
			return base.Channel.GetForgotUserId(forgotId);
		}

		public Galrotia.SYNOLIO.Service.Data.ForgotLink GetForgotLink(System.Guid forgotId)
		{
			return base.Channel.GetForgotLink(forgotId);
		}

		public Galrotia.SYNOLIO.Service.Data.RegistrationConfirmationLink GetRegistrationConfirmationLink(System.Guid registrationConfirmationLinkId)
		{
			return base.Channel.GetRegistrationConfirmationLink(registrationConfirmationLinkId);
		}

		public Galrotia.SYNOLIO.Service.Data.RegistrationConfirmationLink GetRegistrationConfirmationLinkForUser(int userId)
		{
			return base.Channel.GetRegistrationConfirmationLinkForUser(userId);
		}

		public Galrotia.SYNOLIO.Service.Data.User GetRegistrationConfirmationUser(int userId)
		{
			return base.Channel.GetRegistrationConfirmationUser(userId);
		}

		public bool UnregisterUsersWithExpiredLinks(System.Guid registrationConfirmationLinkId, string registrationStatusReason)
		{
			return base.Channel.UnregisterUsersWithExpiredLinks(registrationConfirmationLinkId, registrationStatusReason);
		}

		public void SaveContactDetails(Galrotia.SYNOLIO.Service.Data.ContactDetails data)
		{
			base.Channel.SaveContactDetails(data);
		}

		public void RestorePac(int userId, string newPac)
		{
			base.Channel.RestorePac(userId, newPac);
		}

		public void ChangePac(string accountNumber, string oldPac, string newPac)
		{
			base.Channel.ChangePac(accountNumber, oldPac, newPac);
		}

		public void UpdateUserRegistrationStatus(Galrotia.SYNOLIO.Service.Data.User user)
		{
			base.Channel.UpdateUserRegistrationStatus(user);
		}

		public void SaveUser(Galrotia.SYNOLIO.Service.Data.User user)
		{
			base.Channel.SaveUser(user);
		}

		public Galrotia.SYNOLIO.Service.Data.MembershipSettings GetMembershipSettings()
		{
			return base.Channel.GetMembershipSettings();
		}

		public bool IsValidPassword(string password)
		{
			return base.Channel.IsValidPassword(password);
		}

		public Galrotia.SYNOLIO.Service.Data.UserValidationStatus ValidateUser(string accountNumber, string password)
		{
			return base.Channel.ValidateUser(accountNumber, password);
		}
	}
}
