<%@ Application Language="C#" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        // AppSettings exports APPLOGS, which the log4net configuration names: it loads before
        // SiteContext.Initialize writes the first log line.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galrotia.SYNOLIO.Site.Core.AppSettings).TypeHandle);
        Galrotia.SYNOLIO.Site.Core.SiteContext.Initialize();
    }
</script>
