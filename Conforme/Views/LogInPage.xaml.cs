/*
 * Handles the login screen: it binds the page to a LogInViewModel, optionally pre-fills the
 * password from secure storage, and on the login button validates, calls LoginAsync and routes to
 * the next page. After a successful login the password is saved under "token" and the user name
 * and password are copied to App. The destination depends on App.RolUsuario,
 * App.EsChoferDeEscritorio and, for drivers, how many trips the view model returns.
 */
using Conforme.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using System.Threading;
using Xamarin.Essentials;
using Conforme.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogInPage : ContentPage
    {
        /// <summary>
        /// Single view model used as the binding context; every handler reads its connection,
        /// validation and credential state.
        /// </summary>
        private LogInViewModel _viewModel;
        
        public LogInPage()
        {
            InitializeComponent ();
            _viewModel = new LogInViewModel(App.SoapService);
            BindingContext = _viewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // The stored value is read only when RememberMe is set; if nothing was stored,
                // GetAsync yields null and the entry stays empty.
                if (_viewModel.RememberMe)
                {
                    string token = await SecureStorage.GetAsync("token");
                    PasswordEntry.Text = token;
                }

            }
            catch (Exception ex)
            {
                // A failure reading secure storage becomes a warning alert rather than an
                // unhandled exception from this async void override.
                await DisplayAlert("Advertencia", ex.Message, "OK");
            }
           
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private async void OnLoginClicked(object sender, EventArgs e)
        {
            //si no hay conexion no intenta loguearse
            if (_viewModel.IsNotConnected)
            {
                UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                return;
            }

            // When validation fails, the view model's ValidationErrors text is shown instead.
            if (_viewModel.CanLogin)
            {
                UserDialogs.Instance.ShowLoading("Accediendo");
                //CancellationToken.None es un token que no permite cancelar el login
                string resultado = await _viewModel.LoginAsync(CancellationToken.None);
                UserDialogs.Instance.HideLoading();
                // Only the exact string "OK" counts as success; any other result is itself shown
                // as the warning message.
                if (resultado == "OK")
                {
                    try
                    {
                        // Saved under the same key that OnAppearing reads back to pre-fill the
                        // password.
                        await SecureStorage.SetAsync("token", PasswordEntry.Text);
                        App.UserName = _viewModel.UserName;
                        App.Password = _viewModel.Password;

                        // Any role other than these two pushes no page, so the user stays on the
                        // login screen.
                        if (App.RolUsuario == "Transportista")
                        {
                            await Navigation.PushAsync(new LecturaCodigoDeBarras());
                        }
                        else if (App.RolUsuario == "Chofer")
                        {
                            
                            // Compared as the exact uppercase string "TRUE".
                            if(App.EsChoferDeEscritorio == "TRUE")
                            {
                                await Navigation.PushAsync(new LecturaCodigoDeBarras());
                                return;
                            }

                            List<Models.Viaje> viajes = await _viewModel.ObtenerViajesPorChofer();
                            // With one trip the loads page for its Id opens; with three, the trip
                            // list; with none, the barcode page.
                            if (viajes.Count() > 0)
                            {
                                //Si el chofer solo tiene un viaje, abro este viaje
                                if (viajes.Count == 1)
                                {
                                    await Navigation.PushAsync(new CargasTabbedPage(viajes.First().Id));
                                }
                                else
                                {
                                    await Navigation.PushAsync(new ViajesPage());
                                }
                            }
                            else
                            {
                                await Navigation.PushAsync(new LecturaCodigoDeBarras());
                            }
                        }// else if Chofer

                    }
                    catch (Exception ex)
                    {
                        // Errors from storage, navigation or fetching trips are shown here.
                        await DisplayAlert("Advertencia", ex.Message, "OK");
                    }


                }
                else
                {
                    await DisplayAlert("Advertencia", resultado, "OK");
                }
            }
            else
            {
                await DisplayAlert("Error", _viewModel.ValidationErrors, "OK");
            }
        }
    
    }
}
