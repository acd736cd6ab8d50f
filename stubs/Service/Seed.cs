// Stand-in of the site's service layer: the data it serves, loaded from a seed file.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Galrotia.SYNOLIO.Service.Data;

namespace Galrotia.SYNOLIO.Service
{
    [DataContract(Namespace = Seed.Namespace)]
    public class Seed
    {
        public const string Namespace = "http://schemas.datacontract.org/2004/07/Galrotia.SYNOLIO.Service.Data";

        [DataMember] public List<Account> Accounts { get; set; }
        [DataMember] public List<StoredFile> Files { get; set; }
        [DataMember] public List<RegistrationConfirmationLink> RegistrationLinks { get; set; }
        [DataMember] public CompanyInfo CompanyInfo { get; set; }
        [DataMember] public List<County> Counties { get; set; }
        [DataMember] public MembershipSettings MembershipSettings { get; set; }
        [DataMember] public string MinimumClientVersion { get; set; }
        [DataMember] public Dictionary<string, string> ResponseCodeMessages { get; set; }
        [DataMember] public Dictionary<string, string> CvnResultMessages { get; set; }

        public static Seed Load(string path)
        {
            using (var stream = System.IO.File.OpenRead(path))
            {
                return (Seed)new DataContractSerializer(typeof(Seed)).ReadObject(stream);
            }
        }
    }

    /// <summary>
    /// One customer account: its user, details, balances and histories, newest entries first.
    /// </summary>
    [DataContract(Namespace = Seed.Namespace)]
    public class Account
    {
        [DataMember] public User User { get; set; }
        [DataMember] public ContactDetails ContactDetails { get; set; }
        [DataMember] public AccountSummary Summary { get; set; }
        [DataMember] public AccountBalance Balance { get; set; }
        [DataMember] public List<BinCollectionHistory> BinCollections { get; set; }
        [DataMember] public List<InvoiceHistory> Invoices { get; set; }
        [DataMember] public List<StatementHistory> Statements { get; set; }
        [DataMember] public List<LiftChargeHistory> LiftCharges { get; set; }
        [DataMember] public List<PaymentHistory> Payments { get; set; }
        [DataMember] public List<CollectionPoint> CollectionPoints { get; set; }
        [DataMember] public List<WaiverBalance> WaiverBalances { get; set; }
    }

    /// <summary>
    /// An invoice or statement document; InvoiceHistory and StatementHistory entries name it by FileId.
    /// </summary>
    [DataContract(Namespace = Seed.Namespace)]
    public class StoredFile
    {
        [DataMember] public int FileId { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public byte[] Content { get; set; }
    }
}
