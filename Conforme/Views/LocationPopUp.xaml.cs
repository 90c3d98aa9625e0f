/*
 * A popup page that offers two location actions: starting GPS tracking once always-on location
 * permission is granted, and opening a routing URL fetched from the SOAP service. The constructor
 * takes the shared SOAP service from App and colours the GPS icon blue if the Shiny GPS manager is
 * already listening. Both tap handlers run their async work on the main thread. The GPS handler
 * closes the popup before it builds the view model, while the routing handler either launches the
 * URL or shows the service's message.
 */
using Conforme.Delegates;
using Conforme.Data;
using Conforme.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Location = Xamarin.Essentials.Location;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Shiny;
using Shiny.Locations;
using Shiny.Jobs;
using Conforme.Models;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationPopUp : PopupPage
    {
        private ISoapService _soapService;

        public LocationPopUp()
        {
            InitializeComponent();

            _soapService = App.SoapService;

            // The icon starts blue only when GPS listening was already active before the popup
            // opened.
            if (ShinyHost.Resolve<IGpsManager>().IsListening())
            {
                gpsIcon.TextColor = Color.FromHex("2196F3");
            }
        }

        private void PopUpGpsCancelButton_Clicked(object sender, EventArgs e)
        {
            App.Current.MainPage.Navigation.PopPopupAsync();
        }
        
        // Se utiliza 1 única función para los TapEvents de GPS/"Ubicación"
        private void UbicacionOnTapGestureRecognizerTapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Permission is requested only when the check is not already Granted, so the
                // system prompt appears only when needed. Any result other than Granted takes the
                // grey-icon and alert branch.
                var retorno = await Permissions.CheckStatusAsync<Permissions.LocationAlways>();
                if (retorno != PermissionStatus.Granted)
                {
                    retorno = await Permissions.RequestAsync<Permissions.LocationAlways>();
                }

                if (retorno == PermissionStatus.Granted)
                {
                    gpsIcon.TextColor = Color.FromHex("#2196F3");

                    await App.Current.MainPage.Navigation.PopPopupAsync();

                    new GpsPageViewModel(ShinyHost.Resolve<IGpsManager>(), ShinyHost.Resolve<IGpsListener>(), ShinyHost.Resolve<IJobManager>());
                }
                else
                {
                    gpsIcon.TextColor = Color.FromHex("#757575");
                    await App.Current.MainPage.DisplayAlert("", "Es necesario otorgar permisos para utilizar la Ubicación.", "OK");
                }
            });
        }

        private void GoogleMapsOnTapGestureRecognizerTapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                PeticionRuteo peticionRuteo = await _soapService.ObtenerURLDeRuteo();
                // A null URL counts as failure, and the returned Mensaje text is shown instead.
                if (peticionRuteo.URL != null)
                {
                    await Launcher.OpenAsync(peticionRuteo.URL);
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert("", peticionRuteo.Mensaje, "OK");
                }
            });
        }
    }
}
