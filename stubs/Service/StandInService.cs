// Stand-in of the site's service layer (the real server can't be had): the four services the
// site's core library calls over WCF net.tcp, working on an in-memory store loaded from a seed
// file. Start: mono Galrotia.SYNOLIO.Service.exe [port] [seed.xml]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using System.Threading;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Account;
using Galrotia.SYNOLIO.Site.Core.Info;
using Galrotia.SYNOLIO.Site.Core.MembershipService;
using Galrotia.SYNOLIO.Site.Core.Payments;
using Ionic.Zip;
using File = Galrotia.SYNOLIO.Site.Core.Account.File;

namespace Galrotia.SYNOLIO.Service
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class StandInService : IMembershipService, IAccountInfoService, IInfoService, IPaymentService
    {
        public const int DefaultPort = 8732;
        private const int Unregistered = 0;
        private readonly Seed data;
        private readonly List<ForgotLink> forgotLinks = new List<ForgotLink>();

        public StandInService(Seed data)
        {
            this.data = data;
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            var seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            var host = Open(port, seed);
            Console.WriteLine("Service stand-in listening at {0}", host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Hosts the four services at net.tcp://localhost:port/SYNOLIO/, security None.
        /// </summary>
        public static ServiceHost Open(int port, string seedPath)
        {
            var host = new ServiceHost(new StandInService(Seed.Load(seedPath)), new Uri(string.Format("net.tcp://localhost:{0}/SYNOLIO/", port)));
            var binding = new NetTcpBinding(SecurityMode.None);
            host.AddServiceEndpoint(typeof(IMembershipService), binding, "MembershipService");
            host.AddServiceEndpoint(typeof(IAccountInfoService), binding, "AccountInfoService");
            host.AddServiceEndpoint(typeof(IInfoService), binding, "InfoService");
            host.AddServiceEndpoint(typeof(IPaymentService), binding, "PaymentService");
            // One session at a time: Mono's net.tcp listener reads the remote end point of every
            // channel it still lists when it takes a new connection, and drops that connection on
            // the ObjectDisposedException of a channel that is closing just then; the next call
            // then waits forever. With one session, the last channel has left that list first.
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1 });
            host.Open();
            return host;
        }

        private static FaultException<MembershipError> Fault(MembershipError error)
        {
            return new FaultException<MembershipError>(error, error.ToString());
        }

        private Account FindAccount(string accountNumber)
        {
            return data.Accounts.FirstOrDefault(a => a.User.AccountNumber == accountNumber);
        }

        private Account FindAccount(int userId)
        {
            return data.Accounts.FirstOrDefault(a => a.User.UserId == userId);
        }

        private Account GetAccount(int userId)
        {
            return Required(FindAccount(userId));
        }

        private Account GetAccount(string accountNumber)
        {
            return Required(FindAccount(accountNumber));
        }

        /// <summary>
        /// The account an operation needs; an unknown user is a fault.
        /// </summary>
        private static Account Required(Account account)
        {
            if (account == null)
            {
                throw Fault(MembershipError.UserNotFound);
            }
            return account;
        }

        #region Membership

        public County[] GetCounties()
        {
            return data.Counties.ToArray();
        }

        public bool CheckClientVersion(Version version)
        {
            return version >= Version.Parse(data.MinimumClientVersion);
        }

        public User GetUserByAccountNumber(string accountNumber)
        {
            var account = FindAccount(accountNumber);
            return account == null ? null : account.User;
        }

        public ContactDetails GetContactDetailsByAccountNumber(string accountNumber)
        {
            var account = FindAccount(accountNumber);
            return account == null ? null : account.ContactDetails;
        }

        public Guid CreateForgotLink(int userId)
        {
            GetAccount(userId);
            var link = new ForgotLink { Id = Guid.NewGuid(), UserId = userId, Created = DateTime.Now };
            forgotLinks.Add(link);
            return link.Id;
        }

        public Guid CreateRegistrationConfirmationLink(int userId)
        {
            GetAccount(userId);
            RemoveRegistrationConfirmationLink(userId);
            var link = new RegistrationConfirmationLink { Id = Guid.NewGuid(), UserId = userId, Created = DateTime.Now };
            data.RegistrationLinks.Add(link);
            return link.Id;
        }

        public void RemoveRegistrationConfirmationLink(int userId)
        {
            data.RegistrationLinks.RemoveAll(l => l.UserId == userId);
        }

        public int GetForgotUserId(Guid forgotId)
        {
            var link = GetForgotLink(forgotId);
            if (link == null)
            {
                throw Fault(MembershipError.LinkNotFound);
            }
            return link.UserId;
        }

        public ForgotLink GetForgotLink(Guid forgotId)
        {
            return forgotLinks.FirstOrDefault(l => l.Id == forgotId);
        }

        public RegistrationConfirmationLink GetRegistrationConfirmationLink(Guid registrationConfirmationLinkId)
        {
            return data.RegistrationLinks.FirstOrDefault(l => l.Id == registrationConfirmationLinkId);
        }

        public RegistrationConfirmationLink GetRegistrationConfirmationLinkForUser(int userId)
        {
            return data.RegistrationLinks.FirstOrDefault(l => l.UserId == userId);
        }

        public User GetRegistrationConfirmationUser(int userId)
        {
            var account = FindAccount(userId);
            return account == null ? null : account.User;
        }

        /// <summary>
        /// Unregisters the link's user and removes the link when the link is older than the
        /// settings allow; says whether it did.
        /// </summary>
        public bool UnregisterUsersWithExpiredLinks(Guid registrationConfirmationLinkId, string registrationStatusReason)
        {
            var link = GetRegistrationConfirmationLink(registrationConfirmationLinkId);
            if (link == null)
            {
                throw Fault(MembershipError.LinkNotFound);
            }
            if (DateTime.Now - link.Created <= data.MembershipSettings.RegistrationConfirmationLinkExpiration)
            {
                return false;
            }
            GetAccount(link.UserId).User.RegistrationStatusId = Unregistered;
            data.RegistrationLinks.Remove(link);
            return true;
        }

        public void SaveContactDetails(ContactDetails contactDetails)
        {
            GetAccount(contactDetails.AccountNumber).ContactDetails = contactDetails;
        }

        public void RestorePac(int userId, string newPac)
        {
            var account = GetAccount(userId);
            if (!IsValidPassword(newPac))
            {
                throw Fault(MembershipError.PacTooWeak);
            }
            account.User.PersonalAccessCode = newPac;
        }

        public void ChangePac(string accountNumber, string oldPac, string newPac)
        {
            var account = GetAccount(accountNumber);
            if (account.User.PersonalAccessCode != oldPac)
            {
                throw Fault(MembershipError.WrongPac);
            }
            RestorePac(account.User.UserId, newPac);
        }

        public void UpdateUserRegistrationStatus(User user)
        {
            GetAccount(user.UserId).User.RegistrationStatusId = user.RegistrationStatusId;
        }

        public void SaveUser(User user)
        {
            GetAccount(user.UserId).User = user;
        }

        public MembershipSettings GetMembershipSettings()
        {
            return data.MembershipSettings;
        }

        public bool IsValidPassword(string password)
        {
            return Regex.IsMatch(password ?? string.Empty, data.MembershipSettings.PasswordStrengthRegularExpression);
        }

        public UserValidationStatus ValidateUser(string accountNumber, string password)
        {
            var user = GetUserByAccountNumber(accountNumber);
            return new UserValidationStatus { UserExists = user != null, PasswordMatched = user != null && user.PersonalAccessCode == password };
        }

        #endregion

        #region Account info

        public AccountSummary GetAccountSummary(string accountNumber)
        {
            var account = FindAccount(accountNumber);
            return account == null ? null : account.Summary;
        }

        public AccountBalance GetAccountBalance(string accountNumber)
        {
            var account = FindAccount(accountNumber);
            return account == null ? null : account.Balance;
        }

        public WaiverBalance[] GetWaiverBalances(string accountNumber)
        {
            var account = FindAccount(accountNumber);
            return account == null ? null : account.WaiverBalances.ToArray();
        }

        /// <summary>
        /// The page of an account's history that a request asks for.
        /// </summary>
        private T[] Page<T>(AccountInfoRequest request, Func<Account, List<T>> history)
        {
            var account = FindAccount(request.AccountNumber);
            return account == null ? new T[0] : history(account).Skip(request.StartIndex).Take(request.Count).ToArray();
        }

        private int Count<T>(string accountNumber, Func<Account, List<T>> history)
        {
            var account = FindAccount(accountNumber);
            return account == null ? 0 : history(account).Count;
        }

        public BinCollectionHistory[] GetBinCollectionHistory(AccountInfoRequest request)
        {
            return Page(request, a => a.BinCollections);
        }

        public int GetBinCollectionHistoryCount(string accountNumber)
        {
            return Count(accountNumber, a => a.BinCollections);
        }

        public InvoiceHistory[] GetInvoiceHistory(AccountInfoRequest request)
        {
            return Page(request, a => a.Invoices);
        }

        public int GetInvoiceHistoryCount(string accountNumber)
        {
            return Count(accountNumber, a => a.Invoices);
        }

        public StatementHistory[] GetStatementHistory(AccountInfoRequest accountInfoRequest)
        {
            return Page(accountInfoRequest, a => a.Statements);
        }

        public int GetStatementHistoryCount(string accountNumber)
        {
            return Count(accountNumber, a => a.Statements);
        }

        public LiftChargeHistory[] GetLiftChargeHistory(AccountInfoRequest request)
        {
            return Page(request, a => a.LiftCharges);
        }

        public int GetLiftChargeHistoryCount(string accountNumber)
        {
            return Count(accountNumber, a => a.LiftCharges);
        }

        public PaymentHistory[] GetPaymentHistory(AccountInfoRequest request)
        {
            return Page(request, a => a.Payments);
        }

        public int GetPaymentHistoryCount(string accountNumber)
        {
            return Count(accountNumber, a => a.Payments);
        }

        public CollectionPoint[] GetCollectionPoints(AccountInfoRequest request)
        {
            return Page(request, a => a.CollectionPoints);
        }

        public int GetCollectionPointsCount(string accountNumber)
        {
            return Count(accountNumber, a => a.CollectionPoints);
        }

        File IAccountInfoService.GetInvoiceFile(FileRequest request)
        {
            return SendFile(request, GetAccount(request.UserId).Invoices.Any(i => i.FileId == request.FileId));
        }

        File IAccountInfoService.GetStatementHistoryFile(FileRequest request)
        {
            return SendFile(request, GetAccount(request.UserId).Statements.Any(s => s.FileId == request.FileId));
        }

        /// <summary>
        /// Sends the document as a zip holding it, when it belongs to the user's account.
        /// </summary>
        private File SendFile(FileRequest request, bool belongsToUser)
        {
            var file = data.Files.FirstOrDefault(f => f.FileId == request.FileId);
            if (!belongsToUser || file == null)
            {
                throw new FaultException("No such file for this user.");
            }
            var zip = new MemoryStream();
            using (var archive = new ZipFile())
            {
                archive.AddEntry(file.FileName, file.Content);
                archive.Save(zip);
            }
            zip.Position = 0;
            return new File((int)zip.Length, file.FileName, zip);
        }

        #endregion

        #region Info and payments

        public CompanyInfo GetCompanyInfo()
        {
            return data.CompanyInfo;
        }

        /// <summary>
        /// A successful payment goes into the account's payment history and its credits onto the
        /// balance; a failed one changes nothing.
        /// </summary>
        public void ProcessRedirectPayment(RedirectPayment payment)
        {
            var account = FindAccount(payment.AccountNumber);
            if (!payment.IsSuccess || account == null)
            {
                return;
            }
            account.Payments.Insert(0, new PaymentHistory { Date = payment.TimeStamp, Description = payment.OrderId, Amount = payment.LiftCredit + payment.ServiceCredit });
            account.Balance.LiftBalance += payment.LiftCredit;
            account.Balance.ServiceBalance += payment.ServiceCredit;
        }

        public string GetUserMessageForRealexResponseCode(string realexResponseCode)
        {
            string message;
            return data.ResponseCodeMessages.TryGetValue(realexResponseCode, out message) ? message : null;
        }

        public string GetUserMessageForRealexCvnResult(string realexCvnResult)
        {
            string message;
            return data.CvnResultMessages.TryGetValue(realexCvnResult, out message) ? message : null;
        }

        #endregion
    }
}
