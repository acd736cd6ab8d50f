/*
 * Drives the account, membership, payment and info controllers against the service that
 * ServiceFixture hosts in this process from the seed file. All tests share that service and its
 * data. Saved contact details, changed PACs, registration status and payments stay changed for
 * later tests in the same run. Parallel runs are turned off at assembly level. History calls read
 * whichever account is signed in on the current thread, so tests that read histories sign in
 * first.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Galrotia.SYNOLIO.Service;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Security;
using Galrotia.SYNOLIO.Site.Core.Services;
using Xunit;

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    /// <summary>
    /// The controllers' jobs against the service stand-in. Mary's PAC never changes (the site
    /// tests sign in with it); John's does.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// The two seeded account numbers, also used by the view in PaymentPageTests.
        /// </summary>
        public const string Mary = "100001";
        public const string John = "100002";

        [Fact]
        public void AccountInformationIsForTheAccountAskedAndHistoriesForTheSignedInOne()
        {
            // Summary, balance and waivers take an account number, but the history calls read the
            // account signed in on this thread, so the sign-in comes first.
            ServiceFixture.SignIn(Mary);
            Assert.Equal("John Walsh", AccountInfoController.GetAccountSummary(John).Name);
            Assert.Equal(40m, AccountInfoController.GetAccountBalance(John).LiftBalance);
            Assert.Equal(15m, AccountInfoController.GetWaiverBalances(John).Single().Amount);
            // Only two entries come back out of the five counted below, in descending month order.
            Assert.Equal(new[] { "Bin lift 9/2026", "Bin lift 8/2026" }, AccountInfoController.GetBinCollectionHistory(2, 2).Select(b => b.Description));
            Assert.Equal(5, AccountInfoController.GetBinCollectionHistoryCount());
        }

        [Fact]
        public void InvoiceAndStatementDownloadsGiveThePdf()
        {
            // The expected bytes come from the seed file itself, so the test does not depend on
            // what the PDF contains.
            var pdf = Seed.Load(ServiceFixture.SeedPath).Files.Single(f => f.FileId == 1).Content;
            var invoice = AccountInfoController.GetInvoiceFile(1, 1);
            Assert.Equal("Invoice1.pdf", invoice.FileName);
            // The download's stream is a MemoryStream, and its bytes must match the seeded file
            // exactly.
            Assert.Equal(pdf, ((MemoryStream)invoice.FileStream).ToArray());
            // The statement download serves the same seeded file, so only its length is compared.
            Assert.Equal(pdf.Length, AccountInfoController.GetStatementHistoryFile(51, 1).FileLength);
        }

        [Fact]
        public void SignInThroughTheSecurityProvider()
        {
            var provider = new SiteSecurityProvider();
            // Gives the PAC for a known account and null for an unknown one. Null is passed as the
            // password answer.
            var pac = provider.GetPassword(John, null);
            Assert.Null(provider.GetPassword("999999", null));
            Assert.True(provider.ValidateUser(John, pac));
            Assert.False(provider.ValidateUser(John, pac + "9"));
            Assert.Equal("john.walsh@example.com", provider.GetUser(John, false).Email);
            // After the change the old PAC no longer works, so a second change with it returns
            // false instead of throwing.
            Assert.True(provider.ChangePassword(John, pac, "2468"));
            Assert.True(provider.ValidateUser(John, "2468"));
            Assert.False(provider.ChangePassword(John, pac, "1357"));
        }

        [Fact]
        public void AccountManagementThroughTheMembershipController()
        {
            // Counties and the minimum client version come from the service: version 1.2 passes
            // and 0.9 does not.
            Assert.Contains("Kildare", MembershipController.GetCounties().Select(c => c.Name));
            Assert.True(MembershipController.CheckClientVersion(new Version(1, 2)));
            Assert.False(MembershipController.CheckClientVersion(new Version(0, 9)));
            var details = MembershipController.GetContactDetails(Mary);
            details.WorkPhoneNumber = "+35345111222";
            // Saving goes through the service, so reading the details back shows the change was
            // stored.
            MembershipController.Save(details);
            Assert.Equal("+35345111222", MembershipController.GetContactDetails(Mary).WorkPhoneNumber);
            // A wrong current PAC comes back as a typed fault whose detail names the error, not as
            // a false result.
            var fault = Assert.Throws<FaultException<MembershipError>>(() => MembershipController.ChangePac(Mary, "0000", "4321"));
            Assert.Equal(MembershipError.WrongPac, fault.Detail);
        }

        [Fact]
        public void ForgotPacLinkLeadsToANewPac()
        {
            var userId = MembershipController.GetUserByAccountNumber(John).UserId;
            // The link id maps back to the user it was made for. RestorePAC then sets a new PAC
            // without needing the old one.
            var link = MembershipController.CreateForgotLink(userId);
            Assert.Equal(userId, MembershipController.GetForgotUserId(link));
            MembershipController.RestorePac(userId, "8642");
            Assert.True(MembershipController.ValidateUser(John, "8642").PasswordMatched);
        }

        [Fact]
        public void RegistrationLinkConfirmsOrExpires()
        {
            var mary = MembershipController.GetUserByAccountNumber(Mary);
            var link = MembershipController.CreateRegistrationConfirmationLink(mary.UserId);
            Assert.Equal(link, MembershipController.GetRegistrationConfirmationLinkForUser(mary.UserId).Id);
            // Confirming sets the status passed in (2 here) and removes the link, so the lookup
            // afterwards gives null.
            MembershipController.ConfirmRegistrationAndRemoveLink(mary, 2);
            Assert.Equal(2, MembershipController.GetUserByAccountNumber(Mary).RegistrationStatusId);
            Assert.Null(MembershipController.GetRegistrationConfirmationLinkForUser(mary.UserId));

            // Unregistering by the second user's seeded link returns true and resets that
            // account's status to 0.
            var johnsOldLink = MembershipController.GetRegistrationConfirmationLinkForUser(2).Id;
            Assert.True(MembershipController.UnregisterUsersWithExpiredLinks(johnsOldLink, "Link expired"));
            Assert.Equal(0, MembershipController.GetUserByAccountNumber(John).RegistrationStatusId);
        }

        [Fact]
        public void OnlyASuccessfulPaymentReachesHistoryAndBalance()
        {
            ServiceFixture.SignIn(Mary);
            var before = AccountInfoController.GetAccountBalance(Mary);
            // Only result code 00 counts as a success. The payment declined with 101 changes
            // neither balance nor history.
            PaymentController.ProcessRedirectPayment(new RedirectPayment { AccountNumber = Mary, OrderId = "paid", ResultCode = "00", LiftCredit = 10m, ServiceCredit = 2m, TimeStamp = DateTime.Now });
            PaymentController.ProcessRedirectPayment(new RedirectPayment { AccountNumber = Mary, OrderId = "declined", ResultCode = "101", LiftCredit = 10m, TimeStamp = DateTime.Now });
            var after = AccountInfoController.GetAccountBalance(Mary);
            Assert.Equal(before.LiftBalance + 10m, after.LiftBalance);
            Assert.Equal(before.ServiceBalance + 2m, after.ServiceBalance);
            Assert.Equal(2, AccountInfoController.GetPaymentHistoryCount());
            // The entry read back is described by the successful payment's order id.
            Assert.Equal("paid", AccountInfoController.GetPaymentHistory(1, 0).Single().Description);
            // Gateway result codes and CVN results map to text for the user.
            Assert.Equal("Your payment was declined by your bank.", PaymentController.GetUserMessageForRealexResponseCode("101"));
            Assert.Equal("The security code did not match.", PaymentController.GetUserMessageForRealexCvnResult("N"));
        }

        [Fact]
        public void AppSettingsTakeTheServicesMembershipSettings()
        {
            // AppSettings takes these from the service's membership settings at start-up, so the
            // values expected are the seed's.
            Assert.Equal(3, AppSettings.RegistrationLinkExpireDays);
            Assert.Equal(3, AppSettings.RegistrationMaxAttempts);
            Assert.Equal(@"^\d{4,6}$", AppSettings.PasswordStrengthRegularExpression);
        }

        [Fact]
        public void CompanyInfoComesFromTheService()
        {
            // The address is read through the service, not from configuration.
            Assert.Equal("Unit 4, Industrial Estate, Naas", InfoController.GetCompanyInfo().CompanyAddress);
        }
    }
}
