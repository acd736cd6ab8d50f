using System;
using System.Runtime.Serialization;

namespace Galrotia.SYNOLIO.Service.Data
{
    /// <summary>
    /// A card payment as the hosted payment page reports it back.
    /// </summary>
    [DataContract]
    public class RedirectPayment
    {
        private const string SuccessCode = "00";

        [DataMember]
        public string OrderId { get; set; }

        [DataMember]
        public string ResultCode { get; set; }

        [DataMember]
        public string ResultMessage { get; set; }

        [DataMember]
        public string PaymentReference { get; set; }

        [DataMember]
        public decimal LiftCredit { get; set; }

        [DataMember]
        public decimal ServiceCredit { get; set; }

        [DataMember]
        public string AccountNumber { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public string CvnResult { get; set; }

        [DataMember]
        public string AuthCode { get; set; }

        [DataMember]
        public string SHA1Hash { get; set; }

        /// <summary>
        /// The site's own hash of the credits, read back from the gateway's answer; not sent to the service.
        /// </summary>
        public string CreditsHash { get; set; }

        public bool IsSuccess
        {
            get { return ResultCode == SuccessCode; }
        }
    }
}
