/*
 * Lists cargas fetched from App.CargaManager and lets the user refresh, sort and open the detail
 * of one. Loading happens on appearing (only when App.CurrentIndexPage is 0), on pull-to-refresh
 * and on picking a sort criterion. Each load first checks _viewModel.IsNotConnected and shows an
 * alert instead of fetching. Each load stores the pending task in CargasAsync and rebuilds Cargas
 * from its result. OnDisappearing empties these, so returning to the page starts from a fresh
 * load.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Acr.UserDialogs;
using Conforme.Data;
using Conforme.Models;
using Conforme.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CargaGridPage : ContentPage
    {
        CargaGridPageViewModel _viewModel;
        private bool _soloCargasConformadas;
        /// <summary>
        /// Raises OnPropertyChanged on every set so bindings to this page property update.
        /// </summary>
        public bool SoloCargasConformadas
        {
            get { return _soloCargasConformadas; }
            set { _soloCargasConformadas = value; OnPropertyChanged(); }
        }

        public CargaGridPage()
        {
            InitializeComponent();
            _viewModel = new CargaGridPageViewModel();
            OrdenarPicker.SetBinding(Picker.ItemsSourceProperty, "CriteriosDeOrdenamiento", BindingMode.TwoWay);
            // Each sort criterion is shown in the picker by its Descripcion text.
            OrdenarPicker.ItemDisplayBinding = new Binding("Descripcion");
            OrdenarPicker.ItemsSource = _viewModel.CriteriosDeOrdenamiento;
            BindingContext = _viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The load runs only while App.CurrentIndexPage is 0; otherwise the list is left as
            // ResetCollections left it.
            if (App.CurrentIndexPage == 0)
            {
                Device.BeginInvokeOnMainThread(async delegate
                {
                    if (_viewModel.IsNotConnected)
                    {
                        UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                        return;
                    }
                    _viewModel.CargasAsync = App.CargaManager.GetCargasAsync(false);
                    var cargas = await _viewModel.CargasAsync;
                    // A new collection replaces the previous one, so ItemsSource must be
                    // reassigned to point the view at it.
                    _viewModel.Cargas = new ObservableCollection<Carga>(cargas);
                    CargasCollectionView.ItemsSource = _viewModel.Cargas;
                });
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ResetCollections();
        }

        /// <summary>
        /// ItemsSource is detached before the collections are cleared, then the stored tasks and
        /// both lists are emptied; the null-conditional Clear calls cover lists that were never
        /// loaded.
        /// </summary>
        private void ResetCollections()
        {
            CargasCollectionView.ItemsSource = null;
            _viewModel.CargasAsync = null;
            _viewModel.CargasConformadasAsync = null;
            _viewModel.Cargas?.Clear();
            _viewModel.CargasConformadas?.Clear();
        }

        void RefreshView_Refreshing(System.Object sender, System.EventArgs e)
        {
            // A refresh already in progress makes a second pull do nothing; both exit paths below
            // set IsRefreshing back to false.
            if (_viewModel.IsRefreshing) return;
            _viewModel.IsRefreshing = true;
            Device.BeginInvokeOnMainThread(async delegate
            {
                if (_viewModel.IsNotConnected)
                {
                    UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                    _viewModel.IsRefreshing = false;
                    return;
                }
                _viewModel.CargasAsync = App.CargaManager.GetCargasAsync(false);
                var cargas = await _viewModel.CargasAsync;
                _viewModel.Cargas = new ObservableCollection<Carga>(cargas);
                CargasCollectionView.ItemsSource = _viewModel.Cargas;
                _viewModel.IsRefreshing = false;
            });
        }

        async void DetalleDeCarga_Clicked(System.Object sender, System.EventArgs e)
        {
            if(_viewModel.IsNotConnected)
            {
                UserDialogs.Instance.Alert(_viewModel.ConnectionMessage, "Error", "OK");
                return;
            }
            var button = (sender as ImageButton);
            var cargasList = _viewModel.Cargas;
            // Starts as Guid.Empty; TryParse also leaves Guid.Empty when the text is not a Guid,
            // and then no carga matches and the method returns.
            var cargaId = new Guid();
            //algo no anda bien con el tipado del BindingContext, lo convertimos a string y luego a Guid que tiene TryParse
            Guid.TryParse(button.BindingContext.ToString(), out cargaId);
            // Looks up by Id in the unsorted Cargas list, so a sorted ItemsSource does not affect
            // which carga is found.
            var carga = cargasList.Where(c => c.Id == cargaId).FirstOrDefault();
            if (carga is null)
                return;

            await Navigation.PushAsync(new DetalleDeCarga(carga));
        }

        void OrdenarPicker_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () => { 
                var orden = OrdenarPicker.SelectedItem as CriteriosDeOrdenamientoVM;
                if(orden != null)
                {
                    // The list is fetched again rather than re-sorting the one on screen.
                    _viewModel.CargasAsync = App.CargaManager.GetCargasAsync(false);
                    _viewModel.Cargas = new ObservableCollection<Carga>(await _viewModel.CargasAsync);
                    // Unrecognised codes leave ItemsSource unchanged even though Cargas was
                    // reloaded.
                    switch (orden.Codigo)
                    {
                        case "RD":
                            // The sorted copy becomes ItemsSource, so the view no longer shows the
                            // Cargas collection itself.
                            CargasCollectionView.ItemsSource =
                                _viewModel.Cargas.OrderBy(c => c.RazonSocialDestinatario).ToList();
                            break;
                        case "OR":
                            CargasCollectionView.ItemsSource =
                                _viewModel.Cargas.OrderBy(c => c.OrdenRecorrido).ToList();
                            break;
                        case "DD":
                            CargasCollectionView.ItemsSource = 
                                _viewModel.Cargas.OrderBy(c => c.LocalidadDestino).ThenBy(c => c.DomicilioDestino).ToList();
                            break;
                        default:
                            break;
                    }
                }
            });
        }
    }
}
