using System;
using System.CodeDom.Compiler;
using Galrotia.SYNOLIO.Service.Data;
using System.ServiceModel;

namespace Galrotia.SYNOLIO.Site.Core.Payments
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "Payments.IPaymentService")]
    internal interface IPaymentService
    {    
        [OperationContractAttribute(Action = "http://tempuri.org/IPaymentService/ProcessRedirectPayment", ReplyAction = "http://tempuri.org/IPaymentService/ProcessRedirectPaymentResponse")]
        void ProcessRedirectPayment(RedirectPayment payment);

        [OperationContractAttribute(Action = "http://tempuri.org/IPaymentService/GetUserMessageForRealexResponseCode", ReplyAction = "http://tempuri.org/IPaymentService/GetUserMessageForRealexResponseCodeResponse")]
        string GetUserMessageForRealexResponseCode(string realexResponseCode);

        [OperationContractAttribute(Action = "http://tempuri.org/IPaymentService/GetUserMessageForRealexCvnResult", ReplyAction = "http://tempuri.org/IPaymentService/GetUserMessageForRealexCvnResultResponse")]
        string GetUserMessageForRealexCvnResult(string realexCvnResult);
    }
}
