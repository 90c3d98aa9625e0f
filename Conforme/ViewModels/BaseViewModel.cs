/*
 * Base class for the view models. It tracks internet connectivity and shows a toast whenever
 * connectivity changes. It also provides the INotifyPropertyChanged plumbing that subclasses raise
 * through OnPropertyChanged. Each instance subscribes to the static Connectivity event when it is
 * constructed and unsubscribes in its finalizer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace Conforme.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Setting this does not raise PropertyChanged, so bindings read it only when they first
        /// read the view model.
        /// </summary>
        public bool IsNotConnected { get; set; }
        public string ConnectionMessage { get; private set; }

        /// <summary>
        /// Kept in a field so that the finalizer can remove exactly the same delegate it added.
        /// </summary>
        private readonly EventHandler<ConnectivityChangedEventArgs> _manejadorDeConectividad;

        public BaseViewModel()
        {
            // The static event would otherwise hold a strong reference to this instance and keep
            // it alive. Capturing only a weak reference lets the view model be collected, and
            // after that the handler does nothing.
            var referencia = new WeakReference<BaseViewModel>(this);
            _manejadorDeConectividad = (sender, e) => { if (referencia.TryGetTarget(out var viewModel)) viewModel.Connectivity_ConnectivityChanged(sender, e); };
            Connectivity.ConnectivityChanged += _manejadorDeConectividad;
            // Seeds the state from the current network access, so the first toast appears only on
            // a later change.
            IsNotConnected = !(Connectivity.NetworkAccess == NetworkAccess.Internet);
            ConnectionMessage = string.Empty;
        }

        /// <summary>
        /// Runs only after collection, which the weak reference allows. It detaches the handler
        /// from the static event.
        /// </summary>
        ~BaseViewModel()
        {
            Connectivity.ConnectivityChanged -= _manejadorDeConectividad;
        }

        /// <summary>
        /// Only full Internet access counts as connected; for example, ConstrainedInternet sets
        /// IsNotConnected to true. Subclasses reuse ConnectionMessage in their own error alerts.
        /// </summary>
        public void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            IsNotConnected = !(e.NetworkAccess == NetworkAccess.Internet);

            if (IsNotConnected)
            {
                ConnectionMessage = "¡ Ups, algo salió mal ! Verificá tu conexión a internet.";
                UserDialogs.Instance.Toast(new ToastConfig(ConnectionMessage)
                {
                    BackgroundColor = System.Drawing.Color.Red,
                    MessageTextColor = System.Drawing.Color.White,
                });
            }
            else
            {
                ConnectionMessage = "Conexión a internet reestablecida.";
                UserDialogs.Instance.Toast(new ToastConfig(ConnectionMessage)
                {
                    BackgroundColor = Xamarin.Forms.Color.FromHex("#2196F3"),
                    MessageTextColor = System.Drawing.Color.White,
                });
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
