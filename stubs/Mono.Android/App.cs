// Sustituto de Mono.Android (stubs/): aplicación, actividades, intents, permisos y atributos.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public class Context
    {
        public virtual void StartActivity(Intent intent) => ((App.Activity)Activator.CreateInstance(intent.Tipo)).Crear(null);
    }

    public class Intent
    {
        internal Type Tipo { get; }
        public Intent(Context packageContext, Type type) => Tipo = type;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { ScreenSize = 1, Orientation = 2 }

    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.App
{
    public class Application : Content.Context
    {
        public static Content.Context Context { get; private set; }
        public Application(IntPtr handle, JniHandleOwnership transfer) => Context = this;
        public virtual void OnCreate() { }
    }

    public class Activity : Content.Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        internal void Crear(Bundle bundle) => OnCreate(bundle);

        // El teléfono pregunta y entrega la respuesta a la actividad, como Android.
        public async void RequestPermissions(string[] permissions, int requestCode)
        {
            // Android asks through a system dialog, while here a single typed answer grants every
            // requested permission on "si" and denies all of them on anything else.
            var resultado = (await Telefono.Preguntar($"[permiso] {string.Join(", ", permissions)} (si/no)"))?.Trim() == "si"
                ? Content.PM.Permission.Granted : Content.PM.Permission.Denied;
            OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => resultado));
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Content.PM.Permission[] grantResults) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }
}
