/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conforme.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LecturaCodigoDeBarras : ContentPage
    {
        public LecturaCodigoDeBarras()
        {
            // Loads the paired XAML; its named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
