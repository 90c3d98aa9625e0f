// Sustituto del teléfono (stubs/Dispositivo): arranca la aplicación como Android, muestra la pantalla como texto y recibe la entrada.
using System;
using System.Collections.Generic;
using PointF = System.Drawing.PointF;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Rg.Plugins.Popup.Extensions;
using SignaturePad.Forms;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;

namespace Dispositivo
{
    public class Celular
    {
        readonly TextWriter _salida;
        readonly List<Func<string, Action>> _acciones = new List<Func<string, Action>>();
        BuclePrincipal _bucle;
        TaskCompletionSource<string> _pregunta;
        bool _cubierta;

        public Celular(TextWriter salida) => _salida = TextWriter.Synchronized(salida);

        public void Encender()
        {
            Telefono.Mostrar = _salida.WriteLine;
            Telefono.Preguntar = texto =>
            {
                _salida.WriteLine(texto);
                _pregunta = new TaskCompletionSource<string>();
                _bucle.Preguntando = true;
                return _pregunta.Task;
            };
            NavigationExtension.Ventanas.Clear();
            _bucle = new BuclePrincipal();
            // On Android the system creates the application class and launches the activity named
            // in the manifest. Here the first class marked ApplicationAttribute is built by
            // reflection with a zero handle and its OnCreate is run. Then the class whose
            // ActivityAttribute sets MainLauncher is started through StartActivity.
            _bucle.Ejecutar(() =>
            {
                var tipos = typeof(Conforme.App).Assembly.GetTypes();
                var app = (Android.App.Application)Activator.CreateInstance(tipos.First(t => t.IsDefined(typeof(ApplicationAttribute))),
                    IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                app.OnCreate();
                app.StartActivity(new Intent(app, tipos.First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
            });
            Mostrar();
        }

        public void Escribir(string linea)
        {
            linea = linea.Trim();
            if (_pregunta != null)
            {
                var p = _pregunta;
                _pregunta = null;
                _bucle.Ejecutar(() =>
                {
                    _bucle.Preguntando = false;
                    p.SetResult(linea);
                });
            }
            else if (Accion(linea) is Action a) _bucle.Ejecutar(a);
            else
            {
                _salida.WriteLine("[?] " + linea);
                return;
            }
            Mostrar();
        }

        public void Apagar() => _bucle.Terminar();

        Action Accion(string linea)
        {
            var partes = linea.Split(new[] { ' ' }, 2);
            var resto = partes.Length > 1 ? partes[1].Trim() : "";
            var app = Application.Current;
            switch (partes[0])
            {
                case "atras": return Atras;
                // On Android, sleep and resume follow the activity lifecycle. Here the typed
                // commands "dormir" and "volver" call Application.SendSleep and SendResume
                // directly.
                case "dormir": return app.SendSleep;
                case "volver": return app.SendResume;
                case "red": return resto == "si" || resto == "no" ? () => Telefono.CambiarRed(resto == "si") : (Action)null;
                case "gps":
                    var n = Numeros(resto);
                    return n?.Length == 2 || n?.Length == 3 ? () => Telefono.LeerGps(n[0], n[1], n.Length > 2 ? n[2] : 0) : (Action)null;
            }
            return int.TryParse(partes[0], out var k) && k >= 1 && k <= _acciones.Count ? _acciones[k - 1](resto) : null;
        }

        static double[] Numeros(string texto, char separador = ' ')
        {
            var partes = texto.Split(new[] { separador }, StringSplitOptions.RemoveEmptyEntries);
            var n = new double[partes.Length];
            for (var i = 0; i < partes.Length; i++)
                if (!double.TryParse(partes[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])) return null;
            return n;
        }

        static Action Trazo(SignaturePadView firma, string r)
        {
            var puntos = r.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Numeros(x, ',')).ToList();
            return puntos.Count > 0 && puntos.All(xy => xy?.Length == 2)
                ? () => firma.AgregarTrazo(puntos.Select(xy => new PointF((float)xy[0], (float)xy[1])).ToList()) : (Action)null;
        }

        void Atras()
        {
            var ventanas = NavigationExtension.Ventanas;
            if (ventanas.Count == 0) Application.Current.MainPage.SendBackButtonPressed();
            else if (!ventanas.Last().SendBackButtonPressed()) Application.Current.MainPage.Navigation.PopPopupAsync();
        }

        // La pantalla: la página de arriba y las ventanas emergentes; cada elemento que se toca o escribe lleva un número.
        void Mostrar()
        {
            _bucle.EsperarAsentado();
            if (_pregunta != null) return;
            _acciones.Clear();
            _cubierta = NavigationExtension.Ventanas.Count > 0;
            Page p = Application.Current?.MainPage;
            while (p is NavigationPage np) p = np.CurrentPage;
            if (p == null) return;
            _salida.WriteLine($"== {p.Title} ==");
            if (p is TabbedPage tp)
            {
                _salida.WriteLine("Pestañas: " + string.Join(" | ", tp.Children.Select(c =>
                    Tocable(() => tp.CurrentPage = c) + (c == tp.CurrentPage ? " *" : " ") + c.Title)));
                p = tp.CurrentPage;
            }
            if (p != null) Recorrer(p, "");
            foreach (var v in NavigationExtension.Ventanas.ToList())
            {
                _salida.WriteLine("== Ventana ==");
                _cubierta = v != NavigationExtension.Ventanas.Last();
                Recorrer(v, "");
            }
        }

        void Recorrer(Element e, string s)
        {
            if (e is VisualElement ve && !ve.IsVisible) return;
            switch (e)
            {
                case Label l:
                    if (l.Text?.Any(c => !char.IsWhiteSpace(c) && !char.IsSurrogate(c) && (c < '\uE000' || c > '\uF8FF')) == true) Linea(s, l.Text);
                    return;
                case InputView i:
                    Linea(s + Numero(r => () => i.Escribir(r)), " Entrada: " + i.Placeholder
                        + (string.IsNullOrEmpty(i.Text) ? "" : ": " + (i is Entry en && en.IsPassword ? "****" : i.Text)));
                    return;
                case Button b:
                    Linea(s + Tocable(b.Tocar), " Botón: " + b.Text);
                    return;
                case ImageButton ib:
                    Linea(s + Tocable(ib.Tocar), " Botón imagen");
                    return;
                case Image _:
                    Linea(s, "(imagen)");
                    return;
                case Switch sw:
                    Linea(s + Tocable(sw.Tocar), " Interruptor: " + (sw.IsToggled ? "si" : "no"));
                    return;
                case ToolbarItem ti:
                    Linea(s + Tocable(ti.Tocar), " Herramienta" + (string.IsNullOrEmpty(ti.Text) ? "" : ": " + ti.Text));
                    return;
                case SignaturePadView sp:
                    Linea(s + Numero(r => Trazo(sp, r)), $" Firma: {sp.Trazos} trazos");
                    return;
                case Picker pk:
                    var textos = pk.Textos;
                    Linea(s + Numero(r => int.TryParse(r, out var k) && k >= 1 && k <= textos.Count ? () => pk.SelectedIndex = k - 1 : (Action)null),
                        $" Selector: {pk.Title?.TrimEnd(':')}: " + (pk.SelectedIndex >= 0 && pk.SelectedIndex < textos.Count ? textos[pk.SelectedIndex] : "-"));
                    for (var k = 0; k < textos.Count; k++) Linea(s, $"  {k + 1}. {textos[k]}");
                    return;
                case CarouselView cv when cv.Vistas.Count > 0:
                    var vistas = cv.Vistas;
                    var pos = Math.Max(0, Math.Min(cv.Position, vistas.Count - 1));
                    Linea(s + Numero(r => int.TryParse(r, out var k) && k >= 1 && k <= vistas.Count ? () => cv.Position = k - 1 : (Action)null),
                        $" Carrusel: {pos + 1} de {vistas.Count}");
                    Recorrer(vistas[pos], s + "  ");
                    return;
                case ItemsView iv when iv.Vistas.Count > 0:
                    foreach (var v in iv.Vistas.ToList())
                    {
                        Linea(s, "-");
                        Recorrer(v, s + "  ");
                    }
                    return;
                case RefreshView rv:
                    Linea(s + Tocable(rv.Tocar), " Actualizar");
                    break;
            }
            if (e is View vista && vista.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
            {
                Linea(s + Tocable(tap.Tocar), " Marco");
                s += "  ";
            }
            foreach (var h in e.Hijos.ToList()) Recorrer(h, s);
        }

        void Linea(string s, string texto) => _salida.WriteLine(s + texto);

        // Lo que queda bajo una ventana emergente no se puede tocar: "[-]".
        string Numero(Func<string, Action> accion)
        {
            if (_cubierta) return "[-]";
            _acciones.Add(accion);
            return $"[{_acciones.Count}]";
        }

        string Tocable(Action tocar) => Numero(r => r == "" ? tocar : null);
    }
}
