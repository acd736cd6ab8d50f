using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Galrotia.SYNOLIO.Service.Data;
using System.CodeDom.Compiler;

namespace Galrotia.SYNOLIO.Site.Core.Account
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "Account.IAccountInfoService")]
    interface IAccountInfoService
    {
        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetAccountSummary", ReplyAction = "http://tempuri.org/IAccountInfoService/GetAccountSummaryResponse")]
        AccountSummary GetAccountSummary(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetAccountBalance", ReplyAction = "http://tempuri.org/IAccountInfoService/GetAccountBalanceResponse")]
        AccountBalance GetAccountBalance(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetBinCollectionHistory", ReplyAction = "http://tempuri.org/IAccountInfoService/GetBinCollectionHistoryResponse")]
        BinCollectionHistory[] GetBinCollectionHistory(AccountInfoRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetBinCollectionHistoryCount", ReplyAction = "http://tempuri.org/IAccountInfoService/GetBinCollectionHistoryCountResponse")]
        int GetBinCollectionHistoryCount(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetInvoiceHistory", ReplyAction = "http://tempuri.org/IAccountInfoService/GetInvoiceHistoryResponse")]
        InvoiceHistory[] GetInvoiceHistory(AccountInfoRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetInvoiceFile", ReplyAction = "http://tempuri.org/IAccountInfoService/GetInvoiceFileResponse")]
        File GetInvoiceFile(FileRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetInvoiceHistoryCount", ReplyAction = "http://tempuri.org/IAccountInfoService/GetInvoiceHistoryCountResponse")]
        int GetInvoiceHistoryCount(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetStatementHistoryCount", ReplyAction = "http://tempuri.org/IAccountInfoService/GetStatementHistoryCountResponse")]
        int GetStatementHistoryCount(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetStatementHistoryFile", ReplyAction = "http://tempuri.org/IAccountInfoService/GetStatementHistoryFileResponse")]
        File GetStatementHistoryFile(FileRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetStatementHistory", ReplyAction = "http://tempuri.org/IAccountInfoService/GetStatementHistoryResponse")]
        StatementHistory[] GetStatementHistory(AccountInfoRequest accountInfoRequest);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetLiftChargeHistory", ReplyAction = "http://tempuri.org/IAccountInfoService/GetLiftChargeHistoryResponse")]
        LiftChargeHistory[] GetLiftChargeHistory(AccountInfoRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetLiftChargeHistoryCount", ReplyAction = "http://tempuri.org/IAccountInfoService/GetLiftChargeHistoryCountResponse")]
        int GetLiftChargeHistoryCount(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetPaymentHistory", ReplyAction = "http://tempuri.org/IAccountInfoService/GetPaymentHistoryResponse")]
        PaymentHistory[] GetPaymentHistory(AccountInfoRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetPaymentHistoryCount", ReplyAction = "http://tempuri.org/IAccountInfoService/GetPaymentHistoryCountResponse")]
        int GetPaymentHistoryCount(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetCollectionPoints", ReplyAction = "http://tempuri.org/IAccountInfoService/GetCollectionPointsResponse")]
        CollectionPoint[] GetCollectionPoints(AccountInfoRequest request);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetCollectionPointsCount", ReplyAction = "http://tempuri.org/IAccountInfoService/GetCollectionPointsCountResponse")]
        int GetCollectionPointsCount(string accountNumber);

        [OperationContract(Action = "http://tempuri.org/IAccountInfoService/GetWaiverBalances", ReplyAction = "http://tempuri.org/IAccountInfoService/GetWaiverBalancesResponse")]
        WaiverBalance[] GetWaiverBalances(string accountNumber);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "FileRequest", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    internal class FileRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public int FileId;

        [MessageHeader(Namespace = "http://tempuri.org/")]
        public int UserId;

        public FileRequest()
        {
        }

        public FileRequest(int FileId, int UserId)
        {
            this.FileId = FileId;
            this.UserId = UserId;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "File", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    internal class File
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public int FileLength;

        [MessageHeader(Namespace = "http://tempuri.org/")]
        public string FileName;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public System.IO.Stream FileStream;

        public File()
        {
        }

        public File(int FileLength, string FileName, System.IO.Stream FileStream)
        {
            this.FileLength = FileLength;
            this.FileName = FileName;
            this.FileStream = FileStream;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    internal class AccountInfoServiceClient : ClientBase<IAccountInfoService>, IAccountInfoService
    {
        public AccountInfoServiceClient()
        {
        }
        public AccountInfoServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }
        public AccountInfoServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }
        public AccountInfoServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }
        public AccountInfoServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public AccountSummary GetAccountSummary(string accountNumber)
        {
            return Channel.GetAccountSummary(accountNumber);
        }

        public AccountBalance GetAccountBalance(string accountNumber)
        {
            return Channel.GetAccountBalance(accountNumber);
        }

        public BinCollectionHistory[] GetBinCollectionHistory(AccountInfoRequest request)
        {
            return Channel.GetBinCollectionHistory(request);
        }

        public int GetBinCollectionHistoryCount(string accountNumber)
        {
            return Channel.GetBinCollectionHistoryCount(accountNumber);
        }

        public InvoiceHistory[] GetInvoiceHistory(AccountInfoRequest request)
        {
            return Channel.GetInvoiceHistory(request);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        File IAccountInfoService.GetInvoiceFile(FileRequest request)
        {
            return base.Channel.GetInvoiceFile(request);
        }

        public int GetInvoiceFile(int FileId, int UserId, out string FileName, out System.IO.Stream FileStream)
        {
            FileRequest inValue = new FileRequest();
            inValue.FileId = FileId;
            inValue.UserId = UserId;
            File retVal = ((IAccountInfoService)(this)).GetInvoiceFile(inValue);
            FileName = retVal.FileName;
            FileStream = retVal.FileStream;
            return retVal.FileLength;
        }

        public int GetInvoiceHistoryCount(string accountNumber)
        {
            return Channel.GetInvoiceHistoryCount(accountNumber);
        }

        public int GetStatementHistoryCount(string accountNumber)
        {
            return Channel.GetStatementHistoryCount(accountNumber);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        File IAccountInfoService.GetStatementHistoryFile(FileRequest request)
        {
            return base.Channel.GetStatementHistoryFile(request);
        }

        public int GetStatementHistoryFile(int FileId, int UserId, out string FileName, out System.IO.Stream FileStream)
        {
            FileRequest inValue = new FileRequest();
            inValue.FileId = FileId;
            inValue.UserId = UserId;
            File retVal = ((IAccountInfoService)(this)).GetStatementHistoryFile(inValue);
            FileName = retVal.FileName;
            FileStream = retVal.FileStream;
            return retVal.FileLength;
        }

        public StatementHistory[] GetStatementHistory(AccountInfoRequest accountInfoRequest)
        {
            return Channel.GetStatementHistory(accountInfoRequest);
        }

        public LiftChargeHistory[] GetLiftChargeHistory(AccountInfoRequest request)
        {
            return Channel.GetLiftChargeHistory(request);
        }

        public int GetLiftChargeHistoryCount(string accountNumber)
        {
            return Channel.GetLiftChargeHistoryCount(accountNumber);
        }

        public PaymentHistory[] GetPaymentHistory(AccountInfoRequest request)
        {
            return Channel.GetPaymentHistory(request);
        }

        public int GetPaymentHistoryCount(string accountNumber)
        {
            return Channel.GetPaymentHistoryCount(accountNumber);
        }

        public CollectionPoint[] GetCollectionPoints(AccountInfoRequest request)
        {
            return Channel.GetCollectionPoints(request);
        }

        public int GetCollectionPointsCount(string accountNumber)
        {
            return Channel.GetCollectionPointsCount(accountNumber);
        }

        public WaiverBalance[] GetWaiverBalances(string accountNumber)
        {
            return Channel.GetWaiverBalances(accountNumber);
        }
    }
}
