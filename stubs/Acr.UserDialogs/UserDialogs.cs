// Sustituto de Acr.UserDialogs (stubs/): alertas, avisos, carga y progreso como líneas del teléfono.
using System;
using System.Drawing;
using Android.Runtime;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        IDisposable Toast(ToastConfig cfg);
        void ShowLoading(string title = null);
        void HideLoading();
        IProgressDialog Progress(string title = null);
    }

    public interface IProgressDialog : IDisposable
    {
        int PercentComplete { get; set; }
    }

    public class ToastConfig
    {
        internal readonly string Message;
        public ToastConfig(string message) => Message = message;
        public Color BackgroundColor { get; set; }
        public Color MessageTextColor { get; set; }
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new Dialogos();

        /// <summary>
        /// Init does nothing in this stub. Acr.UserDialogs needs Init to find the current activity
        /// for its dialogs.
        /// </summary>
        public static void Init(Android.App.Application app) { }

        class Dialogos : IUserDialogs, IDisposable
        {
            public IDisposable Alert(string message, string title = null, string okText = null)
            {
                // This only writes a phone line, and disposing the result does nothing.
                // Acr.UserDialogs instead shows a dialog and dismisses it when the result is
                // disposed.
                Telefono.Mostrar(string.IsNullOrEmpty(title) ? $"[alerta] {message}" : $"[alerta] {title}: {message}");
                return this;
            }

            public IDisposable Toast(ToastConfig cfg)
            {
                Telefono.Mostrar($"[aviso] {cfg.Message}");
                return this;
            }

            public void ShowLoading(string title = null) => Telefono.Mostrar($"[cargando] {title}");
            public void HideLoading() => Telefono.Mostrar("[cargando] fin");
            public IProgressDialog Progress(string title = null) => new Progreso(title);
            public void Dispose() { }
        }

        class Progreso : IProgressDialog
        {
            readonly string _titulo;
            int _porcentaje;
            public Progreso(string titulo) => _titulo = titulo;

            public int PercentComplete
            {
                get => _porcentaje;
                set => Telefono.Mostrar($"[progreso] {_titulo} {_porcentaje = value}%");
            }

            public void Dispose() { }
        }
    }
}
