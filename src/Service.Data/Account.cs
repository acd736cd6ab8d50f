/*
 * Data contracts of the account service, carriers with no logic: a request naming an account, a
 * count and a start index, and the summary, balances, history entries, collection points, waiver
 * balances and company details sent back. The history classes share HistoryEntry's date,
 * description and amount; only the invoice and statement entries add a FileId.
 */
using System;
using System.Runtime.Serialization;

namespace Galrotia.SYNOLIO.Service.Data
{
    /// <summary>
    /// No Namespace is given, so each contract here lives in the default namespace built from the
    /// CLR namespace, which is the one Seed.Namespace spells out.
    /// </summary>
    [DataContract]
    public class AccountInfoRequest
    {
        public AccountInfoRequest(string accountNumber, int count, int startIndex)
        {
            AccountNumber = accountNumber;
            Count = count;
            StartIndex = startIndex;
        }

        /// <summary>
        /// The setters are private, yet DataContractSerializer still fills these members on
        /// receipt, because it sets data members through reflection.
        /// </summary>
        [DataMember]
        public string AccountNumber { get; private set; }

        [DataMember]
        public int Count { get; private set; }

        [DataMember]
        public int StartIndex { get; private set; }
    }

    [DataContract]
    public class AccountSummary
    {
        [DataMember]
        public string AccountNumber { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Address { get; set; }
    }

    [DataContract]
    public class AccountBalance
    {
        [DataMember]
        public decimal LiftBalance { get; set; }

        [DataMember]
        public decimal ServiceBalance { get; set; }
    }

    /// <summary>
    /// One line of an account's history as a page lists it.
    /// </summary>
    [DataContract]
    public class HistoryEntry
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Adds nothing of its own; the inherited members serialize as part of HistoryEntry's contract,
    /// and the subclass gives its entries a contract type of their own.
    /// </summary>
    [DataContract]
    public class BinCollectionHistory : HistoryEntry
    {
    }

    [DataContract]
    public class LiftChargeHistory : HistoryEntry
    {
    }

    [DataContract]
    public class PaymentHistory : HistoryEntry
    {
    }

    [DataContract]
    public class InvoiceHistory : HistoryEntry
    {
        [DataMember]
        public int FileId { get; set; }
    }

    [DataContract]
    public class StatementHistory : HistoryEntry
    {
        [DataMember]
        public int FileId { get; set; }
    }

    [DataContract]
    public class CollectionPoint
    {
        [DataMember]
        public string Description { get; set; }
    }

    [DataContract]
    public class WaiverBalance
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public decimal Amount { get; set; }
    }

    [DataContract]
    public class CompanyInfo
    {
        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string CompanyAddress { get; set; }
    }
}
