/*
 * Backs the login screen. It holds the typed credentials, validates them, keeps the remember-me
 * choice in device preferences, and forwards login and the driver's trip list to ISoapService.
 */
using Conforme.Data;
using Conforme.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Conforme.ViewModels
{
    public class LogInViewModel : BaseViewModel
    {
        private readonly ISoapService _soapService;

        public string UserName { get; set; }
        public string Password { get; set; }
        public string ValidationErrors { get; private set; }

        public bool RememberMe
        {
            // Stored through Xamarin.Essentials Preferences under the key "RememberMe", with false
            // as the default, so the choice survives restarts.
            get => Preferences.Get(nameof(RememberMe), false);
            set
            {
                Preferences.Set(nameof(RememberMe), value);
                OnPropertyChanged(nameof(RememberMe));
            }
        }

        public string VersionInfo => $"Versión {AppInfo.VersionString} {_soapService.ObtenerAmbiente()}";

        /// <summary>
        /// Each read rebuilds ValidationErrors. With both fields blank the result is "Debe ingresar
        /// el usuario. Debe ingresar la contraseña." and false. With only the password blank, the
        /// text " Debe ingresar la contraseña." loses its leading space to Trim. Both fields filled
        /// give an empty text and true.
        /// </summary>
        public bool CanLogin
        {
            get
            {
                ValidationErrors = string.Empty;

                if (string.IsNullOrWhiteSpace(UserName))
                {
                    ValidationErrors = "Debe ingresar el usuario.";
                }

                if (string.IsNullOrWhiteSpace(Password))
                {
                    ValidationErrors += " Debe ingresar la contraseña.";
                }

                ValidationErrors = ValidationErrors.Trim();

                return string.IsNullOrEmpty(ValidationErrors);
            }
        }

        public LogInViewModel(ISoapService soapService)
        {
            _soapService = soapService;
        }

        public Task<string> LoginAsync(CancellationToken cancellationToken)
        {
            return _soapService.LoginAsync(UserName, Password, cancellationToken);
        }

        public Task<List<Viaje>> ObtenerViajesPorChofer()
        {
            return _soapService.ObtenerViajesPorChofer();
        }
    }
}
