// Sustituto de Xamarin.Essentials (stubs/): plataforma (actividad actual y permisos), navegador y versión de la aplicación.
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Runtime;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static Android.App.Activity _actividad;
        static TaskCompletionSource<bool> _permiso;

        /// <summary>
        /// Does nothing here. The library's overload registers activity-lifecycle tracking.
        /// </summary>
        public static void Init(Android.App.Application application) { }

        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) => _actividad = activity;

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) =>
            _permiso?.TrySetResult(grantResults.All(r => r == Permission.Granted));

        // La respuesta llega solo si la actividad se la pasa a OnRequestPermissionsResult.
        internal static Task<bool> PedirPermiso(string nombre)
        {
            _permiso = new TaskCompletionSource<bool>();
            _actividad.RequestPermissions(new[] { nombre }, 0);
            return _permiso.Task;
        }

        internal static async Task<string> Preguntar(string pregunta) =>
            ((await (Telefono.Preguntar?.Invoke(pregunta) ?? Task.FromResult(""))) ?? "").Trim();
    }

    public static class Launcher
    {
        /// <summary>
        /// Only shows the URI on the phone's console. Xamarin.Essentials opens it with the system's
        /// handler.
        /// </summary>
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
