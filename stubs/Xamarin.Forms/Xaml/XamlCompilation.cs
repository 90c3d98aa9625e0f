// Sustituto de Xamarin.Forms (stubs/): [XamlCompilation], que aquí se lee y se descarta (el XAML se carga en tiempo de ejecución).
using System;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Module)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { }
    }
}
