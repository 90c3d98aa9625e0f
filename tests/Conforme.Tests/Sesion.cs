using System;
using System.IO;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.Runtime;
using Dispositivo;

namespace Conforme.Tests
{
    // Un uso del teléfono como lo hace una persona: enciende el dispositivo y le escribe líneas; guarda lo que muestra.
    public sealed class Sesion : IDisposable
    {
        private readonly StringWriter _salida = new StringWriter();
        private Celular _celular;
        /// <summary>
        /// How many characters of _salida were already returned; each read yields only what came
        /// after.
        /// </summary>
        private int _leido;

        /// <summary>
        /// Every session starts a service on the fixed port 5180, so two sessions cannot be open at
        /// once.
        /// </summary>
        public Servicio Servicio { get; } = new Servicio();
        public string Pantalla { get; private set; }

        static Sesion()
        {
            // En Mono, iniciar System.Web.Services cambia el sistema de configuración del dominio por el web, que no lee Conforme.Tests.dll.config.
            var sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // Reading AppSettings first loads the client configuration, so the field holds
            // something to restore.
            var cliente = ConfigurationManager.AppSettings != null ? sistema.GetValue(null) : null;
            // Creating the proxy is what starts System.Web.Services; the saved configuration
            // system is put back right after.
            new Conforme.Droid.ar.com.prinemex.preproduccion.TestConsulta().Dispose();
            sistema.SetValue(null, cliente);
        }

        public Sesion()
        {
            // A fresh storage file per session, so a remembered login never carries into another
            // test; Reiniciar keeps it.
            Telefono.Almacenamiento = Path.GetTempFileName();
            Telefono.CambiarRed(true);
            Encender();
        }

        public string Reiniciar()
        {
            _celular.Apagar();
            return Encender();
        }

        private string Encender()
        {
            _celular = new Celular(_salida);
            _celular.Encender();
            return Leer();
        }

        public string Escribir(string linea)
        {
            _celular.Escribir(linea);
            return Leer();
        }

        public string Tocar(string texto) => Escribir(Numero(texto).ToString());

        public string Tipear(string texto, string valor) => Escribir(Numero(texto) + " " + valor);

        public string Ingresar(string usuario, string clave)
        {
            Tipear("Entrada: Usuario", usuario);
            Tipear("Entrada: Contraseña", clave);
            return Tocar("Botón: Acceder");
        }

        // El número del elemento con ese texto (puede abarcar varias líneas), o el del marco que lo contiene.
        public int Numero(string texto)
        {
            // Cut after the first line of the match and take the last "[n]" before it: "[3]
            // Marco\n  Texto" gives 3 for "Texto".
            var antes = Pantalla.Substring(0, Pantalla.IndexOf(texto) + texto.Split('\n')[0].Length);
            var numeros = Regex.Matches(antes, @"\[(\d+)\]");
            return int.Parse(numeros[numeros.Count - 1].Groups[1].Value);
        }

        // El botón de detalle de la tarjeta de la carga con ese texto: el último botón imagen de la tarjeta.
        public string AbrirDetalle(string texto)
        {
            var lineas = Pantalla.Split('\n');
            var i = Array.FindIndex(lineas, l => l.Contains(texto));
            var numero = "";
            // Cards end at a line holding only "-"; the last "[n] Botón imagen" before it is the
            // detail button.
            for (; i < lineas.Length && lineas[i].Trim() != "-"; i++)
            {
                var m = Regex.Match(lineas[i], @"\[(\d+)\] Botón imagen");
                numero = m.Success ? m.Groups[1].Value : numero;
            }
            return Escribir(numero);
        }

        // Elige por su texto un ítem del selector (o carrusel) con ese texto.
        public string Elegir(string selector, string item)
        {
            var lineas = Pantalla.Split('\n');
            var i = Array.FindIndex(lineas, l => l.Contains(selector));
            // Options are indented "N. text" lines right under the selector; the first containing
            // the item is picked by its number.
            var opcion = lineas.Skip(i + 1).TakeWhile(l => Regex.IsMatch(l, @"^\s+\d+\. ")).First(l => l.Contains(item));
            return Escribir(Numero(selector) + " " + opcion.Trim().Split('.')[0]);
        }

        private string Leer()
        {
            var todo = _salida.ToString();
            Pantalla = todo.Substring(_leido);
            _leido = todo.Length;
            return Pantalla;
        }

        public void Dispose()
        {
            // The phone is turned off before its service is stopped.
            _celular.Apagar();
            Servicio.Dispose();
            File.Delete(Telefono.Almacenamiento);
        }
    }
}
