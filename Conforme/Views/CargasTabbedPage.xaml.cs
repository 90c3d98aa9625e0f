using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CargasTabbedPage : Xamarin.Forms.TabbedPage
    {
        public CargasTabbedPage()
        {
            // This overload leaves toolbar placement and the selected trip untouched.
            InitializeComponent();
        }

        public CargasTabbedPage(Guid viajeId) 
        {
            InitializeComponent();

            (On<Xamarin.Forms.PlatformConfiguration.Android>()).SetToolbarPlacement(ToolbarPlacement.Bottom);

            // Las páginas dentro del tabbedpage se crean, pero la primera quedaba invisible.
            // Esto aparentemente no afecta al funcionamiento de la clase
            // Creado para que funcione en android, con el resto no ha querido
            // https://forums.xamarin.com/discussion/107121/tabbedpage-in-android-creates-child-page-but-hides-the-first-page
            CurrentPage = null;

            // The trip id is stored in static App state, so each new instance replaces the
            // previous one.
            App.IdViajeSeleccionado = viajeId;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == "CurrentPage")
            {
                // While CurrentPage is null, as the viajeId constructor leaves it, IndexOf returns
                // -1, so CurrentIndexPage can hold -1.
                App.CurrentIndexPage = Children.IndexOf(CurrentPage);
            }

            base.OnPropertyChanged(propertyName);
        }
    }
}
