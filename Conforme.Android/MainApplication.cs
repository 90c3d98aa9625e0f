/*
 * Android application entry point: on creation it starts Shiny with AppShinyStartup and
 * initializes Xamarin.Essentials and Acr.UserDialogs, then runs the base OnCreate.
 */
using System;
using Android.App;
using Android.Runtime;
using Shiny;

namespace Conforme.Droid
{
	[Application]
	public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
        public override void OnCreate()
        {
            this.ShinyOnCreate(new AppShinyStartup());
            Xamarin.Essentials.Platform.Init(this);
            Acr.UserDialogs.UserDialogs.Init(this);            
            base.OnCreate();
        }
    }
}
