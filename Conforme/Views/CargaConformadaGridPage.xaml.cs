/*
 * Lists conformed loads, fetched with App.CargaManager.GetCargasAsync(true), in a collection view.
 * The list is reloaded when the page appears (only if App.CurrentIndexPage is 1), on
 * pull-to-refresh, and when a sort criterion is picked, and it is emptied when the page
 * disappears. The appear and refresh paths show an alert and stop when the view model reports no
 * connection. All handlers share state through _viewModel, whose CargasConformadas holds the last
 * fetched list; the detail button looks up its load there.
 */
using Acr.UserDialogs;
using Conforme.Models;
using Conforme.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CargaConformadaGridPage : ContentPage
    {
        CargaGridPageViewModel _viewModel;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the new value equals the old one.
        /// </summary>
        public bool SoloCargasConformadas
        {
            get => _soloCargasConformadas;
            set
            {
                _soloCargasConformadas = value;
                OnPropertyChanged(nameof(SoloCargasConformadas));
            }
        }



        private bool _soloCargasConformadas;


        public CargaConformadaGridPage()
        {
            InitializeComponent();
            _viewModel = new CargaGridPageViewModel();
            OrdenarPicker.SetBinding(Picker.ItemsSourceProperty, "CriteriosDeOrdenamiento", BindingMode.OneWay);
            OrdenarPicker.ItemDisplayBinding = new Binding("Descripcion");
            // The items are also assigned directly, so the picker is filled even before
            // BindingContext is set on the next line.
            OrdenarPicker.ItemsSource = _viewModel.CriteriosDeOrdenamiento;
            BindingContext = _viewModel;
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On any other index nothing is fetched, so the list stays empty after OnDisappearing
            // cleared it.
            if (App.CurrentIndexPage == 1)
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (_viewModel.IsNotConnected)
                    {
                        UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                        return;
                    }
                    // The pending task is stored in the view model before it is awaited;
                    // ResetCollections sets it back to null.
                    _viewModel.CargasConformadasAsync = App.CargaManager.GetCargasAsync(true);
                    var list = await _viewModel.CargasConformadasAsync;
                    _viewModel.CargasConformadas = new System.Collections.ObjectModel.ObservableCollection<Carga>(list);
                    CargasConformadasCollectionView.ItemsSource = _viewModel.CargasConformadas;
                });
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Releases the loaded items when leaving; the next OnAppearing fetches them again.
            ResetCollections();
        }


        private void ResetCollections()
        {
            CargasConformadasCollectionView.ItemsSource = null;
            _viewModel.CargasAsync = null;
            _viewModel.CargasConformadasAsync = null;
            // Null-conditional because these collections may never have been created if nothing
            // was loaded yet.
            _viewModel.Cargas?.Clear();
            _viewModel.CargasConformadas?.Clear();
        }


        private void RefreshView_Refreshing(object sender, EventArgs e)
        {
            // Prevents overlapping refreshes; the flag is cleared on both exits of the lambda
            // below, offline or after loading.
            if (_viewModel.IsRefreshing)
            {
                return;
            }

            _viewModel.IsRefreshing = true;

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (_viewModel.IsNotConnected)
                {
                    UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                    _viewModel.IsRefreshing = false;
                    return;
                }

                _viewModel.CargasConformadasAsync = App.CargaManager.GetCargasAsync(true);
                var list = await _viewModel.CargasConformadasAsync;
                _viewModel.CargasConformadas = new System.Collections.ObjectModel.ObservableCollection<Carga>(list);
                CargasConformadasCollectionView.ItemsSource = _viewModel.CargasConformadas;
                _viewModel.IsRefreshing = false;
            });
        }


        async void DetalleDeCarga_Clicked(object sender, EventArgs e)
        {
            if (_viewModel.IsNotConnected)
            {
                UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                return;
            }

            Guid cargaId;
            var cargasFromCache = _viewModel.CargasConformadas;
            // The button's BindingContext is turned into a string and parsed as the load Id; if
            // parsing fails or no cached load matches, the method returns without navigating.
            Guid.TryParse((sender as ImageButton).BindingContext.ToString(), out cargaId);
            var Carga = cargasFromCache.Where(c => c.Id == cargaId).FirstOrDefault();
            if (Carga == null)
                return;

            await Navigation.PushAsync(new DetalleDeCarga(Carga));
        }


        void OrdenarPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // SelectedItem is null when the selection is cleared, and then nothing is fetched.
                var orden = OrdenarPicker.SelectedItem as CriteriosDeOrdenamientoVM;

                if (orden != null)
                {
                    _viewModel.CargasConformadasAsync = App.CargaManager.GetCargasAsync(true);
                    _viewModel.CargasConformadas = new System.Collections.ObjectModel.ObservableCollection<Carga>(await _viewModel.CargasConformadasAsync);

                    // Each case assigns a sorted copy to ItemsSource, so CargasConformadas keeps
                    // fetch order; an unknown code leaves the previous ItemsSource in place.
                    switch (orden.Codigo)
                    {
                        case "RD":
                            CargasConformadasCollectionView.ItemsSource = _viewModel.CargasConformadas.OrderBy(c => c.RazonSocialDestinatario).ToList();
                            break;
                        case "OR":  //OrdenRecorridoAscendente
                            CargasConformadasCollectionView.ItemsSource = _viewModel.CargasConformadas.OrderBy(c => c.OrdenRecorrido).ToList();
                            break;
                        case "DD":
                            // For example, loads in the same locality are then ordered by their
                            // address within it.
                            CargasConformadasCollectionView.ItemsSource = _viewModel.CargasConformadas.OrderBy(c => c.LocalidadDestino).ThenBy(c => c.DomicilioDestino).ToList();
                            break;
                        default:
                            break;
                    }
                }

            });
        }
    }
}
