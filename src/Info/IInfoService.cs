using System;
using Galrotia.SYNOLIO.Service.Data;
using System.ServiceModel;
using System.CodeDom.Compiler;

namespace Galrotia.SYNOLIO.Site.Core.Info
{
    [ServiceContract(ConfigurationName = "Info.IInfoService")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    interface IInfoService
    {
        [OperationContract(Action = "http://tempuri.org/IInfoService/GetCompanyInfo", ReplyAction = "http://tempuri.org/IInfoService/GetCompanyInfoResponse")]
        CompanyInfo GetCompanyInfo();
    }
}
