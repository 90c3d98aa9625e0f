// Sustituto del teléfono: lo que el dispositivo (stubs/Dispositivo) juega.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Android.Runtime
{
    public static class Telefono
    {
        public static Action<string> Mostrar = Console.WriteLine;
        public static Func<string, Task<string>> Preguntar;
        public static string Almacenamiento = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".conforme-almacenamiento");
        public static bool HayRed { get; private set; } = true;
        public static event EventHandler RedCambiada;
        public static void CambiarRed(bool hayRed) { HayRed = hayRed; RedCambiada?.Invoke(null, EventArgs.Empty); }
        public static event Action<double, double, double> LecturaGps;
        public static void LeerGps(double latitud, double longitud, double velocidad) => LecturaGps?.Invoke(latitud, longitud, velocidad);
    }

    public enum JniHandleOwnership { DoNotTransfer }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Empty here, whereas Xamarin.Android refreshes resource ID values in this call.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}
