/*
 * Shows the detail of one Carga and lets the user confirm its delivery state. The constructor
 * builds a DetalleDeCargaViewModel from the selected Carga but binds the page to the Carga itself.
 * OnAppearing decides whether the contact-document entry is shown, stops if offline, and loads the
 * state list into the picker only once. OnConformarCarga copies the inputs into the view model,
 * validates them and calls one of three confirm methods, chosen by the same flag order used for
 * loading states. The image and signature buttons push pages keyed by the IdCarga string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Conforme.Models;
using Conforme.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetalleDeCarga : ContentPage
    {
        /// <summary>
        /// Stays null until the first OnAppearing fills it, so later appearances, such as returning
        /// from the image or signature pages, keep the loaded picker.
        /// </summary>
        public List<EstadoDeCargaViewModel> Estados { get; set; }

        readonly DetalleDeCargaViewModel _viewModel;
        Task<List<EstadoDeCargaViewModel>> EstadosAsync;

        public DetalleDeCarga()
        {
            InitializeComponent();
        }

        public DetalleDeCarga(Carga cargaSeleccionada)
        {
            InitializeComponent();

            _viewModel = new DetalleDeCargaViewModel(cargaSeleccionada);
            // This saved comment is overwritten by txtComentario's text when the user confirms.
            _viewModel.ComentarioConforme = cargaSeleccionada.ComentarioConforme;

            // The binding context is the Carga model, not _viewModel, so view-model values reach
            // the page only through the assignments in this code-behind.
            BindingContext = cargaSeleccionada;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

			// Runs on every appearance and before the connection check, so it is attempted even
			// when offline.
			_viewModel.MostrarDNIAValidar = await _viewModel.CorrespondeValidarEntregas(_viewModel.IdCarga.ToString());
			txtDNIContacto.IsVisible = _viewModel.MostrarDNIAValidar;
			
			if (_viewModel.IsNotConnected)
            {
                UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                return;
            }

			if (Estados == null)
			{
				if (_viewModel.SeRedespacha)
				{
					// Redispatch is tested before pick-up, so if both flags are set the redispatch
					// list is used; OnConformarCarga tests them in the same order, so the picker
					// options match the confirm call.
					EstadosAsync = _viewModel.ObtenerEstadosDeRedespacho();
					var c = await EstadosAsync;
					Estados = new List<EstadoDeCargaViewModel>(c);
				}
				else if (_viewModel.EsCargaARetirar)
				{
					// The only synchronous branch and the only one that renames the page.
					Estados = _viewModel.ObtenerEstadosARetirar();
					Title = "Carga a Retirar";
				}
				else
				{
					EstadosAsync = _viewModel.ObtenerEstadosDeConforme();
					var c = await EstadosAsync;
					Estados = new List<EstadoDeCargaViewModel>(c);
				}
				
				this.EstadosPicker.SetBinding(Picker.ItemsSourceProperty, nameof(Estados), BindingMode.TwoWay);
				this.EstadosPicker.ItemDisplayBinding = new Binding(nameof(EstadoDeCargaViewModel.Descripcion));
				this.EstadosPicker.ItemsSource = Estados;
			}
		}

        void OnConformarCarga(object sender, EventArgs e)
        {
            EstadoDeCargaViewModel est = EstadosPicker.SelectedItem as EstadoDeCargaViewModel;
            // With nothing selected, est is null and CodigoEstado becomes null.
            _viewModel.CodigoEstado = est?.Codigo;
            _viewModel.ComentarioConforme = txtComentario.Text;
            long doc = 0;
            // Empty or unparsable text such as "12a" leaves doc at 0, which the check below treats
            // as not entered.
            long.TryParse(txtDNIContacto.Text, out doc);
			_viewModel.DocumentoContactoDestinoIngresado = doc;

			// Inputs are read before this dispatch; alerts and navigation then run on the main
			// thread.
			Device.BeginInvokeOnMainThread(async () =>
            {
                
                if (_viewModel.IsNotConnected)
                {
                    UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                    return;
                }


                if (_viewModel.PuedeConformar)
                {
					// The document match applies only when the entry was shown, the chosen code is
					// "ED" and the load has a stored nonzero document.
					if (_viewModel.MostrarDNIAValidar && _viewModel.CodigoEstado == "ED" && _viewModel.DocumentoContactoDestino != 0)
					{
						if (_viewModel.DocumentoContactoDestinoIngresado == 0)
						{
							UserDialogs.Instance.Alert("Debe ingresar el DNI de contacto para validar la entrega.", "Erorr", "OK");
							return;
						}

						if (_viewModel.DocumentoContactoDestinoIngresado != _viewModel.DocumentoContactoDestino)
						{
							UserDialogs.Instance.Alert("No se pudo validar la entrega, el DNI ingresado no coincide con el registrado en la carga.", "Erorr", "OK");
							return;
						}
					}
					
                    string result;
                    
                    if (_viewModel.SeRedespacha)
                    {
                        result = await _viewModel.ConformarCargaARedespachar(_viewModel.IdCarga.ToString(), _viewModel.CodigoEstado, _viewModel.ComentarioConforme);
                    }
                    else if (_viewModel.EsCargaARetirar)
					{
						result = await _viewModel.ConformarCargaARetirar(_viewModel.IdCarga.ToString(), _viewModel.CodigoEstado, _viewModel.ComentarioConforme);
                    }
                    else
                    {
                        result = await _viewModel.ConformarCargaAEntregar(_viewModel.IdCarga.ToString(), _viewModel.CodigoEstado, _viewModel.ComentarioConforme);
                    }

                    // Any other string is shown as the error message.
                    if (result == "OK")
                    {
                        // Pops this page and then pushes a new CargaGridPage on top of the
                        // previous page.
                        await Navigation.PopAsync();
						await Navigation.PushAsync(new CargaGridPage());
					}
                    else
                    {
                        await DisplayAlert("Error", result, "OK");
                    }
                }
                else
                {
                    await DisplayAlert("Error", _viewModel.ValidationErrors, "OK");
                }

            });
        }

        async void AdjuntarImagenButton_Clicked(object sender, EventArgs e)
        {
            // Returning from this page fires OnAppearing again, which repeats the validation query
            // but keeps the loaded states.
            await Navigation.PushAsync(new ImagenConformeCargas(_viewModel.IdCarga.ToString()));
        }

        async void SignatureButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new FirmaConformeCargas(_viewModel.IdCarga.ToString()));
        }
    }
}
