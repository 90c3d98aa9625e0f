/*
 * Binds the page to a view model for a load id. While that view model holds images, the hardware
 * back button asks for confirmation before leaving.
 */
using System;

using Conforme.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagenConformeCargas : ContentPage
    {
        private ImagenConformeCargasViewModel _viewModel { get; set; }
        public ImagenConformeCargas()
        {
            InitializeComponent();
        }
        public ImagenConformeCargas(string idCarga)
        {
            InitializeComponent();
            _viewModel = new ImagenConformeCargasViewModel(idCarga);
            BindingContext = _viewModel;
        }

        protected override bool OnBackButtonPressed()
        {
            // The parameterless constructor leaves _viewModel null, so back navigation then
            // proceeds normally.
            if (_viewModel == null || _viewModel.ImageSources.Count == 0)
                return base.OnBackButtonPressed();

            Device.BeginInvokeOnMainThread(async () =>
            {
                var popback = await DisplayAlert("Advertencia", "La imagen no fue subida aún, ¿está seguro que desea salir?", "Si", "No");
                if (popback)
                    await Navigation.PopAsync();
            });

            // Returning true cancels the default back at once; the alert later pops the page only
            // on "Si".
            return true;
        }
    }
}
