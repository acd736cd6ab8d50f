using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Galrotia.SYNOLIO.Service.Data;

namespace Galrotia.SYNOLIO.Site.Core.Payments
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    internal class PaymentServiceClient : ClientBase<IPaymentService>, IPaymentService
    {
        public PaymentServiceClient()
        {
        }

        public PaymentServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public PaymentServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public PaymentServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public PaymentServiceClient(Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public void ProcessRedirectPayment(RedirectPayment payment)
        {
            Channel.ProcessRedirectPayment(payment);
        }

        public string GetUserMessageForRealexResponseCode(string realexResponseCode)
        {
            return Channel.GetUserMessageForRealexResponseCode(realexResponseCode);
        }

        public string GetUserMessageForRealexCvnResult(string realexCvnResult)
        {
            return Channel.GetUserMessageForRealexCvnResult(realexCvnResult);
        }
    }
}
