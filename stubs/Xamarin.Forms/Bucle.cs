// Sustituto de Xamarin.Forms (stubs/): hilo principal con su SynchronizationContext, Device, Command, Forms.Init y la actividad de Forms.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Input;
using Android.Runtime;

namespace Xamarin.Forms
{
    sealed class BuclePrincipal : SynchronizationContext
    {
        readonly Queue<Action> _cola = new Queue<Action>();
        int _operaciones;
        bool _ocupado, _fin, _preguntando;

        internal static BuclePrincipal Actual { get; private set; }
        internal Action<Exception> AlFallar = e => Telefono.Mostrar("[error] " + e.Message);

        internal BuclePrincipal()
        {
            Actual = this;
            new Thread(Girar) { IsBackground = true, Name = "principal" }.Start();
        }

        internal bool Preguntando { get => _preguntando; set => Cambiar(() => _preguntando = value); }
        internal bool Asentado { get { lock (_cola) return _cola.Count == 0 && !_ocupado && (_operaciones == 0 || _preguntando); } }

        internal void Ejecutar(Action accion) => Cambiar(() => _cola.Enqueue(accion));
        internal void Terminar() { Cambiar(() => _fin = true); Actual = null; }
        internal void EsperarAsentado() { lock (_cola) while (!Asentado) Monitor.Wait(_cola); }

        public override void Post(SendOrPostCallback d, object state) => Ejecutar(() => d(state));

        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => Cambiar(() => _operaciones++);
        public override void OperationCompleted() => Cambiar(() => _operaciones--);

        void Cambiar(Action cambio)
        {
            lock (_cola) { cambio(); Monitor.PulseAll(_cola); }
        }

        void Girar()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action accion;
                lock (_cola)
                {
                    while (_cola.Count == 0 && !_fin) { _ocupado = false; Monitor.PulseAll(_cola); Monitor.Wait(_cola); }
                    if (_fin) return;
                    accion = _cola.Dequeue();
                    _ocupado = true;
                }
                try { accion(); }
                catch (Exception e)
                {
                    while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null) e = e.InnerException;
                    AlFallar(e);
                }
            }
        }
    }

    public static class Device
    {
        public static void BeginInvokeOnMainThread(Action action)
        {
            var bucle = BuclePrincipal.Actual;
            // Without a running main loop, the action runs at once on the calling thread.
            // Xamarin.Forms always queues it for the UI thread.
            if (bucle == null) action(); else bucle.Ejecutar(action);
        }
    }

    public class Command : ICommand
    {
        readonly Action _accion;
        public Command(Action execute) => _accion = execute;
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _accion();
    }

    public static class Forms
    {
        /// <summary>
        /// This is empty here, while Xamarin.Forms needs Forms.Init to set up its platform services
        /// before any page is shown.
        /// </summary>
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
        }
    }
}
