// Sustituto de Xamarin.Forms (stubs/): vistas, contenedores, gestos y barra de herramientas.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    [ContentProperty("Text")]
    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Crear<Label, string>(nameof(Text));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get; set; } = Color.Default;
    }

    public enum TextTransform { None, Default, Lowercase, Uppercase }

    public class InputView : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Crear<InputView, string>(nameof(Text), null, BindingMode.TwoWay);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get; set; }
        public int MaxLength { get; set; } = int.MaxValue;
        public TextTransform TextTransform { get; set; }

        internal void Escribir(string texto)
        {
            texto = TextTransform == TextTransform.Uppercase ? texto.ToUpper() : TextTransform == TextTransform.Lowercase ? texto.ToLower() : texto;
            Text = texto.Length > MaxLength ? texto.Substring(0, MaxLength) : texto;
        }
    }

    public class Entry : InputView
    {
        public bool IsPassword { get; set; }
    }

    public class Editor : InputView { }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Crear<Button, string>(nameof(Text));
        public static readonly BindableProperty CommandProperty = BindableProperty.Crear<Button, ICommand>(nameof(Command));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public event EventHandler Clicked;
        internal void Tocar() { if (IsEnabled) Activar(this, Clicked, Command); }
    }

    public class ImageButton : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Crear<ImageButton, ImageSource>(nameof(Source));
        public static readonly BindableProperty CommandProperty = BindableProperty.Crear<ImageButton, ICommand>(nameof(Command));
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public event EventHandler Clicked;
        internal void Tocar() { if (IsEnabled) Activar(this, Clicked, Command); }
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Crear<Image, ImageSource>(nameof(Source));
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }

    public class BoxView : View { }

    public class IndicatorView : View { }

    /// <summary>
    /// Unlike Xamarin.Forms, whose Switch raises a Toggled event whenever IsToggled changes, this
    /// stub declares no Toggled event, so only bindings on IsToggled see a tap.
    /// </summary>
    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Crear<Switch, bool>(nameof(IsToggled), false, BindingMode.TwoWay);
        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }
        internal void Tocar() { if (IsEnabled) IsToggled = !IsToggled; }
    }

    public class Picker : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Crear<Picker, IList>(nameof(ItemsSource), cambio: p => p.Reiniciar());
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Crear<Picker, int>(nameof(SelectedIndex), -1, BindingMode.TwoWay, p => p.IndiceCambiado());
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Crear<Picker, object>(nameof(SelectedItem), null, BindingMode.TwoWay, p => p.SelectedIndex = p.Lista.IndexOf(p.SelectedItem));

        public string Title { get; set; }
        public IList<string> Items { get; } = new List<string>();
        public BindingBase ItemDisplayBinding { get; set; }
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public event EventHandler SelectedIndexChanged;

        IList Lista => ItemsSource ?? (IList)Items;

        internal IList<string> Textos =>
            Lista.Cast<object>().Select(o => (ItemsSource != null && ItemDisplayBinding is Binding b ? b.Leer(o) : o)?.ToString()).ToList();

        void Reiniciar()
        {
            if (SelectedIndex >= Lista.Count) SelectedIndex = -1;
            else SelectedItem = SelectedIndex < 0 ? null : Lista[SelectedIndex];
        }

        void IndiceCambiado()
        {
            SelectedItem = SelectedIndex >= 0 && SelectedIndex < Lista.Count ? Lista[SelectedIndex] : null;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : View where T : View
    {
        IList<T> _hijos;
        public IList<T> Children => _hijos ?? (_hijos = new ListaHijos<T>(this));
        internal override IEnumerable<Element> Hijos => Children;
    }

    public class StackLayout : Layout<View> { }
    /// <summary>
    /// Grid here only holds children: unlike Xamarin.Forms it has no RowDefinitions or
    /// ColumnDefinitions and no attached Row and Column properties.
    /// </summary>
    public class Grid : Layout<View> { }
    public class AbsoluteLayout : Layout<View> { }

    [ContentProperty("Content")]
    public class ContentView : View
    {
        View _contenido;
        public View Content { get => _contenido; set => _contenido = Adoptar(_contenido, value); }
        internal override IEnumerable<Element> Hijos => Uno(_contenido);
    }

    public class ScrollView : ContentView { }
    public class Frame : ContentView { }

    /// <summary>
    /// Xamarin.Forms' RefreshView also has a Command that runs when IsRefreshing turns true; this
    /// stub has no Command and only raises Refreshing.
    /// </summary>
    public class RefreshView : ContentView
    {
        public static readonly BindableProperty IsRefreshingProperty =
            BindableProperty.Crear<RefreshView, bool>(nameof(IsRefreshing), false, BindingMode.TwoWay, r => { if (r.IsRefreshing) Activar(r, r.Refreshing); });
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public event EventHandler Refreshing;
        internal void Tocar() { if (IsEnabled) PonerDesdeVista(IsRefreshingProperty, true); }
    }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public event EventHandler Tapped;
        internal void Tocar() => Activar(Parent, Tapped);
    }

    public class ToolbarItem : Element
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Crear<ToolbarItem, ICommand>(nameof(Command));
        /// <summary>
        /// Text and IconImageSource are plain properties in this stub, while Xamarin.Forms backs
        /// both with bindable properties.
        /// </summary>
        public string Text { get; set; }
        public ImageSource IconImageSource { get; set; }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public event EventHandler Clicked;
        internal void Tocar() => Activar(this, Clicked, Command);
    }
}
