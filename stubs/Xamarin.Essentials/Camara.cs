// Sustituto de Xamarin.Essentials (stubs/): la cámara, con su permiso, que el teléfono contesta con la ruta de una imagen.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        /// <summary>
        /// This is fixed at true here. Xamarin.Essentials reports whether the device can actually
        /// capture.
        /// </summary>
        public static bool IsCaptureSupported => true;

        public static async Task<FileResult> CapturePhotoAsync()
        {
            if (await Permissions.CheckStatusAsync<Permissions.Camera>() != PermissionStatus.Granted
                && await Permissions.RequestAsync<Permissions.Camera>() != PermissionStatus.Granted)
                throw new UnauthorizedAccessException("No se otorgó el permiso de la cámara.");
            var ruta = await Platform.Preguntar("[camara] ruta de la imagen (vacío: cancelar)");
            return ruta.Length == 0 ? null : new FileResult(ruta);
        }
    }

    public class FileResult
    {
        internal FileResult(string ruta)
        {
            FullPath = ruta;
            FileName = Path.GetFileName(ruta);
        }

        public string FullPath { get; }
        public string FileName { get; set; }
        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }
}
