/*
 * Checks login against the test service: the start page each user opens, the message for a wrong
 * password, that remember-me survives a restart, and that a trip picked from the trips list opens
 * only its own loads. Every user logs in with the password 1234.
 */
using Xunit;

namespace Conforme.Tests
{
    public class LoginTests
    {
        [Theory]
        [InlineData("transportista", "== Código de barras ==")]
        [InlineData("escritorio", "== Código de barras ==")]
        [InlineData("chofer1", "== Tus Cargas ==")]
        [InlineData("chofer2", "== Viajes ==")]
        [InlineData("chofer0", "== Código de barras ==")]
        public void CadaRolEntraASuPagina(string usuario, string pagina)
        {
            using (var sesion = new Sesion())
            {
                // chofer0 lands on the barcode page like the transportista and escritorio users,
                // while chofer1 opens its loads and chofer2 its trips.
                var salida = sesion.Ingresar(usuario, "1234");

                Assert.Contains(pagina, salida);
            }
        }

        [Fact]
        public void ContraseñaIncorrectaMuestraElMensajeDelServicio()
        {
            using (var sesion = new Sesion())
            {
                var salida = sesion.Ingresar("chofer1", "9999");

                Assert.Contains("[alerta] Advertencia: Usuario o contraseña incorrectos.", salida);
                Assert.Contains("== Iniciar Sesión ==", salida);
            }
        }

        [Fact]
        public void RecordarmeCompletaLaContraseñaDespuesDeReiniciar()
        {
            using (var sesion = new Sesion())
            {
                // The switch is shown as no at first; tapping it turns remember-me on before
                // logging in.
                sesion.Tocar("Interruptor: no");
                sesion.Ingresar("chofer0", "1234");

                // Reiniciar restarts the app, so the password must come back from what was
                // remembered, shown masked, with the switch still on.
                var salida = sesion.Reiniciar();

                Assert.Contains("Entrada: Contraseña: ****", salida);
                Assert.Contains("Interruptor: si", salida);
            }
        }

        [Fact]
        public void ElegirUnViajeAbreSusCargas()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer2", "1234");
                Assert.Contains("Viaje N° 5003", sesion.Pantalla);

                // Only trip 5002's loads may be listed, so Ferretería El Tornillo must be absent.
                var salida = sesion.Tocar("Viaje N° 5002");

                Assert.Contains("== Tus Cargas ==", salida);
                Assert.Contains("Supermercado Nueva Córdoba", salida);
                Assert.DoesNotContain("Ferretería El Tornillo", salida);
            }
        }
    }
}
