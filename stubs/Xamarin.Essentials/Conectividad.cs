// Sustituto de Xamarin.Essentials (stubs/): conectividad, según Telefono.HayRed.
using System;
using Android.Runtime;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Lacks the library's Unknown, Local and ConstrainedInternet values, so None is 0 here.
    /// </summary>
    public enum NetworkAccess { None, Internet }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        internal ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;
        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        static Connectivity() => Telefono.RedCambiada += (s, e) => ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess));

        public static NetworkAccess NetworkAccess => Telefono.HayRed ? NetworkAccess.Internet : NetworkAccess.None;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
