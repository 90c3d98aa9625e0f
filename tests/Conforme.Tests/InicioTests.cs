/*
 * Checks that a new session opens on the login form, and that tapping Acceder with both fields
 * empty reports both missing values in one alert while staying on login.
 */
using Xunit;

namespace Conforme.Tests
{
    public class InicioTests
    {
        [Fact]
        public void ArrancaEnElLoginYAccederSinDatosMuestraLaValidacion()
        {
            using (var sesion = new Sesion())
            {
                Assert.Contains("== Iniciar Sesión ==", sesion.Pantalla);
                Assert.Contains("Entrada: Usuario", sesion.Pantalla);
                Assert.Contains("Entrada: Contraseña", sesion.Pantalla);
                Assert.Contains("Recordarme:", sesion.Pantalla);

                var salida = sesion.Tocar("Botón: Acceder");

                // Both messages come in a single alert, the user first and then the password.
                Assert.Contains("[alerta] Error: Debe ingresar el usuario. Debe ingresar la contraseña.", salida);
                Assert.Contains("== Iniciar Sesión ==", salida);
            }
        }
    }
}
