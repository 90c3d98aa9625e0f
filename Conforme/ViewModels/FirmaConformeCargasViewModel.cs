/*
 * Uploads a drawn signature for one load. The command first checks the cached connectivity flag,
 * then asks the view's delegate for a PNG of the signature and reads it into bytes. It sends the
 * bytes through the SOAP service and leaves the page only when the reply is exactly "OK";
 * otherwise it shows the reply as an error.
 */
using Acr.UserDialogs;
using Conforme.Data;
using Conforme.Views;
using SignaturePad.Forms;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Conforme.ViewModels
{
    public class FirmaConformeCargasViewModel : BaseViewModel
    {
        private string _idCarga;
        private ISoapService _soapService;

        /// <summary>
        /// Supplied by the view, so the view model can render the signature pad without holding a
        /// reference to the control.
        /// </summary>
        private Func<SignatureImageFormat, ImageConstructionSettings, Task<Stream>> _getImageStreamAsync { get; }

        public ICommand UploadFirmaButtonCommand { get; set; }

        public FirmaConformeCargasViewModel(string idCarga, Func<SignatureImageFormat, ImageConstructionSettings, Task<Stream>> getImageDelegate)
        {
            _idCarga = idCarga;
            _getImageStreamAsync = getImageDelegate;
            _soapService = App.SoapService;

            UploadFirmaButtonCommand = new Command(OnUploadFirmaButtonCommand);
        }

        private void OnUploadFirmaButtonCommand()
        {
            // The whole flow is marshalled onto the UI thread because it shows dialogs and pops
            // the navigation stack.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Uses the cached state from BaseViewModel instead of querying the network again.
                if (IsNotConnected)
                {
                    UserDialogs.Instance.Alert(ConnectionMessage, "Error", "OK");
                    return;
                }

                // Black strokes on a PNG. A null stream is treated as no signature drawn.
                var image = await _getImageStreamAsync(SignatureImageFormat.Png,
                    new ImageConstructionSettings { StrokeColor = Color.Black });

                if (image == null)
                {
                    UserDialogs.Instance.Alert("No seleccionó una firma para subir.", "Advertencia", "OK");
                    return;
                }

                var imagenEnBytes = ToByteArray(image);
                var respuesta = await _soapService.AdjuntarFirmaCarga(_idCarga, imagenEnBytes, "signature.png");

                // Any reply other than the exact string "OK" is shown verbatim as the error.
                if (respuesta == "OK")
                {
                    await Application.Current.MainPage.Navigation.PopAsync();
                }
                else
                {
                    UserDialogs.Instance.Alert(respuesta, "Error", "OK");
                }
            });
        }

        /// <summary>
        /// Sizes the buffer from stream.Length, so the stream must support Length. A null stream
        /// gives null.
        /// </summary>
        private byte[] ToByteArray(Stream stream)
        {
            byte[] bytes = null;

            if (stream != null)
            {
                long length = stream.Length;
                bytes = new byte[length];
                stream.Read(bytes, 0, (int)length);
            }

            return bytes;
        }
    }
}
