// Sustituto de Shiny (stubs/): arranque y contenedor (Microsoft.Extensions.DependencyInjection).
using System;
using Microsoft.Extensions.DependencyInjection;
using Shiny.Jobs;
using Shiny.Locations;

namespace Shiny
{
    public abstract class ShinyStartup
    {
        public virtual void ConfigureServices(IServiceCollection services) { }
    }

    public static class ShinyHost
    {
        internal static IServiceProvider Proveedor;

        public static T Resolve<T>() => Proveedor == null ? default : (T)Proveedor.GetService(typeof(T));
    }

    public static class AndroidShinyHost
    {
        public static void ShinyOnCreate(this Android.App.Application app, ShinyStartup startup)
        {
            var servicios = new ServiceCollection();
            servicios.AddSingleton<IGpsManager, GpsManager>();
            servicios.AddSingleton<IJobManager, JobManager>();
            startup.ConfigureServices(servicios);
            ShinyHost.Proveedor = servicios.BuildServiceProvider();
        }
    }
}
