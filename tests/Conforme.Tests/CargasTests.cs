/*
 * Exercises the driver's load screens: the pending list with its refresh and sort picker, the tab
 * of loads conformed today, and the conform form for each load state. Each test logs in as chofer1
 * and then depends on what earlier steps in the same session changed, such as a refresh adding a
 * load or a conform moving one between tabs. Sort order is checked by comparing where names or
 * addresses first appear in the captured screen text.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Conforme.Tests
{
    public class CargasTests
    {
        [Fact]
        public void PendientesSeListanSeActualizanYSeOrdenan()
        {
            using (var sesion = new Sesion())
            {
                var salida = sesion.Ingresar("chofer1", "1234");

                Assert.Contains("Pestañas: [1] *Pendientes | [2] Conformes de Hoy | [3] Código de barras", salida);
                Assert.Contains("Destinatario: Ferretería El Tornillo", salida);
                Assert.Contains("Orden: 1", salida);
                Assert.Contains("Remito 0001-00012345", salida);
                // Librería Sur is already conformed, so it must appear only under the second tab,
                // as the next test checks.
                Assert.DoesNotContain("Librería Sur", salida);

                // The refresh must bring a list that also includes Kiosco La Esquina.
                salida = sesion.Tocar("Actualizar");
                Assert.Contains("Destinatario: Kiosco La Esquina", salida);

                // Sorting by recipient name must list the four recipients alphabetically, checked
                // pair by pair through their positions in the output.
                salida = sesion.Elegir("Selector: Ordenar por", "Nombre del destinatario");
                Assert.True(salida.IndexOf("Almacén Don Tito") < salida.IndexOf("Depósito Prinemex"));
                Assert.True(salida.IndexOf("Depósito Prinemex") < salida.IndexOf("Ferretería El Tornillo"));
                Assert.True(salida.IndexOf("Ferretería El Tornillo") < salida.IndexOf("Kiosco La Esquina"));

                // The expected address order is checked pair by pair the same way, from Av. Mitre
                // 750 through Rivadavia 300.
                salida = sesion.Elegir("Selector: Ordenar por", "Domicilio destino");
                Assert.True(salida.IndexOf("Av. Mitre 750") < salida.IndexOf("Debenedetti 1500"));
                Assert.True(salida.IndexOf("Debenedetti 1500") < salida.IndexOf("9 de Julio 1100"));
                Assert.True(salida.IndexOf("9 de Julio 1100") < salida.IndexOf("Rivadavia 300"));

                salida = sesion.Tocar("Actualizar");
                // After this refresh Rivadavia 300 comes before Debenedetti 1500, the reverse of
                // the order just checked, so the refreshed list no longer follows the address sort
                // chosen above.
                Assert.True(salida.IndexOf("Rivadavia 300") < salida.IndexOf("Debenedetti 1500"));
            }
        }

        [Fact]
        public void ConformesDeHoyMuestraLasCargasConformadasConSuEstado()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");

                var salida = sesion.Tocar("Conformes de Hoy");

                Assert.Contains("*Conformes de Hoy", salida);
                Assert.Contains("Destinatario: Librería Sur", salida);
                Assert.Contains("ED", salida);
                Assert.DoesNotContain("Ferretería El Tornillo", salida);

                // AbrirDetalle opens a load by its recipient name; here it is used from the
                // conformed tab.
                salida = sesion.AbrirDetalle("Librería Sur");
                Assert.Contains("== Detalle de Carga ==", salida);
                Assert.Contains("NIC: 10005", salida);
            }
        }

        /// <summary>
        /// One case per state: a load to pick up opens a page with its own title, and none of these
        /// three loads show the contact ID entry, unlike the Ferretería load in the next test.
        /// </summary>
        [Theory]
        [InlineData("Kiosco La Esquina", "Entregado", "Detalle de Carga")]
        [InlineData("Depósito Prinemex", "Retirada", "Carga a Retirar")]
        [InlineData("Almacén Don Tito", "Redespachado", "Detalle de Carga")]
        public void ConformarCadaTipoDeCargaLaPasaAConformesDeHoy(string destinatario, string estado, string titulo)
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");

                var salida = sesion.AbrirDetalle(destinatario);
                Assert.Contains("== " + titulo + " ==", salida);
                Assert.DoesNotContain("Entrada: DNI de contacto", salida);

                sesion.Elegir("Selector: Estado", estado);
                sesion.Tipear("Entrada: Comentario", "Sin novedad");
                salida = sesion.Tocar("Botón: Conformar");

                Assert.Contains("== Pendientes ==", salida);
                Assert.DoesNotContain(destinatario, salida);
                // Exactly three recipient lines must remain once the conformed load leaves the
                // pending list.
                Assert.Equal(3, Regex.Matches(salida, "Destinatario: ").Count);

                sesion.Escribir("atras");
                salida = sesion.Tocar("Conformes de Hoy");
                // The conformed load must now be listed under the second tab.
                Assert.Contains("Destinatario: " + destinatario, salida);
            }
        }

        [Fact]
        public void ConformarValidaElEstadoYElDniDeContacto()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                sesion.AbrirDetalle("Ferretería El Tornillo");

                // Validation runs in this order: a state must be chosen first, then a contact ID
                // must be typed, and last it must match the ID stored on the load.
                var salida = sesion.Tocar("Botón: Conformar");
                Assert.Contains("[alerta] Error: Debe seleccionar un estado.", salida);

                sesion.Elegir("Selector: Estado", "Entregado");
                salida = sesion.Tocar("Botón: Conformar");
                Assert.Contains("Debe ingresar el DNI de contacto para validar la entrega.", salida);

                // 30111223 differs from the stored ID, so the entry is refused; 30111222 below is
                // the value that lets the conform go through.
                sesion.Tipear("Entrada: DNI de contacto", "30111223");
                salida = sesion.Tocar("Botón: Conformar");
                Assert.Contains("No se pudo validar la entrega, el DNI ingresado no coincide con el registrado en la carga.", salida);

                sesion.Tipear("Entrada: DNI de contacto", "30111222");
                salida = sesion.Tocar("Botón: Conformar");
                Assert.Contains("== Pendientes ==", salida);
                Assert.DoesNotContain("Ferretería El Tornillo", salida);
            }
        }
    }
}
