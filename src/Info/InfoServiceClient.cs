using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Galrotia.SYNOLIO.Service.Data;

namespace Galrotia.SYNOLIO.Site.Core.Info
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    internal class InfoServiceClient : ClientBase<IInfoService>, IInfoService
    {
        public InfoServiceClient()
        {
        }

        public InfoServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public InfoServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public InfoServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public InfoServiceClient(Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public CompanyInfo GetCompanyInfo()
        {
            return Channel.GetCompanyInfo();
        }
    }
}
