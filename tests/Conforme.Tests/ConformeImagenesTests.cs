/*
 * Covers attaching photos and a signature to a load and uploading them to the test service. Photos
 * come from Imagenes as files on disk that are typed in as the camera's capture. The tests then
 * check the carousel count, that the app released each file, and what the service stored in its
 * files folder. The signature test draws strokes as coordinate text and checks that the stored
 * file decodes as an image.
 */
using System.IO;
using System.Linq;
using SkiaSharp;
using Xunit;

namespace Conforme.Tests
{
    public class ConformeImagenesTests
    {
        /// <summary>
        /// Identifier of the Kiosco La Esquina load; the service names the files it stores after
        /// it.
        /// </summary>
        private const string Kiosco = "c0000000-0000-0000-0000-000000000002";

        [Fact]
        public void FotosSeTomanSeBorranYSeSubenRedimensionadas()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                sesion.AbrirDetalle("Kiosco La Esquina");

                var salida = sesion.Tocar("Botón: Adjuntar imagen");
                Assert.Contains("[permiso] Cámara (si/no)", salida);
                salida = sesion.Escribir("si");
                Assert.Contains("[camara]", salida);
                var primera = Imagenes.Foto(1000, 1200);
                salida = sesion.Escribir(primera);
                Assert.Contains("== Imagen de Conforme ==", salida);
                Assert.Contains("Carrusel: 1 de 1", salida);
                // Abierta tries an exclusive open, so this fails if the app still holds the photo
                // file after reading it.
                Assert.False(Imagenes.Abierta(primera));

                sesion.Tocar("Botón imagen\nAgregar");
                var segunda = Imagenes.Foto(600, 400);
                salida = sesion.Escribir(segunda);
                Assert.Contains("Carrusel: 1 de 2", salida);

                // Both commands address the carousel by the number the screen gives it; after them
                // only one image may remain.
                salida = sesion.Escribir(sesion.Numero("Carrusel") + " 1");
                salida = sesion.Escribir(sesion.Numero("Carrusel") + 1 + "");
                Assert.Contains("Carrusel: 1 de 1", salida);

                salida = sesion.Tocar("Botón imagen\nSubir");
                Assert.Contains("[progreso] Subiendo imágenes 100%", salida);
                Assert.Contains("== Detalle de Carga ==", salida);
                // The file uploaded must also have been closed by the app.
                Assert.False(Imagenes.Abierta(segunda));

                var archivos = Directory.GetFiles(sesion.Servicio.Archivos, Kiosco + "_*");
                // Exactly one file must have been uploaded, and its name must be the load id,
                // three more characters starting with the underscore from the pattern, then the
                // load id again and .jpg, so the part after the first 36 + 3 characters is the
                // load id plus .jpg.
                Assert.Equal(Kiosco + ".jpg", Path.GetFileName(archivos.Single()).Substring(Kiosco.Length + 3));
                using (var subida = SKBitmap.Decode(archivos.Single()))
                {
                    // The stored image must be 700 by 800, a size neither photo had, so the app
                    // resizes before upload.
                    Assert.Equal(700, subida.Width);
                    Assert.Equal(800, subida.Height);
                }
            }
        }

        [Fact]
        public void CamaraSinPermisoOCanceladaNoDejaFotoYAtrasConFotosPideConfirmar()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                sesion.AbrirDetalle("Kiosco La Esquina");
                sesion.Tocar("Botón: Adjuntar imagen");
                var salida = sesion.Escribir("no");
                Assert.Contains("[alerta] Advertencia: No se otorgó el permiso de la cámara.", salida);
                Assert.Contains("No hay imágenes", salida);

                sesion.Tocar("Botón imagen\nAgregar");
                sesion.Escribir("si");
                // An empty answer at the camera stands for a cancelled capture: no image is added
                // and no upload button is shown.
                salida = sesion.Escribir("");
                Assert.Contains("No hay imágenes", salida);
                Assert.DoesNotContain("Botón imagen\nSubir", salida);

                sesion.Tocar("Botón imagen\nAgregar");
                sesion.Escribir(Imagenes.Foto(300, 300));
                salida = sesion.Escribir("atras");
                // Leaving with a photo not yet uploaded asks for confirmation, and answering si
                // goes back to the detail page.
                Assert.Contains("[pregunta] Advertencia: La imagen no fue subida aún, ¿está seguro que desea salir? (si/no)", salida);

                salida = sesion.Escribir("si");
                Assert.Contains("== Detalle de Carga ==", salida);
            }
        }

        [Fact]
        public void FirmaSeDibujaYSeSubeComoPng()
        {
            using (var sesion = new Sesion())
            {
                sesion.Ingresar("chofer1", "1234");
                sesion.AbrirDetalle("Kiosco La Esquina");
                sesion.Tocar("Botón: Firma");

                var salida = sesion.Tocar("Botón imagen");
                // Tapping the upload button with nothing drawn warns instead of uploading.
                Assert.Contains("[alerta] Advertencia: No seleccionó una firma para subir.", salida);

                // Draws one stroke through three points, written as comma pairs, on the signature
                // control addressed by its number.
                sesion.Escribir(sesion.Numero("Firma: 0 trazos") + " 10,10 50,60 90,20");
                salida = sesion.Tocar("Botón imagen");
                Assert.Contains("== Detalle de Carga ==", salida);

                var firma = Path.Combine(sesion.Servicio.Archivos, Kiosco + "_firma_signature.png");
                // The signature is stored as a PNG named after the load id; SKBitmap.Decode gives
                // null when the bytes are not an image, which NotNull catches.
                using (var imagen = SKBitmap.Decode(firma))
                {
                    Assert.NotNull(imagen);
                }
            }
        }
    }
}
