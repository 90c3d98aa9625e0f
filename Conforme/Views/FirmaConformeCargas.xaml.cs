/*
 * Shows a signature page for the given idCarga and passes its view model a delegate that reads the
 * drawn image as a stream.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Conforme.ViewModels;

namespace Conforme.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FirmaConformeCargas : ContentPage
	{
		public FirmaConformeCargas(string idCarga)
		{
			InitializeComponent();
			// This runs after InitializeComponent, because signature is only assigned there; the
			// view model can then fetch the image whenever it needs it.
			BindingContext = new FirmaConformeCargasViewModel(idCarga, signature.GetImageStreamAsync);
		}
	}
}
