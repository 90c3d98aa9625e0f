// Sustituto de Xamarin.Essentials (stubs/): permisos, que el teléfono contesta con si/no.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus { Unknown, Denied, Granted }

    public static class Permissions
    {
        static readonly Dictionary<Type, PermissionStatus> _respuestas = new Dictionary<Type, PermissionStatus>();

        public static Task<PermissionStatus> CheckStatusAsync<T>() where T : BasePermission, new()
        {
            lock (_respuestas)
                return Task.FromResult(_respuestas.TryGetValue(typeof(T), out var estado) ? estado : PermissionStatus.Unknown);
        }

        public static async Task<PermissionStatus> RequestAsync<T>() where T : BasePermission, new()
        {
            var estado = await Platform.Preguntar($"[permiso] {new T().Nombre} (si/no)") == "si" ? PermissionStatus.Granted : PermissionStatus.Denied;
            lock (_respuestas)
                _respuestas[typeof(T)] = estado;
            return estado;
        }

        public abstract class BasePermission
        {
            internal abstract string Nombre { get; }
        }

        public class LocationAlways : BasePermission
        {
            internal override string Nombre => "Ubicación siempre";
        }
    }
}
