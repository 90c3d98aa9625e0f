/*
 * Location sharing and trip routing are exercised through a Sesion that drives the text-mode
 * phone. Each test logs in, opens the tool window by touching its label, and asserts on the screen
 * output returned by each step or on files the Servicio writes under Archivos.
 */
using System.IO;
using Xunit;

namespace Conforme.Tests
{
    public class UbicacionTests
    {
        [Fact]
        public void CompartirUbicacionEnviaLaPosicionAlIrASegundoPlano()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                var salida = sesion.Tocar("Herramienta");
                Assert.Contains("== Ventana ==", salida);

                salida = sesion.Tocar("Compartir ubicación");
                Assert.Contains("[permiso] Ubicación siempre (si/no)", salida);
                salida = sesion.Escribir("si");
                Assert.DoesNotContain("== Ventana ==", salida);

                sesion.Escribir("gps -34.6 -58.4 12");
                // Position reporting is checked after "dormir" sends the app to the background,
                // which the test name ties to sending the last gps reading.
                sesion.Escribir("dormir");

                var posiciones = File.ReadAllText(Path.Combine(sesion.Servicio.Archivos, "posiciones.log"));
                // The record is tab-separated: trip id, then latitude and longitude; the third gps
                // value is not asserted.
                Assert.Contains("a0000000-0000-0000-0000-000000005001\t-34.6\t-58.4", posiciones);
            }
        }

        [Fact]
        public void SinPermisoNoCompartePosicion()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                sesion.Tocar("Herramienta");
                sesion.Tocar("Compartir ubicación");

                var salida = sesion.Escribir("no");
                Assert.Contains("[alerta] Es necesario otorgar permisos para utilizar la Ubicación.", salida);

                sesion.Escribir("gps -34.6 -58.4 12");
                sesion.Escribir("dormir");
                // Refusing permission must leave no log file at all, not merely an empty one.
                Assert.False(File.Exists(Path.Combine(sesion.Servicio.Archivos, "posiciones.log")));
            }
        }

        [Fact]
        public void RuteoAbreGoogleMapsOAvisaQueNoHayDestinos()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer2", "1234");
                sesion.Tocar("Viaje N° 5003");
                sesion.Tocar("Herramienta");
                var salida = sesion.Tocar("Abrir ruteo del viaje");
                Assert.Contains("[alerta] El viaje no tiene destinos pendientes.", salida);

                // The alert is dismissed and "atras" returns to the trip list before the next
                // Tocar, since Numero searches only the most recently printed screen.
                sesion.Tocar("Botón: Cancelar");
                sesion.Escribir("atras");
                sesion.Tocar("Viaje N° 5002");
                sesion.Tocar("Herramienta");
                salida = sesion.Tocar("Abrir ruteo del viaje");
                Assert.Contains("[navegador] https://www.google.com/maps/dir/Obispo%20Trejo%20900%2C%20C%C3%B3rdoba/", salida);
            }
        }
    }
}
