// Sustituto de Rg.Plugins.Popup (stubs/): páginas emergentes sobre la página actual, en una pila.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

[assembly: InternalsVisibleTo("Dispositivo")]
[assembly: InternalsVisibleTo("Conforme.Tests")]

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage { }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        internal static readonly List<PopupPage> Ventanas = new List<PopupPage>();

        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            // The animate flag is ignored and the task is already complete. Rg.Plugins.Popup
            // finishes only after the popup has animated in.
            Ventanas.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            if (Ventanas.Count == 0) throw new InvalidOperationException("No hay ventanas emergentes para cerrar.");
            var page = Ventanas[Ventanas.Count - 1];
            Ventanas.RemoveAt(Ventanas.Count - 1);
            page.SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
