/*
 * Finds a carga in one of three ways: by photographing a barcode and decoding it on the device, by
 * tracking code, or by branch and number. It then opens the carga's detail page. Every route ends
 * in BuscarCarga, which checks connectivity, awaits the service lookup and then asks the service
 * for the carga it just read. A null carga shows the lookup's returned text as a warning. To
 * decode a barcode, SkiaSharp converts the photo to BGRA pixels and ZXing reads them.
 */
using Acr.UserDialogs;
using Conforme.Data;
using Conforme.Views;
using SkiaSharp;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;

namespace Conforme.ViewModels
{
    public class LecturaCodigoDeBarrasViewModel : BaseViewModel
    {
        private readonly ISoapService _soapService;
        private string _result;

        public string CodigoDeSeguimiento { get; set; }
        public string SucursalCarga { get; set; }
        public string NumeroCarga { get; set; }
        public ICommand ButtonCommand { get; set; }
        public ICommand BuscarPorSeguimientoButtonCommand { get; set; }
        public ICommand BuscarPorNicButtonCommand { get; set; }

        public string Result
        {
            get => _result;
            set
            {
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        public LecturaCodigoDeBarrasViewModel()
        {
            // Read from the static App member, so MainActivity must have set it before this view
            // model is built.
            _soapService = App.SoapService;

            ButtonCommand = new Command(OnButtonCommand);
            // The lambdas read CodigoDeSeguimiento, SucursalCarga and NumeroCarga when the command
            // runs, so the values bound from the UI at that moment are used.
            BuscarPorSeguimientoButtonCommand = new Command(async () => await BuscarCarga(() => _soapService.ObtenerCargaPorCodigoDeSeguimiento(CodigoDeSeguimiento)));
            BuscarPorNicButtonCommand = new Command(async () => await BuscarCarga(() => _soapService.ObtenerCargaPorSucursalYNumero(SucursalCarga, NumeroCarga)));
        }

        private async void OnButtonCommand()
        {
            if (IsNotConnected)
            {
                UserDialogs.Instance.Alert(ConnectionMessage, "Error", "OK");
                return;
            }

            FileResult foto;

            try
            {
                // A cancelled capture returns null, which is handled below. Failures such as a
                // denied camera permission throw and are shown as a warning.
                foto = await MediaPicker.CapturePhotoAsync();
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(ex.Message, "Advertencia", "OK");
                return;
            }

            if (foto == null)
            {
                return;
            }

            var lectura = LeerCodigoDeBarras(await foto.OpenReadAsync());

            if (string.IsNullOrEmpty(lectura))
            {
                UserDialogs.Instance.Alert("No se pudo leer un código de barras en la imagen.", "Advertencia", "OK");
                return;
            }

            // The decoded text is shown before the lookup, and it stays even if no carga is found.
            Result = lectura;

            await BuscarCarga(() => _soapService.ObtenerCargaPorCodigoDeBarras(lectura));
        }

        private async Task BuscarCarga(Func<Task<string>> busqueda)
        {
            if (IsNotConnected)
            {
                UserDialogs.Instance.Alert(ConnectionMessage, "Error", "OK");
                return;
            }

            var mensaje = await busqueda();
            // The lookup gives only a message; the carga comes from this second call, so the call
            // must come after the awaited lookup.
            var carga = _soapService.ObtenerCargaLeida();

            if (carga == null)
            {
                UserDialogs.Instance.Alert(mensaje, "Advertencia", "OK");
                return;
            }

            await Application.Current.MainPage.Navigation.PushAsync(new DetalleDeCarga(carga));
        }

        private string LeerCodigoDeBarras(Stream stream)
        {
            using (var imagen = SKBitmap.Decode(stream))
            {
                if (imagen == null)
                {
                    return null;
                }

                // Copying to Bgra8888 makes the byte layout match the BGRA32 format declared to
                // ZXing, whatever color type the decoded photo had.
                using (var pixeles = imagen.Copy(SKColorType.Bgra8888))
                {
                    var fuente = new RGBLuminanceSource(pixeles.Bytes, pixeles.Width, pixeles.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                    var lector = new BarcodeReaderGeneric();
                    // Trades speed for accuracy, which helps with handheld photos.
                    lector.Options.TryHarder = true;

                    // Null when no barcode is found; the caller treats null or empty as
                    // unreadable.
                    return lector.Decode(fuente)?.Text;
                }
            }
        }
    }
}
