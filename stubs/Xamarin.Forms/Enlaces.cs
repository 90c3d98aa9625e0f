// Sustituto de Xamarin.Forms (stubs/): propiedades enlazables y enlaces de datos.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Dispositivo")]
[assembly: InternalsVisibleTo("Rg.Plugins.Popup")]
[assembly: InternalsVisibleTo("SignaturePad.Forms")]

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public sealed class BindableProperty
    {
        public string PropertyName { get; private set; }
        public Type ReturnType { get; private set; }
        public Type DeclaringType { get; private set; }
        public object DefaultValue { get; private set; }
        public BindingMode DefaultBindingMode { get; private set; }
        internal Action<BindableObject, object, object> Cambio;

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, Action<BindableObject, object, object> propertyChanged = null) =>
            new BindableProperty
            {
                PropertyName = propertyName, ReturnType = returnType, DeclaringType = declaringType, Cambio = propertyChanged,
                DefaultValue = defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null),
                DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode
            };

        internal static BindableProperty Crear<TDueño, TValor>(string nombre, object def = null, BindingMode modo = BindingMode.OneWay,
            Action<TDueño> cambio = null) where TDueño : BindableObject =>
            Create(nombre, typeof(TValor), typeof(TDueño), def, modo, cambio == null ? null : (Action<BindableObject, object, object>)((b, v, n) => cambio((TDueño)b)));
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Crear<BindableObject, object>(nameof(BindingContext));
        readonly Dictionary<BindableProperty, object> _valores = new Dictionary<BindableProperty, object>();
        readonly Dictionary<BindableProperty, Enlace> _enlaces = new Dictionary<BindableProperty, Enlace>();

        public event PropertyChangedEventHandler PropertyChanged;
        internal object Heredado { get; private set; }

        public object BindingContext { get => GetValue(BindingContextProperty); set => SetValue(BindingContextProperty, value); }

        public object GetValue(BindableProperty property) =>
            _valores.TryGetValue(property, out var v) ? v : property == BindingContextProperty ? Heredado : property.DefaultValue;

        public void SetValue(BindableProperty property, object value)
        {
            if (_enlaces.TryGetValue(property, out var e) && e.Modo != BindingMode.TwoWay) RemoveBinding(property);
            PonerDesdeVista(property, value);
        }

        // Lo que el usuario cambia en la vista, como el renderizador del teléfono: no quita enlaces y devuelve el valor a los de dos sentidos.
        internal void PonerDesdeVista(BindableProperty p, object valor)
        {
            Poner(p, valor);
            if (_enlaces.TryGetValue(p, out var e)) e.Devolver();
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            RemoveBinding(targetProperty);
            // Only Binding is accepted here; other BindingBase kinds that Xamarin.Forms supports,
            // such as MultiBinding or TemplateBinding, throw NotSupportedException.
            var e = new Enlace(this, targetProperty, binding as Binding ?? throw new NotSupportedException(binding?.GetType().Name));
            _enlaces[targetProperty] = e;
            e.Aplicar();
        }

        public void SetBinding(BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default) =>
            SetBinding(targetProperty, new Binding(path, mode));

        public void RemoveBinding(BindableProperty property)
        {
            if (_enlaces.TryGetValue(property, out var e)) { e.Soltar(); _enlaces.Remove(property); }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        internal void Poner(BindableProperty p, object valor)
        {
            var viejo = GetValue(p);
            _valores[p] = valor;
            if (!Equals(viejo, valor)) Cambiado(p, viejo);
        }

        internal void Heredar(object contexto)
        {
            if (Equals(Heredado, contexto)) return;
            var viejo = BindingContext;
            Heredado = contexto;
            if (_enlaces.TryGetValue(BindingContextProperty, out var e)) e.Aplicar();
            else if (!_valores.ContainsKey(BindingContextProperty) && !Equals(viejo, contexto)) Cambiado(BindingContextProperty, viejo);
        }

        internal void SoltarEnlaces() { foreach (var e in _enlaces.Values) e.Soltar(); }

        internal virtual void PropagarContexto() { }

        void Cambiado(BindableProperty p, object viejo)
        {
            p.Cambio?.Invoke(this, viejo, GetValue(p));
            OnPropertyChanged(p.PropertyName);
            if (p != BindingContextProperty) return;
            foreach (var e in _enlaces.Where(x => x.Key != BindingContextProperty).Select(x => x.Value).ToList()) e.Aplicar();
            PropagarContexto();
        }
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    /// <summary>
    /// Lacks the Converter, ConverterParameter, FallbackValue and TargetNullValue members of the
    /// Xamarin.Forms class, so a source value reaches the target only through StringFormat and
    /// Convertir.
    /// </summary>
    public sealed class Binding : BindingBase
    {
        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, string stringFormat = null, object source = null)
        {
            Path = path; Mode = mode; StringFormat = stringFormat; Source = source;
        }

        public string Path { get; set; }
        public object Source { get; set; }

        internal string[] Pasos => (Path ?? "").Split('.').Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();

        internal object Leer(object fuente)
        {
            foreach (var paso in Pasos) fuente = fuente == null ? null : Propiedad(fuente, paso)?.GetValue(fuente);
            return StringFormat == null ? fuente : string.Format(StringFormat, fuente);
        }

        /// <summary>
        /// Each path step must match a public, non-indexed property by exact name, so indexer steps
        /// such as Items[0], which Xamarin.Forms resolves, find nothing here and the target gets
        /// the property's default value.
        /// </summary>
        internal static PropertyInfo Propiedad(object o, string nombre) =>
            o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == nombre && p.GetIndexParameters().Length == 0);

        internal static bool Convertir(object v, Type t, out object r)
        {
            r = v;
            if (v == null || t.IsInstanceOfType(v)) return true;
            if (t == typeof(string)) { r = v.ToString(); return true; }
            var u = Nullable.GetUnderlyingType(t) ?? t;
            try
            {
                r = v is string s ? TypeDescriptor.GetConverter(u).ConvertFromString(s) : System.Convert.ChangeType(v, u, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception) { return false; }
        }
    }

    sealed class Enlace
    {
        readonly BindableObject _destino;
        readonly BindableProperty _propiedad;
        readonly Binding _b;
        readonly List<Action> _bajas = new List<Action>();
        object _fuente;
        PropertyInfo _ultima;

        internal Enlace(BindableObject destino, BindableProperty propiedad, Binding binding) { _destino = destino; _propiedad = propiedad; _b = binding; }

        internal BindingMode Modo => _b.Mode == BindingMode.Default ? _propiedad.DefaultBindingMode : _b.Mode;

        internal void Aplicar()
        {
            Soltar();
            var o = _b.Source ?? (_propiedad == BindableObject.BindingContextProperty ? _destino.Heredado : _destino.BindingContext);
            var pasos = _b.Pasos;
            bool resuelto = o != null;
            _fuente = null; _ultima = null;
            for (int i = 0; i < pasos.Length && resuelto; i++)
            {
                Escuchar(o, pasos[i]);
                var pi = Binding.Propiedad(o, pasos[i]);
                if (pi == null) { resuelto = false; break; }
                if (i == pasos.Length - 1) { _fuente = o; _ultima = pi; }
                o = pi.GetValue(o);
                resuelto = o != null || i == pasos.Length - 1;
            }
            object v = _propiedad.DefaultValue;
            if (resuelto)
            {
                if (_b.StringFormat != null) o = string.Format(_b.StringFormat, o);
                if (!Binding.Convertir(o, _propiedad.ReturnType, out v)) return;
            }
            _destino.Poner(_propiedad, v ?? _propiedad.DefaultValue);
        }

        internal void Devolver()
        {
            // Only TwoWay writes back to the source here. Xamarin.Forms also writes back for
            // OneWayToSource, which this stub instead treats like OneWay, copying source to
            // target.
            if (Modo != BindingMode.TwoWay || _ultima == null || !_ultima.CanWrite) return;
            if (Binding.Convertir(_destino.GetValue(_propiedad), _ultima.PropertyType, out var v) && !Equals(_ultima.GetValue(_fuente), v)) _ultima.SetValue(_fuente, v);
        }

        internal void Soltar()
        {
            foreach (var baja in _bajas) baja();
            _bajas.Clear();
        }

        void Escuchar(object o, string nombre)
        {
            if (!(o is INotifyPropertyChanged npc)) return;
            // Any change notification re-applies the binding, whatever its mode. OneTime bindings
            // therefore keep following the source here, unlike Xamarin.Forms, where they update
            // only when the binding context changes.
            PropertyChangedEventHandler h = (s, a) => { if (string.IsNullOrEmpty(a.PropertyName) || a.PropertyName == nombre) Aplicar(); };
            npc.PropertyChanged += h;
            _bajas.Add(() => npc.PropertyChanged -= h);
        }
    }
}
