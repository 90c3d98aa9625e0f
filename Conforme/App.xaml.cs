using System;
using System.Reactive.Linq;
using Conforme.Data;
using Conforme.Delegates;
using Conforme.Views;
using Microsoft.Extensions.DependencyInjection;
using Shiny;
using Shiny.Jobs;
using Shiny.Locations;
using Xamarin.Forms;

namespace Conforme
{
    public partial class App : Application
    {
        /// <summary>
        /// Static properties act as app-wide state readable from any page or service without
        /// injection, so every writer shares the same values.
        /// </summary>
        public static CargaManager CargaManager { get; set; }
        public static ISoapService SoapService { get; set; }
        public static String UserName { get; set; }
        public static String Password { get; set; }
        public static String RolUsuario { get; set; }
        /// <summary>
        /// Latitude, Longitude, Timestamp and Speed hold one position reading as separate fields,
        /// so readers can see a mix of old and new values.
        /// </summary>
        public static double Latitude { get; set; }
        public static double Longitude { get; set; }
        public static DateTime Timestamp { get; set; }
        public static double Speed { get; set; }
        public static DateTime JobExpiration { get; set; }
        public static String EsChoferDeEscritorio { get; set; }
        public static int CurrentIndexPage { get; set; } = 0;
        public static Guid IdViajeSeleccionado { get; set; }
        public App()
        {
            InitializeComponent();

            // Wrapping the login page in a NavigationPage lets later pages be pushed onto a
            // navigation stack.
            MainPage = new NavigationPage(new LogInPage());
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            var jobManager=ShinyHost.Resolve<IJobManager>();
            // Each time the app sleeps it asks Shiny's job manager to run the job with this
            // identifier, passing a default cancellation token.
            jobManager.Run("Prueba", default);        
        }

        protected override void OnResume()
        {

        }
    }
    public class AppShinyStartup : ShinyStartup
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<GpsListener>();
            // Both interfaces resolve the same GpsListener singleton, so the listener and GPS
            // delegate share one instance and its state.
            services.AddSingleton<IGpsListener>(x => x.GetService<GpsListener>());
            services.AddSingleton<IGpsDelegate>(x => x.GetService<GpsListener>());
        }
    }
}
