// Sustituto de Xamarin.Forms (stubs/): colores y orígenes de imagen (no se dibujan).
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Xamarin.Forms
{
    [TypeConverter(typeof(ImageSourceConverter))]
    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };
        public static ImageSource FromStream(Func<Stream> stream) => new StreamImageSource { Abrir = stream };

        public static ImageSource FromResource(string resource, Assembly sourceAssembly = null)
        {
            var ensamblado = sourceAssembly ?? Assembly.GetCallingAssembly();
            return FromStream(() => ensamblado.GetManifestResourceStream(resource));
        }

        /// <summary>
        /// This always gives a file source here. Xamarin.Forms turns a string holding an absolute
        /// URI that is not a file URI into a URI source.
        /// </summary>
        public static implicit operator ImageSource(string source) => FromFile(source);
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
    }

    public sealed class StreamImageSource : ImageSource
    {
        internal Func<Stream> Abrir;
    }

    public class FontImageSource : ImageSource
    {
        public string Glyph { get; set; }
        public string FontFamily { get; set; }
        public double Size { get; set; } = 30;
        public Color Color { get; set; } = Color.Default;
    }

    public sealed class ImageSourceConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        /// <summary>
        /// This likewise always gives a file source, where Xamarin.Forms gives a URI source for
        /// absolute URIs that are not file URIs.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => ImageSource.FromFile((string)value);
    }

    [TypeConverter(typeof(ColorTypeConverter))]
    public struct Color
    {
        public Color(double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
        public Color(double r, double g, double b) : this(r, g, b, 1) { }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }

        public static Color Default => new Color(-1, -1, -1, -1);
        public static Color Transparent => new Color(1, 1, 1, 0);
        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(1, 1, 1);
        public static Color Red => new Color(1, 0, 0);

        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);

        public static Color FromHex(string hex)
        {
            var h = hex.Trim().TrimStart('#');
            if (h.Length == 3 || h.Length == 4) h = string.Concat(Array.ConvertAll(h.ToCharArray(), c => new string(c, 2)));
            if (h.Length == 6) h = "FF" + h;
            var v = uint.Parse(h, NumberStyles.HexNumber);
            return FromRgba((int)(v >> 16 & 255), (int)(v >> 8 & 255), (int)(v & 255), (int)(v >> 24));
        }

        internal static Color Leer(string texto)
        {
            var t = texto.Trim();
            if (t.StartsWith("#")) return FromHex(t);
            if (t.Equals("Default", StringComparison.OrdinalIgnoreCase)) return Default;
            var d = System.Drawing.Color.FromName(t);
            if (!d.IsKnownColor) throw new FormatException($"Color desconocido: {texto}");
            return FromRgba(d.R, d.G, d.B, d.A);
        }

        static int Byte(double v) => (int)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);

        public static implicit operator System.Drawing.Color(Color c) => System.Drawing.Color.FromArgb(Byte(c.A), Byte(c.R), Byte(c.G), Byte(c.B));
    }

    public sealed class ColorTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        /// <summary>
        /// This accepts only '#' hex, Default and System.Drawing color names. The Xamarin.Forms
        /// converter also reads forms such as rgb(...) and hsl(...).
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => Color.Leer((string)value);
    }
}
