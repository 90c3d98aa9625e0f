// Sustituto de Xamarin.Forms (stubs/): elementos, árbol, ámbitos de nombres, plantillas, recursos y estilos.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public abstract class Element : BindableObject
    {
        Element _padre;
        Dictionary<string, object> _nombres;

        public Element Parent { get => _padre; set { _padre = value; Heredar(value?.BindingContext); } }

        internal virtual IEnumerable<Element> Hijos => Enumerable.Empty<Element>();

        internal override void PropagarContexto() { foreach (var h in Hijos.ToList()) h.Heredar(BindingContext); }

        internal void RegistrarNombre(string nombre, object objeto) => (_nombres ?? (_nombres = new Dictionary<string, object>())).Add(nombre, objeto);

        internal object BuscarNombre(string nombre)
        {
            for (var e = this; e != null; e = e._padre)
                if (e._nombres != null && e._nombres.TryGetValue(nombre, out var o)) return o;
            return null;
        }

        internal void Soltar()
        {
            SoltarEnlaces();
            foreach (var h in Hijos) h.Soltar();
        }

        internal T Adoptar<T>(T viejo, T nuevo) where T : Element
        {
            if (viejo != null && viejo._padre == this) viejo.Parent = null;
            if (nuevo != null) nuevo.Parent = this;
            return nuevo;
        }

        internal static IEnumerable<Element> Uno(Element e) => e == null ? Enumerable.Empty<Element>() : new[] { e };

        internal static void Activar(object emisor, EventHandler evento, ICommand comando = null)
        {
            evento?.Invoke(emisor, EventArgs.Empty);
            if (comando?.CanExecute(null) == true) comando.Execute(null);
        }
    }

    sealed class ListaHijos<T> : Collection<T>
    {
        readonly Element _dueño;
        readonly Action<T> _alAgregar;

        internal ListaHijos(Element dueño, Action<T> alAgregar = null) { _dueño = dueño; _alAgregar = alAgregar; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is Element e) e.Parent = _dueño;
            _alAgregar?.Invoke(item);
        }

        protected override void RemoveItem(int index)
        {
            if (this[index] is Element e) e.Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var e in this.OfType<Element>()) e.Parent = null;
            base.ClearItems();
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => element.BuscarNombre(name) is T t ? t : default;
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Crear<VisualElement, bool>(nameof(IsVisible), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Crear<VisualElement, bool>(nameof(IsEnabled), true);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        /// <summary>
        /// The style is only stored and its setters are never applied. Xamarin.Forms applies each
        /// setter's value to the element.
        /// </summary>
        public Style Style { get; set; }
    }

    public interface IGestureRecognizer { }

    public class View : VisualElement
    {
        IList<IGestureRecognizer> _gestos;
        public IList<IGestureRecognizer> GestureRecognizers => _gestos ?? (_gestos = new ListaHijos<IGestureRecognizer>(this));
    }

    public class DataTemplate
    {
        readonly Func<object> _crear;
        public DataTemplate(Func<object> loadTemplate) => _crear = loadTemplate;
        public object CreateContent() => _crear();
    }

    /// <summary>
    /// This holds keyed entries only, without the merged dictionaries and implicit styles that
    /// Xamarin.Forms supports.
    /// </summary>
    public class ResourceDictionary
    {
        readonly Dictionary<string, object> _d = new Dictionary<string, object>();
        public void Add(string key, object value) => _d.Add(key, value);
        public bool TryGetValue(string key, out object value) => _d.TryGetValue(key, out value);
    }

    [ContentProperty("Setters")]
    public sealed class Style
    {
        public Style(Type targetType) => TargetType = targetType;
        public Type TargetType { get; }
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
    }
}
