// Sustituto de Mono.Android (stubs/): Android.Graphics, decodifica, escala y codifica con SkiaSharp.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap : IDisposable
    {
        internal SKBitmap Imagen { get; }
        internal Bitmap(SKBitmap imagen) => Imagen = imagen;
        public int Width => Imagen.Width;
        public int Height => Imagen.Height;
        public void Dispose() => Imagen.Dispose();

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap(src.Imagen.Resize(src.Imagen.Info.WithSize(dstWidth, dstHeight), filter ? SKFilterQuality.Medium : SKFilterQuality.None));

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var datos = Imagen.Encode(format.Formato, quality))
            {
                if (datos == null) return false;
                datos.SaveTo(stream);
                return true;
            }
        }

        /// <summary>
        /// Only Png and Jpeg exist here, while Android's CompressFormat also offers Webp.
        /// </summary>
        public sealed class CompressFormat
        {
            internal SKEncodedImageFormat Formato { get; }
            CompressFormat(SKEncodedImageFormat formato) => Formato = formato;
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);
            public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var imagen = SKBitmap.Decode(new MemoryStream(data, offset, length));
            return imagen == null ? null : new Bitmap(imagen);
        }
    }
}
