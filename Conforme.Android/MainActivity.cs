/*
 * Android entry activity: it initializes Xamarin.Essentials and Xamarin.Forms, stores a
 * SoapService and a CargaManager built over it in static App members, and then loads the Forms
 * App; permission results are passed on to Essentials.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Conforme.Data;

namespace Conforme.Droid
{
    [Activity(Label = "Conforme de Cargas", Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // These are set before LoadApplication, so that App and any page or view model it
            // builds find them already assigned.
            App.SoapService = new SoapService();
            App.CargaManager = new CargaManager(App.SoapService);
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Essentials needs this callback to finish the permission requests it started itself.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
