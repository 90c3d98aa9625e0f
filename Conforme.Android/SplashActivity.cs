/*
 * Launcher activity shown with the splash theme that immediately starts MainActivity; NoHistory
 * keeps it off the back stack, so pressing back in MainActivity does not return here.
 */
using Android.Content;
using Android.OS;
using Android.App;
using Android.Content.PM;

namespace Conforme.Droid
{
    [Activity(Label = "Conforme de Cargas",
    Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, ConfigurationChanges = ConfigChanges.ScreenSize)]
   
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity)));
        }
    }
}
