/*
 * Loads the driver's trips from the service every time the page appears, and opens a
 * CargasTabbedPage for the trip's Id when a trip's Frame is tapped.
 */
using System;
using Conforme.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViajesPage : ContentPage
    {
        public ViajesPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ViajesCollectionView.ItemsSource = await App.SoapService.ObtenerViajesPorChofer();
        }

        async void Viaje_Tapped(object sender, EventArgs e)
        {
            // Relies on the sender being a Frame whose BindingContext is the Viaje of its list
            // item.
            var viaje = (sender as Frame).BindingContext as Viaje;
            await Navigation.PushAsync(new CargasTabbedPage(viaje.Id));
        }
    }
}
