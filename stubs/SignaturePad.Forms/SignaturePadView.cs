// Sustituto de SignaturePad.Forms (stubs/): panel de firma; los trazos se pasan a PNG o JPEG con SkiaSharp.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

[assembly: InternalsVisibleTo("Dispositivo")]
[assembly: InternalsVisibleTo("Conforme.Tests")]

namespace SignaturePad.Forms
{
    public enum SignatureImageFormat { Png, Jpeg }

    public class ImageConstructionSettings
    {
        public Color? StrokeColor { get; set; }
    }

    public class SignaturePadView : View
    {
        readonly List<PointF[]> _trazos = new List<PointF[]>();

        internal int Trazos => _trazos.Count;
        internal void AgregarTrazo(IEnumerable<PointF> puntos) => _trazos.Add(puntos.ToArray());

        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, ImageConstructionSettings settings)
        {
            var puntos = _trazos.SelectMany(t => t).ToList();
            if (puntos.Count == 0) return Task.FromResult<Stream>(null);
            System.Drawing.Color c = settings?.StrokeColor ?? Color.Black;
            // The image spans from the origin to the farthest point plus 10 pixels, with a fixed
            // white background and a stroke width of 3. SignaturePad.Forms takes these from
            // ImageConstructionSettings instead.
            using (var mapa = new SKBitmap((int)Math.Ceiling(puntos.Max(p => p.X)) + 10, (int)Math.Ceiling(puntos.Max(p => p.Y)) + 10))
            using (var lienzo = new SKCanvas(mapa))
            using (var lapiz = new SKPaint { Color = new SKColor(c.R, c.G, c.B, c.A), StrokeWidth = 3, IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeCap = SKStrokeCap.Round })
            {
                lienzo.Clear(SKColors.White);
                foreach (var t in _trazos)
                    for (int i = 0; i < t.Length; i++) lienzo.DrawLine(t[Math.Max(i - 1, 0)].X, t[Math.Max(i - 1, 0)].Y, t[i].X, t[i].Y, lapiz);
                using (var imagen = SKImage.FromBitmap(mapa))
                using (var datos = imagen.Encode(format == SignatureImageFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, 100))
                    return Task.FromResult<Stream>(new MemoryStream(datos.ToArray()));
            }
        }
    }
}
