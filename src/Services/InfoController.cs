/*
 * Gets company details from the remote info service and the map location from local configuration.
 * Each GetCompanyInfo call builds a new client through Create and runs it under
 * ServiceInvoker.Using.
 */
namespace Galrotia.SYNOLIO.Site.Core.Services
{
  using Galrotia.SYNOLIO.Service.Data;
  using Galrotia.SYNOLIO.Site.Core.Configuration;
  using Galrotia.SYNOLIO.Site.Core.Info;
  using GalroTia.ServiceModel;

  public static class InfoController
  {
    #region Constants and Fields

    private const string ServiceName = "InfoService";

    /// <summary>
    /// This is worked out once, when the class is first used, by adding the WcfConnection setting
    /// to the service name.
    /// </summary>
    private static readonly string EndpointConfigurationName = ServiceName + AppSettings.WcfConnection;

    #endregion

    #region Static Methods

    private static InfoServiceClient Create()
    {
      return new InfoServiceClient(EndpointConfigurationName, AppSettings.GetWcfEndPoint(ServiceName));
    }

    public static CompanyInfo GetCompanyInfo()
    {
      // Only the lambda sets result, so null is returned if the lambda never assigns it.
      CompanyInfo result = null;
      ServiceInvoker.Using(Create, client => result = client.GetCompanyInfo());
      return result;
    }

    /// <summary>
    /// Returns LocationElement with information for displaying map
    /// </summary>
    /// <see cref="LocationElement"/>
    public static LocationElement GetLocation()
    {
      return AppSettings.ContactUs.Location;
    }
    #endregion
  }
}
