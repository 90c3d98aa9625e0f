/*
 * Checks the barcode scan and the manual searches end to end through a Sesion, which drives the
 * app with text commands and returns what it renders. Scanning is exercised by answering the
 * camera permission prompt and then typing in an image file made by Imagenes. Manual search is
 * exercised by filling named entries and tapping the search buttons. Each test logs in first with
 * a role that starts on the barcode page, then checks both the alert text and the page the app
 * ends on.
 */
using Xunit;

namespace Conforme.Tests
{
    public class BusquedaTests
    {
        [Fact]
        public void EscanearLeeElCodigoYAbreLaCarga()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("transportista", "1234");

                sesion.Tocar("Botón: ESCANEAR");
                var salida = sesion.Escribir("si");
                Assert.Contains("[camara]", salida);
                // The barcode image encodes the full 12-digit code, and the detail page that opens
                // must show NIC 40001 for it.
                salida = sesion.Escribir(Imagenes.CodigoDeBarras("400400040001"));

                Assert.Contains("== Detalle de Carga ==", salida);
                Assert.Contains("NIC: 40001", salida);
                // Going back from the detail must return to a page that still shows the scanned
                // code.
                Assert.Contains("400400040001", sesion.Escribir("atras"));
            }
        }

        [Fact]
        public void EscanearSinPermisoOSinCodigoLegibleODesconocidoLoAvisa()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("transportista", "1234");

                sesion.Tocar("Botón: ESCANEAR");
                var salida = sesion.Escribir("no");
                Assert.Contains("[alerta] Advertencia: No se otorgó el permiso de la cámara.", salida);

                sesion.Tocar("Botón: ESCANEAR");
                sesion.Escribir("si");
                // A plain 200 by 200 photo with no barcode in it, so the reader finds nothing to
                // decode.
                salida = sesion.Escribir(Imagenes.Foto(200, 200));
                Assert.Contains("[alerta] Advertencia: No se pudo leer un código de barras en la imagen.", salida);

                sesion.Tocar("Botón: ESCANEAR");
                // No permission answer is sent this time: after the earlier grant the next scan
                // goes straight to the capture, so the barcode file is typed in directly.
                salida = sesion.Escribir(Imagenes.CodigoDeBarras("400100009001"));
                Assert.Contains("[alerta] Advertencia: No se encontró ninguna carga de los últimos 3 meses", salida);
                // An unknown code only warns; the app stays on the barcode page instead of opening
                // a detail.
                Assert.Contains("== Código de barras ==", salida);
            }
        }

        [Fact]
        public void BuscarPorSeguimientoYPorNic()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("escritorio", "1234");

                sesion.Tipear("Entrada: Ingrese Código de seguimiento...", "SG10002");
                var salida = sesion.Tocar("Botón: Buscar por Seguimiento");
                Assert.Contains("NIC: 10002", salida);

                sesion.Escribir("atras");
                // A NIC search takes a branch and a number together, each typed into its own
                // entry.
                sesion.Tipear("Entrada: Ingrese Sucursal...", "co");
                sesion.Tipear("Entrada: Ingrese NIC...", "20001");
                salida = sesion.Tocar("Botón: Buscar por NIC");
                Assert.Contains("NIC: 20001", salida);
                Assert.Contains("Supermercado Nueva Córdoba", salida);

                sesion.Escribir("atras");
                // A NIC containing a dot is rejected as not a valid load number, and the app stays
                // on the barcode page.
                sesion.Tipear("Entrada: Ingrese NIC...", "20.001");
                salida = sesion.Tocar("Botón: Buscar por NIC");
                Assert.Contains("[alerta] Advertencia: Debe ingresar un número de carga válido.", salida);
                Assert.Contains("== Código de barras ==", salida);
            }
        }

        [Fact]
        public void BuscarSinCodigoMuestraElMensajeDelServicio()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("transportista", "1234");

                // The tracking entry is never filled here, so the search must warn and leave the
                // app on the barcode page.
                var salida = sesion.Tocar("Botón: Buscar por Seguimiento");

                Assert.Contains("[alerta] Advertencia: Debe ingresar el código de seguimiento.", salida);
                Assert.Contains("== Código de barras ==", salida);
            }
        }
    }
}
