/*
 * Checks how the app reacts when connectivity changes, which the session toggles with "red no" and
 * "red si". With the network off, the open page shows a notice, and login, refresh and opening a
 * detail each fail with the same error. A second test makes sure pages that were opened and closed
 * stop reacting to these changes.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Conforme.Tests
{
    public class ConectividadTests
    {
        private const string SinConexion = "¡ Ups, algo salió mal ! Verificá tu conexión a internet.";

        [Fact]
        public void SinConexionAvisaYLasAccionesSeNieganHastaQueVuelve()
        {
            using (var sesion = new Sesion())
            {
                var salida = sesion.Escribir("red no");
                Assert.Contains("[aviso] " + SinConexion, salida);

                sesion.Tipear("Entrada: Usuario", "chofer1");
                sesion.Tipear("Entrada: Contraseña", "1234");
                salida = sesion.Tocar("Botón: Acceder");
                Assert.Contains("[alerta] Error: " + SinConexion, salida);
                Assert.Contains("== Iniciar Sesión ==", salida);

                salida = sesion.Escribir("red si");
                Assert.Contains("[aviso] Conexión a internet reestablecida.", salida);
                // Login is retried once the network is back, so the rest of the test runs on the
                // loads page.
                sesion.Tocar("Botón: Acceder");

                sesion.Escribir("red no");
                salida = sesion.Tocar("Actualizar");
                Assert.Contains("[alerta] Error: " + SinConexion, salida);
                salida = sesion.AbrirDetalle("Kiosco La Esquina");
                Assert.Contains("[alerta] Error: " + SinConexion, salida);
                Assert.DoesNotContain("== Detalle de Carga ==", salida);
            }
        }

        [Fact]
        public void LasPaginasCerradasNoSiguenAvisando()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                // Baseline count of notices shown by the pages alive right after login.
                var avisos = Avisos(sesion);
                for (var i = 0; i < 3; i++)
                {
                    sesion.AbrirDetalle("Kiosco La Esquina");
                    sesion.Escribir("atras");
                }

                // If a closed detail page still listened for connectivity changes, each of the
                // three visits would add one notice and the count would grow.
                Assert.Equal(avisos, Avisos(sesion));
            }
        }

        private static int Avisos(Sesion sesion)
        {
            // Collecting first removes closed pages that are unreachable but not yet collected, so
            // any notice still counted comes from a page something keeps alive.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var salida = sesion.Escribir("red no");
            // The network is restored so later steps in the session are not left offline.
            sesion.Escribir("red si");
            return Regex.Matches(salida, Regex.Escape("[aviso] " + SinConexion)).Count;
        }
    }
}
