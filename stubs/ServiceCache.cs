// Stand-in for the studio's ServiceCache: the studio stand-in (Studio) sets both members.
namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    using System;

    using EnvDTE80;

    public static class ServiceCache
    {
        public static DTE2 ExtensibilityModel { get; set; }

        public static IServiceProvider ServiceProvider { get; set; }
    }
}
