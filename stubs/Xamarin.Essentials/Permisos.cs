// Sustituto de Xamarin.Essentials (stubs/): permisos, que la actividad actual pide al teléfono (si/no) y que se guardan en su almacenamiento.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Lacks Disabled and Restricted, which Xamarin.Essentials has.
    /// </summary>
    public enum PermissionStatus { Unknown, Denied, Granted }

    public static class Permissions
    {
        /// <summary>
        /// Reads only the status that RequestAsync stored, never the system's, unlike
        /// Xamarin.Essentials.
        /// </summary>
        public static Task<PermissionStatus> CheckStatusAsync<T>() where T : BasePermission, new()
        {
            return Task.FromResult(Enum.TryParse(Almacen.Get("permiso " + new T().Nombre), out PermissionStatus estado) ? estado : PermissionStatus.Unknown);
        }

        public static async Task<PermissionStatus> RequestAsync<T>() where T : BasePermission, new()
        {
            var estado = await Platform.PedirPermiso(new T().Nombre) ? PermissionStatus.Granted : PermissionStatus.Denied;
            Almacen.Set("permiso " + new T().Nombre, estado.ToString());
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

        internal class Camera : BasePermission
        {
            internal override string Nombre => "Cámara";
        }
    }
}
