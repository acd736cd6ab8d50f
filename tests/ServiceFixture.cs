using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using Galrotia.SYNOLIO.Service;
using Galrotia.SYNOLIO.Site.Core;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]
[assembly: AssemblyFixture(typeof(Galrotia.SYNOLIO.Site.Core.Tests.ServiceFixture))]

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    /// <summary>
    /// Hosts the service stand-in on the tests' seed in this process, where the test App.config
    /// points the library's clients, and starts the library as the site's Global.asax does: AppSettings
    /// first (its type initializer calls MembershipController, whose own reads AppSettings), then
    /// SiteContext.Initialize.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public static readonly string SeedPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
        private readonly ServiceHost host;

        public ServiceFixture()
        {
            host = StandInService.Open(StandInService.DefaultPort, SeedPath);
            RuntimeHelpers.RunClassConstructor(typeof(AppSettings).TypeHandle);
            SiteContext.Initialize();
        }

        /// <summary>
        /// Signs the account in on this thread, as forms authentication does for a page.
        /// </summary>
        public static void SignIn(string accountNumber)
        {
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(accountNumber), new string[0]);
        }

        public void Dispose()
        {
            host.Close();
        }
    }
}
