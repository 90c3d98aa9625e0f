/*
 * Makes the image files that tests type in as camera captures: a solid-colour JPEG of any size, or
 * a PNG holding a CODE_128 barcode drawn by ZXing. Each image is written to a new temp file whose
 * path is returned, and Abierta lets a test check that the app closed such a file.
 */
using System.IO;
using SkiaSharp;
using ZXing;
using ZXing.Common;

namespace Conforme.Tests
{
    // Archivos de imagen que la cámara del dispositivo "toma" en las pruebas.
    public static class Imagenes
    {
        public static string Foto(int ancho, int alto)
        {
            using (var imagen = new SKBitmap(ancho, alto))
            {
                imagen.Erase(SKColors.SteelBlue);
                return Guardar(imagen, SKEncodedImageFormat.Jpeg);
            }
        }

        public static string CodigoDeBarras(string codigo)
        {
            // ZXing renders the code to raw pixels at a requested 400 by 120 with a margin of 10,
            // instead of to a platform bitmap.
            var pixeles = new BarcodeWriterPixelData { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = 400, Height = 120, Margin = 10 } }.Write(codigo);
            // Bgra8888 uses the same 4-byte BGRA layout as ZXing's pixel data, so the bytes are
            // copied in one block with no conversion.
            using (var imagen = new SKBitmap(new SKImageInfo(pixeles.Width, pixeles.Height, SKColorType.Bgra8888)))
            {
                System.Runtime.InteropServices.Marshal.Copy(pixeles.Pixels, 0, imagen.GetPixels(), pixeles.Pixels.Length);
                return Guardar(imagen, SKEncodedImageFormat.Png);
            }
        }

        // Si la aplicación dejó el archivo abierto, otra apertura exclusiva falla.
        public static bool Abierta(string ruta)
        {
            try
            {
                using (File.Open(ruta, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }

        private static string Guardar(SKBitmap imagen, SKEncodedImageFormat formato)
        {
            // GetTempFileName creates an empty file under a unique name, which is then overwritten
            // with the encoded bytes; the quality of 90 only affects JPEG.
            var ruta = Path.GetTempFileName();
            using (var datos = SKImage.FromBitmap(imagen).Encode(formato, 90))
            {
                File.WriteAllBytes(ruta, datos.ToArray());
            }
            return ruta;
        }
    }
}
