// Sustituto de Xamarin.Forms (stubs/): extensiones de marcado propias de la aplicación ({local:ImageResource ...}).
using System;

namespace Xamarin.Forms.Xaml
{
    public interface IMarkupExtension
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }
}
