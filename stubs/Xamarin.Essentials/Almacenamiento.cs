// Sustituto de Xamarin.Essentials (stubs/): SecureStorage y Preferences en el archivo Telefono.Almacenamiento.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;

namespace Xamarin.Essentials
{
    static class Almacen
    {
        static readonly object _cerrojo = new object();

        static Dictionary<string, string> Leer() => !File.Exists(Telefono.Almacenamiento) ? new Dictionary<string, string>()
            : File.ReadAllLines(Telefono.Almacenamiento).Where(l => l.Contains('=')).Select(l => l.Split(new[] { '=' }, 2))
                .GroupBy(p => p[0]).ToDictionary(g => g.Key, g => g.Last()[1]);

        internal static string Get(string clave)
        {
            lock (_cerrojo)
                return Leer().TryGetValue(clave, out var valor) ? valor : null;
        }

        internal static void Set(string clave, string valor)
        {
            lock (_cerrojo)
            {
                var datos = Leer();
                datos[clave] = valor;
                File.WriteAllLines(Telefono.Almacenamiento, datos.Select(d => $"{d.Key}={d.Value}"));
            }
        }
    }

    /// <summary>
    /// Values are written as plain key=value text into the same file as Preferences.
    /// Xamarin.Essentials instead encrypts SecureStorage values with the platform keystore.
    /// </summary>
    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) => Task.FromResult(Almacen.Get(key));

        public static Task SetAsync(string key, string value)
        {
            Almacen.Set(key, value);
            return Task.CompletedTask;
        }
    }

    public static class Preferences
    {
        public static bool Get(string key, bool defaultValue) => bool.TryParse(Almacen.Get(key), out var valor) ? valor : defaultValue;

        public static void Set(string key, bool value) => Almacen.Set(key, value.ToString());
    }
}
