// Sustituto de Xamarin.Forms (stubs/): páginas, navegación, pestañas y la aplicación.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;

namespace Xamarin.Forms
{
    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Crear<Page, string>(nameof(Title));
        IList<ToolbarItem> _herramientas;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ImageSource IconImageSource { get; set; }
        public IList<ToolbarItem> ToolbarItems => _herramientas ?? (_herramientas = new ListaHijos<ToolbarItem>(this));
        public INavigation Navigation => new Navegador(this);
        internal bool Mostrada { get; private set; }
        internal override IEnumerable<Element> Hijos => ToolbarItems;

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => false;
        public bool SendBackButtonPressed() => OnBackButtonPressed();

        internal virtual void SendAppearing()
        {
            if (Mostrada) return;
            Mostrada = true;
            OnAppearing();
        }

        internal virtual void SendDisappearing()
        {
            if (!Mostrada) return;
            Mostrada = false;
            OnDisappearing();
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            // The task completes at once after a line is written. In Xamarin.Forms it completes
            // only when the user dismisses the dialog.
            Telefono.Mostrar("[alerta] " + Titulo(title) + message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The answer is typed text, and only "si" (after trimming and lowercasing) counts as
        /// accept. Unlike Xamarin.Forms, the accept and cancel labels are never shown.
        /// </summary>
        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel) =>
            (await Telefono.Preguntar($"[pregunta] {Titulo(title)}{message} (si/no)"))?.Trim().ToLowerInvariant() == "si";

        static string Titulo(string titulo) => string.IsNullOrEmpty(titulo) ? "" : titulo + ": ";
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        View _contenido;
        public View Content { get => _contenido; set => _contenido = Adoptar(_contenido, value); }
        internal override IEnumerable<Element> Hijos => Uno(_contenido).Concat(base.Hijos);
    }

    public interface INavigation
    {
        Task PushAsync(Page page);
        Task<Page> PopAsync();
    }

    sealed class Navegador : INavigation
    {
        readonly Element _pagina;
        internal Navegador(Element pagina) => _pagina = pagina;

        NavigationPage Pila
        {
            get
            {
                for (var e = _pagina; e != null; e = e.Parent) if (e is NavigationPage n) return n;
                throw new InvalidOperationException("PushAsync y PopAsync necesitan una NavigationPage.");
            }
        }

        public Task PushAsync(Page page) => Pila.PushAsync(page);
        public Task<Page> PopAsync() => Pila.PopAsync();
    }

    public class NavigationPage : Page
    {
        readonly List<Page> _pila = new List<Page>();

        public NavigationPage(Page root) => PushAsync(root);

        public Page CurrentPage => _pila.LastOrDefault();
        internal override IEnumerable<Element> Hijos => _pila;

        public Task PushAsync(Page page)
        {
            var viejo = CurrentPage;
            _pila.Add(page);
            page.Parent = this;
            if (Mostrada) { viejo?.SendDisappearing(); page.SendAppearing(); }
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            if (_pila.Count < 2) return Task.FromResult<Page>(null);
            var quitada = CurrentPage;
            _pila.Remove(quitada);
            if (Mostrada) { quitada.SendDisappearing(); CurrentPage.SendAppearing(); }
            return Task.FromResult(quitada);
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true) return true;
            if (_pila.Count < 2) return false;
            PopAsync();
            return true;
        }

        internal override void SendAppearing() { base.SendAppearing(); CurrentPage?.SendAppearing(); }
        internal override void SendDisappearing() { CurrentPage?.SendDisappearing(); base.SendDisappearing(); }
    }

    public interface IConfigPlatform { }

    public interface IPlatformElementConfiguration<out TPlatform, out TElement> where TPlatform : IConfigPlatform where TElement : Element
    {
        TElement Element { get; }
    }

    sealed class Configuracion<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement> where TPlatform : IConfigPlatform where TElement : Element
    {
        internal Configuracion(TElement elemento) => Element = elemento;
        public TElement Element { get; }
    }

    [ContentProperty("Children")]
    public class TabbedPage : Page
    {
        IList<Page> _hijos;
        Page _actual;

        public IList<Page> Children => _hijos ?? (_hijos = new ListaHijos<Page>(this, p => { if (_actual == null) CurrentPage = p; }));
        internal override IEnumerable<Element> Hijos => Children;

        public Page CurrentPage
        {
            get => _actual;
            set
            {
                if (_actual == value) return;
                var viejo = _actual;
                _actual = value;
                OnPropertyChanged();
                if (Mostrada) { viejo?.SendDisappearing(); value?.SendAppearing(); }
            }
        }

        public IPlatformElementConfiguration<T, TabbedPage> On<T>() where T : IConfigPlatform => new Configuracion<T, TabbedPage>(this);

        protected override bool OnBackButtonPressed() => _actual?.SendBackButtonPressed() ?? false;

        internal override void SendAppearing()
        {
            base.SendAppearing();
            if (_actual == null && Children.Count > 0) CurrentPage = Children[0];
            _actual?.SendAppearing();
        }

        internal override void SendDisappearing() { _actual?.SendDisappearing(); base.SendDisappearing(); }
    }

    public class Application : Element
    {
        Page _principal;

        public Application() => Current = this;

        public static Application Current { get; set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        internal bool Iniciada { get; private set; }

        public Page MainPage
        {
            get => _principal;
            set
            {
                var viejo = _principal;
                _principal = value;
                if (value != null) value.Parent = this;
                if (Iniciada) { viejo?.SendDisappearing(); value?.SendAppearing(); }
            }
        }

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        internal void SendStart()
        {
            Iniciada = true;
            OnStart();
            _principal?.SendAppearing();
        }

        internal void SendSleep() => OnSleep();
        internal void SendResume() => OnResume();
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class Android : IConfigPlatform { }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    public enum ToolbarPlacement { Default, Top, Bottom }

    public static class TabbedPage
    {
        /// <summary>
        /// The value is ignored and the config is returned unchanged. Xamarin.Forms stores the
        /// placement on the page, which can, for example, move the tabs to the bottom.
        /// </summary>
        public static IPlatformElementConfiguration<Android, global::Xamarin.Forms.TabbedPage> SetToolbarPlacement(
            this IPlatformElementConfiguration<Android, global::Xamarin.Forms.TabbedPage> config, ToolbarPlacement value) => config;
    }
}
