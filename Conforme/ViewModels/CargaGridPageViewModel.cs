/*
 * Backs the page that lists loads. It exposes collections for pending and conformed loads, a
 * command that opens the location popup, and the fixed list of sort options. The task fields and
 * the collections are not filled here, so another component must assign them before the page reads
 * them. IsRefreshing is the only member that raises a change notification.
 */
using Conforme.Data;
using Conforme.Models;
using Conforme.Views;
using Rg.Plugins.Popup.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Conforme.ViewModels
{
    public class CargaGridPageViewModel : BaseViewModel
    {
        private bool _isRefreshing;

        /// <summary>
        /// Public fields rather than properties, so they cannot be data-bound and raise no
        /// notification when assigned.
        /// </summary>
        public Task<List<Carga>> CargasAsync;
        public Task<List<Carga>> CargasConformadasAsync;
        /// <summary>
        /// Not assigned in this class, so they are null until another component sets them.
        /// </summary>
        public ObservableCollection<Carga> Cargas { get; set; }
        public ObservableCollection<Carga> CargasConformadas { get; set; }
        public ICommand GpsButtonCommand { get; set; }
        public List<CriteriosDeOrdenamientoVM> CriteriosDeOrdenamiento { get; set; }

        /// <summary>
        /// Notifies on every set, even when the value is unchanged, so a pull-to-refresh indicator
        /// stays in sync.
        /// </summary>
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                _isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        public CargaGridPageViewModel()
        {
            GpsButtonCommand = new Command(OnGpsButtonCommand);

            //Cargo las opciones de ordenamiento
            CriteriosDeOrdenamiento = ObtenerCriteriosDeOrdenamiento();
        }

        /// <summary>
        /// The push is not awaited, so the command returns before the popup is shown.
        /// </summary>
        private void OnGpsButtonCommand()
        {
            var popUp = new LocationPopUp();

            Application.Current.MainPage.Navigation.PushPopupAsync(popUp);
        }

        /// <summary>
        /// Builds the sort options in display order: routing, recipient name, then destination
        /// address. Each Insert targets the current count, so it behaves like Add, and the codes
        /// OR, RD and DD are what a selected option carries.
        /// </summary>
        private List<CriteriosDeOrdenamientoVM> ObtenerCriteriosDeOrdenamiento()
        {
            var criterios = new List<CriteriosDeOrdenamientoVM>();

            criterios.Insert(0, new CriteriosDeOrdenamientoVM()
            {
                Codigo = "OR",
                Descripcion = "Ruteo"
            });
            criterios.Insert(1, new CriteriosDeOrdenamientoVM()
            {
                Codigo = "RD",
                Descripcion = "Nombre del destinatario"
            });
            criterios.Insert(2, new CriteriosDeOrdenamientoVM()
            {
                Codigo = "DD",
                Descripcion = "Domicilio destino"
            });

            return criterios;
        }
    }

    /// <summary>
    /// Plain pair of a sort code and its label. It is shown in a picker and raises no
    /// notifications.
    /// </summary>
    public class CriteriosDeOrdenamientoVM
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
