// Sustituto de Xamarin.Forms (stubs/): listas y carrusel construidos desde sus plantillas, uno por elemento.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Xamarin.Forms
{
    public abstract class ItemsView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Crear<ItemsView, IEnumerable>(nameof(ItemsSource), cambio: v => v.Observar());
        INotifyCollectionChanged _observada;
        List<View> _vistas = new List<View>();
        DataTemplate _plantilla;
        object _vacia;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => _plantilla; set { _plantilla = value; Construir(); } }
        public object EmptyView { get => _vacia; set { Adoptar(_vacia as View, value as View); _vacia = value; } }
        internal IReadOnlyList<View> Vistas => _vistas;
        internal IList<object> Lista => ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        /// <summary>
        /// A string EmptyView gives no child here, while Xamarin.Forms shows it as text.
        /// </summary>
        internal override IEnumerable<Element> Hijos => _vistas.Count > 0 ? _vistas : Uno(_vacia as View);

        void Observar()
        {
            if (_observada != null) _observada.CollectionChanged -= Cambio;
            _observada = ItemsSource as INotifyCollectionChanged;
            if (_observada != null) _observada.CollectionChanged += Cambio;
            Construir();
        }

        void Cambio(object sender, NotifyCollectionChangedEventArgs e) => Construir();

        /// <summary>
        /// Any change rebuilds one view per item from scratch. Xamarin.Forms creates views only for
        /// the visible items and applies collection changes one by one.
        /// </summary>
        internal virtual void Construir()
        {
            foreach (var v in _vistas) v.Soltar();
            _vistas = new List<View>();
            if (_plantilla == null) return;
            foreach (var item in Lista)
            {
                var vista = (View)_plantilla.CreateContent();
                vista.BindingContext = item;
                vista.Parent = this;
                _vistas.Add(vista);
            }
        }
    }

    public class CollectionView : ItemsView { }

    public class CarouselView : ItemsView
    {
        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Crear<CarouselView, object>(nameof(CurrentItem), null, BindingMode.TwoWay,
            c => { var i = c.Lista.IndexOf(c.CurrentItem); if (i >= 0) c.Position = i; });
        public static readonly BindableProperty PositionProperty = BindableProperty.Crear<CarouselView, int>(nameof(Position), 0, BindingMode.TwoWay,
            c => { var l = c.Lista; if (c.Position >= 0 && c.Position < l.Count) c.CurrentItem = l[c.Position]; });

        public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }

        internal override void Construir()
        {
            base.Construir();
            var l = Lista;
            var i = l.IndexOf(CurrentItem);
            if (i >= 0) Position = i;
            else if (l.Count == 0) CurrentItem = null;
            else if (Position >= l.Count) Position = l.Count - 1;
            else CurrentItem = l[Math.Max(Position, 0)];
        }
    }
}
