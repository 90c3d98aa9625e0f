// Sustituto de Xamarin.Essentials (stubs/): la cámara, que el teléfono contesta con la ruta de una imagen.
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        public static bool IsCaptureSupported => true;

        public static async Task<FileResult> CapturePhotoAsync()
        {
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
