/*
 * Calls the payment service with one short-lived client per operation. It forwards a redirect
 * payment for processing and asks the service to turn Realex response codes and CVN results into
 * messages for the user. Each call runs inside ServiceInvoker.Using, and any result is captured by
 * the lambda.
 */
using System.Security.Cryptography;
using GalroTia.ServiceModel;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Payments;

namespace Galrotia.SYNOLIO.Site.Core.Services
{
    public static class PaymentController
    {
        private const string ServiceName = "PaymentService";

        /// <summary>
        /// Built once at type initialisation from the service name and the configured connection
        /// suffix.
        /// </summary>
        private static readonly string EndpointConfigurationName =
            ServiceName + AppSettings.WcfConnection;

        private static PaymentServiceClient Create()
        {
            return new PaymentServiceClient(EndpointConfigurationName, AppSettings.GetWcfEndPoint(ServiceName));
        }

        public static void ProcessRedirectPayment(RedirectPayment payment)
        {
            ServiceInvoker.Using(Create, client => client.ProcessRedirectPayment(payment));
        }

        public static string GetUserMessageForRealexResponseCode(string realexResponseCode)
        {
            string result = null;
            // Stays null if Using completes without running the call.
            ServiceInvoker.Using(Create, client => result = client.GetUserMessageForRealexResponseCode(realexResponseCode));
            return result;
        }

        public static string GetUserMessageForRealexCvnResult(string realexCvnResult)
        {
            string result = null;
            ServiceInvoker.Using(Create, client => result = client.GetUserMessageForRealexCvnResult(realexCvnResult));
            return result;
        }
    }
}
