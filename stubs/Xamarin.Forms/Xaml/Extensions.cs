// Sustituto de Xamarin.Forms (stubs/): cargador de XAML en tiempo de ejecución (LoadFromXaml, como con XamlCompilationOptions.Skip).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        static readonly Dictionary<string, XElement> _clases = new Dictionary<string, XElement>();
        static readonly HashSet<Assembly> _leidos = new HashSet<Assembly>();

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            XElement raiz;
            lock (_clases)
            {
                var asm = callingType.Assembly;
                // This stub finds a page's XAML by reading every embedded .xaml resource of the
                // assembly once and matching its x:Class, rather than by the resource id that
                // Xamarin.Forms records for each type.
                if (_leidos.Add(asm))
                    foreach (var r in asm.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
                        using (var s = asm.GetManifestResourceStream(r))
                        {
                            var e = XDocument.Load(s).Root;
                            var c = (string)e.Attribute(CargadorXaml.X + "Class");
                            if (c != null) _clases[c] = e;
                        }
                // A missing XAML, like every other error in this stub, raises
                // InvalidOperationException, where Xamarin.Forms raises XamlParseException.
                if (!_clases.TryGetValue(callingType.FullName, out raiz))
                    throw new InvalidOperationException($"No embedded XAML with x:Class=\"{callingType.FullName}\" in {asm.GetName().Name}");
            }
            new CargadorXaml(view, callingType.Assembly, null).Construir(raiz, view);
            return view;
        }
    }

    class CargadorXaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly XNamespace Forms = "http://xamarin.com/schemas/2014/forms";
        static readonly object Nada = new object();
        readonly object _raiz;
        readonly Assembly _asm;
        readonly CargadorXaml _padre;
        readonly Dictionary<string, object> _nombres = new Dictionary<string, object>();

        internal CargadorXaml(object raiz, Assembly asm, CargadorXaml padre)
        {
            _raiz = raiz;
            _asm = asm;
            _padre = padre;
        }

        internal object Construir(XElement e, object o = null)
        {
            var t = o?.GetType() ?? Tipo(e.Name);
            if (o == null)
            {
                if (t == typeof(DataTemplate))
                {
                    var contenido = e.Elements().First();
                    return new DataTemplate(() => new CargadorXaml(_raiz, _asm, this).Construir(contenido));
                }
                var texto = e.HasElements ? "" : e.Value.Trim();
                if (texto != "" && (o = Convertir(texto, t, e)) != Nada) return o;
                var args = e.Element(X + "Arguments");
                o = args != null ? Activator.CreateInstance(t, args.Elements().Select(a => Construir(a)).ToArray()) : Crear(t, e);
            }
            foreach (var a in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                // Attributes with a dot in their name, such as attached properties like Grid.Row,
                // are skipped by this stub, while Xamarin.Forms sets them.
                if (a.Name == X + "Name") Registrar(a.Value, o);
                else if (a.Name.Namespace == XNamespace.None && !a.Name.LocalName.Contains(".")) Asignar(o, a.Name.LocalName, a.Value, e);
            }
            foreach (var h in e.Elements().Where(h => h.Name.Namespace != X))
            {
                var partes = h.Name.LocalName.Split('.');
                if (partes.Length == 1)
                {
                    var cp = t.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
                    Poner(o, cp == null ? null : Propiedad(t, cp), Construir(h), (string)h.Attribute(X + "Key"), h);
                }
                else if (partes[0] == e.Name.LocalName && Propiedad(t, partes[1]) is PropertyInfo p)
                    foreach (var c in h.Elements().ToList())
                        Poner(o, p, Construir(c), (string)c.Attribute(X + "Key"), c);
            }
            return o;
        }

        object Crear(Type t, XElement e)
        {
            if (t.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(t);
            XAttribute Arg(ParameterInfo p) => e.Attribute(char.ToUpper(p.Name[0]) + p.Name.Substring(1));
            var k = t.GetConstructors().First(c => c.GetParameters().All(p => Arg(p) != null));
            return k.Invoke(k.GetParameters().Select(p => Convertir(Arg(p).Value, p.ParameterType, e)).ToArray());
        }

        void Poner(object o, PropertyInfo p, object v, string clave, XElement e)
        {
            if (p != null && clave == null && p.GetSetMethod() != null && (v == null || p.PropertyType.IsInstanceOfType(v)))
                AsignarValor(o, p.Name, v, e);
            else
            {
                var lista = p == null ? o : p.GetValue(o);
                var n = clave == null ? 1 : 2;
                var add = lista.GetType().GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == n
                    && m.GetParameters()[n - 1].ParameterType.IsInstanceOfType(v))
                    ?? throw new InvalidOperationException($"{lista.GetType().Name} takes no {v?.GetType().Name} as content");
                add.Invoke(lista, clave == null ? new[] { v } : new[] { clave, v });
            }
        }

        void Asignar(object o, string nombre, string valor, XElement e)
        {
            if (valor.StartsWith("{}")) valor = valor.Substring(2);
            else if (valor.StartsWith("{"))
            {
                var i = 0;
                AsignarValor(o, nombre, Extension(valor, ref i, e), e);
                return;
            }
            var ev = o.GetType().GetEvent(nombre);
            if (ev == null) AsignarValor(o, nombre, valor, e);
            else
            {
                var m = _raiz.GetType().GetMethod(valor, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? throw new InvalidOperationException($"No method {valor} on {_raiz.GetType().Name} for event {nombre}");
                ev.AddEventHandler(o, Delegate.CreateDelegate(ev.EventHandlerType, _raiz, m));
            }
        }

        void AsignarValor(object o, string nombre, object v, XElement e)
        {
            if (v is BindingBase b)
            {
                var bp = o.GetType().GetField(nombre + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty
                    ?? throw new InvalidOperationException($"No bindable property {nombre} on {o.GetType().Name}");
                ((BindableObject)o).SetBinding(bp, b);
                return;
            }
            // An unknown property, one without a public setter, or a value that does not convert
            // to the property type is dropped silently in this stub, where Xamarin.Forms reports
            // an error.
            var p = Propiedad(o.GetType(), nombre);
            if (p?.GetSetMethod() == null) return;
            var t = p.PropertyType;
            if (v is string s && t != typeof(string) && t != typeof(object)) v = Convertir(s, t, e);
            if (v == null ? !t.IsValueType : t.IsInstanceOfType(v)) p.SetValue(o, v);
        }

        static PropertyInfo Propiedad(Type t, string nombre) => t.GetProperties().FirstOrDefault(p => p.Name == nombre);

        object Convertir(string s, Type t, XElement e)
        {
            if (t == typeof(string) || t == typeof(object)) return s;
            if (t == typeof(Type)) return TipoDe(s, e);
            var c = TypeDescriptor.GetConverter(t);
            try
            {
                return c.CanConvertFrom(typeof(string)) ? c.ConvertFromInvariantString(s) : Nada;
            }
            catch (Exception)
            {
                return Nada;
            }
        }

        Type TipoDe(string s, XElement e)
        {
            var i = s.IndexOf(':');
            return Tipo((i < 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(s.Substring(0, i))) + s.Substring(i + 1));
        }

        Type Tipo(XName n) => TipoEn(n.Namespace, n.LocalName) ?? throw new InvalidOperationException($"Type {n.LocalName} not found in xmlns {n.NamespaceName}");

        Type TipoEn(XNamespace ns, string nombre)
        {
            if (ns == X) return Type.GetType("System." + nombre);
            if (ns == Forms) return typeof(Element).Assembly.GetType("Xamarin.Forms." + nombre);
            var partes = ns.NamespaceName.Substring(ns.NamespaceName.IndexOf(':') + 1).Split(';');
            return (partes.Length > 1 ? Assembly.Load(partes[1].Split('=')[1].Trim()) : _asm).GetType(partes[0].Trim() + "." + nombre);
        }

        void Registrar(string nombre, object o)
        {
            _nombres[nombre] = o;
            if (_padre == null) ((Element)_raiz).RegistrarNombre(nombre, o);
        }

        object Buscar(string nombre) => _nombres.TryGetValue(nombre, out var o) ? o
            : _padre != null ? _padre.Buscar(nombre) : throw new InvalidOperationException($"Can not find the object referenced by `{nombre}`");

        object Recurso(string clave)
        {
            // This stub looks up StaticResource only in the root's Resources and the
            // application's, unlike Xamarin.Forms, which also searches the resources of the
            // enclosing elements.
            foreach (var d in new[] { Propiedad(_raiz.GetType(), "Resources")?.GetValue(_raiz), Application.Current?.Resources }.OfType<ResourceDictionary>())
                if (d.TryGetValue(clave, out var v)) return v;
            throw new InvalidOperationException($"StaticResource not found for key {clave}");
        }

        // {Nombre posicional, Clave=valor, ...}: valores entre comillas simples o extensiones anidadas.
        object Extension(string s, ref int i, XElement e)
        {
            i++;
            var fin = s.IndexOfAny(new[] { ' ', '}' }, i);
            var nombre = s.Substring(i, fin - i);
            i = fin;
            object pos = null;
            var args = new Dictionary<string, object>();
            while (s[i] != '}')
            {
                if (s[i] == ' ' || s[i] == ',') { i++; continue; }
                var v = Token(s, ref i, e, ",=}");
                if (s[i] != '=') pos = v;
                else
                {
                    i++;
                    args[(string)v] = Token(s, ref i, e, ",}");
                }
            }
            i++;
            var j = nombre.IndexOf(':');
            var ns = j < 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(nombre.Substring(0, j));
            nombre = nombre.Substring(j + 1);
            object Arg(string k) => pos ?? (args.TryGetValue(k, out var a) ? a : null);
            if (ns == X && nombre == "Reference") return Buscar((string)Arg("Name"));
            if (ns == Forms && nombre == "StaticResource") return Recurso((string)Arg("Key"));
            // AppThemeBinding always yields the Light value, or Default when no Light is given.
            // This stub ignores Dark and never updates on a theme change, unlike Xamarin.Forms.
            if (ns == Forms && nombre == "AppThemeBinding") return args.TryGetValue("Light", out var luz) ? luz : Arg("Default");
            var t = ns != Forms ? TipoEn(ns, nombre + "Extension") ?? Tipo(ns + nombre)
                : nombre == "Binding" ? typeof(Binding) : nombre == "FontImage" ? typeof(FontImageSource) : Tipo(ns + nombre);
            var o = Activator.CreateInstance(t);
            if (pos != null) AsignarValor(o, t == typeof(Binding) ? "Path" : t.GetCustomAttribute<ContentPropertyAttribute>(true).Name, pos, e);
            foreach (var a in args) AsignarValor(o, a.Key, a.Value, e);
            // ProvideValue gets null here in place of the service provider that Xamarin.Forms
            // passes, so extensions that need one cannot use it.
            return o is IMarkupExtension m ? m.ProvideValue(null) : o;
        }

        object Token(string s, ref int i, XElement e, string fin)
        {
            while (s[i] == ' ') i++;
            if (s[i] == '{') return Extension(s, ref i, e);
            if (s[i] == '\'')
            {
                var c = s.IndexOf('\'', i + 1);
                var q = s.Substring(i + 1, c - i - 1);
                i = c + 1;
                return q;
            }
            var k = s.IndexOfAny(fin.ToCharArray(), i);
            var r = s.Substring(i, k - i).Trim();
            i = k;
            return r;
        }
    }
}
