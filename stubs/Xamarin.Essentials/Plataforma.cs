// Sustituto de Xamarin.Essentials (stubs/): plataforma, navegador y versión de la aplicación.
using System.Reflection;
using System.Threading.Tasks;
using Android.Runtime;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Android.App.Application application) { }

        internal static async Task<string> Preguntar(string pregunta) =>
            ((await (Telefono.Preguntar?.Invoke(pregunta) ?? Task.FromResult(""))) ?? "").Trim();
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Telefono.Mostrar($"[navegador] {uri}");
            return Task.CompletedTask;
        }
    }

    public static class AppInfo
    {
        public static string VersionString =>
            (Android.App.Application.Context?.GetType().Assembly ?? Assembly.GetEntryAssembly())?.GetName().Version.ToString(3);
    }

    public class Location { }
}
