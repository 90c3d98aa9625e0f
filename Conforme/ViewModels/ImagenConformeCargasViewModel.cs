/*
 * Captures photos of a load, previews them and uploads them through the SOAP service. _mediaFiles
 * and ImageSources are parallel lists: each capture appends to both, and deletion removes the same
 * index from each, so they must stay aligned. Before preview and upload, each photo is decoded and
 * re-encoded as PNG. For upload it is also resized to 700 by 800. The page is popped only when
 * every upload reply contains "OK".
 */
using Acr.UserDialogs;
using Conforme.Data;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Conforme.ViewModels
{
    public class ImagenConformeCargasViewModel : BaseViewModel
    {
        private ISoapService _soapService;
        private string _idCarga;

        /// <summary>
        /// Holds the latest capture only. It is null when the user cancels the camera.
        /// </summary>
        private FileResult _mediaFile;

        /// <summary>
        /// Ordered captures whose indexes match ImageSources.
        /// </summary>
        private IList<FileResult> _mediaFiles = new List<FileResult>();

        private ImageSource _currentImage;

        private bool _uploadButtonIsVisible;

        private ObservableCollection<ImageSource> _imageSources;

        public ICommand UploadButtonCommand { get; set; }
        public ICommand AddPhotoButtonCommand { get; set; }
        public ICommand DeletePhotoButtonCommand { get; set; }

        public ObservableCollection<ImageSource> ImageSources
        {
            get { return _imageSources; }
            set
            {
                _imageSources = value;
                OnPropertyChanged(nameof(ImageSources));
            }
        }
        public ImageSource CurrentImage
        {
            get { return _currentImage; }
            set
            {
                _currentImage = value;
                OnPropertyChanged(nameof(CurrentImage));
            }
        }
        public bool UploadButtonIsVisible
        {
            get { return _uploadButtonIsVisible; }
            set
            {
                _uploadButtonIsVisible = value;
                OnPropertyChanged(nameof(UploadButtonIsVisible));
            }
        }

        public ImagenConformeCargasViewModel(string idCarga)
        {
            ImageSources = new ObservableCollection<ImageSource>();
            _soapService = App.SoapService;
            _idCarga = idCarga;

            UploadButtonCommand = new Command(OnUploadButtonCommand);
            AddPhotoButtonCommand = new Command(OnAddPhotoCommand);
            DeletePhotoButtonCommand = new Command(OnDeletePhotoCommand);

            // Opens the camera right away, so the page starts in capture mode.
            TakePhoto();
        }

        /// <summary>
        /// async void: callers cannot await it, and exceptions after the try block are not caught
        /// here.
        /// </summary>
        private async void TakePhoto()
        {
            if (!MediaPicker.IsCaptureSupported)
            {
                UserDialogs.Instance.Alert("La cámara no está disponible.", "Advertencia", "OK");
                return;
            }

            try
            {
                _mediaFile = await MediaPicker.CapturePhotoAsync();
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(ex.Message, "Advertencia", "OK");
                return;
            }

            if (_mediaFile != null)
            {
                // Every photo of a load gets the same name, based on the load id.
                _mediaFile.FileName = _idCarga + ".jpg";
                _mediaFiles.Add(_mediaFile);
            }

            // Cancelling with no earlier photos resets the view and hides upload.
            if (_mediaFiles.Count == 0)
            {
                ImageSources.Clear();
                UploadButtonIsVisible = false;
                return;
            }

            if (_mediaFile != null)
            {
                // PreventAutoRotate disposes this stream. The preview factory builds a new
                // MemoryStream on each call because the image control may ask for the stream
                // again.
                var stream = await _mediaFile.OpenReadAsync();

                //Fix para evitar que las fotos se muestren rotadas.
                var imageBytes = PreventAutoRotate(stream);

                ImageSources.Add(ImageSource.FromStream(() =>
                {
                    return new MemoryStream(imageBytes);
                }));

                UploadButtonIsVisible = true;
            }
        }

        /// <summary>
        /// Decodes the image through Skia and re-encodes the pixels as PNG without filters at
        /// compression level 0. This follows the existing note about rotated photos, and the using
        /// block disposes the caller's stream.
        /// </summary>
        protected byte[] PreventAutoRotate(Stream stream)
        {
            using (stream)
            using (SKImage i = SKImage.FromEncodedData(stream))
            using (SKBitmap b = SKBitmap.FromImage(i))
            using (SKPixmap p = b.PeekPixels())
            using (SKData d = p.Encode(new SKPngEncoderOptions(SKPngEncoderFilterFlags.NoFilters, 0)))
            {
                return d.ToArray();
            }
        }

        private void OnUploadButtonCommand()
        {
            if (IsNotConnected)
            {
                UserDialogs.Instance.Alert(ConnectionMessage, "Error", "OK");
                return;
            }

            // Stops before showing progress when there is nothing to upload.
            if (_mediaFiles.Count == 0)
            {
                UserDialogs.Instance.Alert("No seleccionó una imagen para subir.", "Advertencia", "OK");
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                using (var dialog = UserDialogs.Instance.Progress("Subiendo imágenes"))
                {
                    var counter = 0;

                    var ListaRespuestas = new List<string>();

                    foreach (var file in _mediaFiles)
                    {
                        counter++;

                        // Integer percent after each file; for example, 3 files give 33, 66 and
                        // then 100.
                        dialog.PercentComplete = (counter * 100) / _mediaFiles.Count;

                        // Each file is reopened and re-encoded, then resized to a fixed 700 by
                        // 800, so the aspect ratio is not kept.
                        var img = await ImageResizer.ResizeImage(PreventAutoRotate(await file.OpenReadAsync()), 700, 800);

                        string nombreFile = file.FileName;

                        // Uploads run one at a time, so the responses line up with the file order.
                        var respuesta = await _soapService.AdjuntarImagenCarga(_idCarga, img, nombreFile);

                        ListaRespuestas.Add(respuesta);

                    }

                    // Success only if every response contains "OK" as a substring.
                    if (ListaRespuestas.TrueForAll(r => r.Contains("OK")))
                    {
                        await Application.Current.MainPage.Navigation.PopAsync();
                    }
                    else
                    {
                        // Shows the first response that is not exactly "OK".
                        var errorText = ListaRespuestas.Find(r => r != "OK");
                        UserDialogs.Instance.Alert(errorText, "Error", "OK");
                    }
                }
            });
        }

        private void OnAddPhotoCommand()
        {
            TakePhoto();
        }

        private void OnDeletePhotoCommand()
        {
            // With one image left it resets everything and hides upload, instead of looking up an
            // index.
            if (ImageSources.Count == 1)
            {
                ImageSources.Clear();
                _mediaFiles.Clear();
                UploadButtonIsVisible = false;
                return;
            }

            // The index is taken before removal so that the same position can be removed from
            // _mediaFiles.
            int index = ImageSources.IndexOf(CurrentImage);

            ImageSources.Remove(CurrentImage);

            _mediaFiles.RemoveAt(index);
        }

        /// <summary>
        /// Reads the whole file into memory, then returns the 700 by 800 PNG from ImageResizer.
        /// </summary>
        private async Task<byte[]> ToByteArrayAsync(FileResult fileResult)
        {
            var stream = fileResult.OpenReadAsync().Result;

            byte[] bytes;

            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                bytes = memoryStream.ToArray();
            }

            return await ImageResizer.ResizeImage(bytes, 700, 800);
        }
    }
}
