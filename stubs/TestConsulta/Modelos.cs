// Sustituto del servicio web TestConsulta de la empresa (stubs/): los tipos que viajan en los mensajes SOAP.
using System.Xml.Serialization;

namespace TestConsulta;

public static class Ns
{
    public const string Web = "http://microsoft.com/webservices/";
}

[XmlType(Namespace = Ns.Web)]
public enum EstadoPeticion { OK, ConErrores, ConObservaciones }

[XmlType(Namespace = Ns.Web)]
public class RespuestaPeticion
{
    public EstadoPeticion Estado { get; set; }
    public string Mensaje { get; set; }

    public static T Con<T>(EstadoPeticion estado, string mensaje) where T : RespuestaPeticion, new() => new T { Estado = estado, Mensaje = mensaje };
}

[XmlType(Namespace = Ns.Web)]
public class RespuestaDatosCarga : RespuestaPeticion
{
    public DatosCarga[] DatosCarga { get; set; }
}

[XmlType(Namespace = Ns.Web)]
public class RespuestaViajesDeDistribucion : RespuestaPeticion
{
    public DatosViajesDeDistribucion[] DatosViajesDeDistribucion { get; set; }
}

[XmlType(Namespace = Ns.Web)]
public class RespuestaURLRuteo : RespuestaPeticion
{
    public string URLRuteoDelViaje { get; set; }
}

[XmlType(Namespace = Ns.Web)]
public class EstadoCargaViewModel
{
    public string IdExterno { get; set; }
    public string Descripcion { get; set; }
}

[XmlType(Namespace = Ns.Web)]
public class DatosViajesDeDistribucion
{
    public Guid Id { get; set; }
    public int Numero { get; set; }
    public DateTime Fecha { get; set; }
    public string Filial { get; set; }
    public string Comentario { get; set; }
    [XmlIgnore] public string Chofer { get; set; }
    [XmlIgnore] public int Dias { get; set; }
}

public class Usuario
{
    public string Nombre { get; set; }
    public string Password { get; set; }
    public string Rol { get; set; }
    public bool Escritorio { get; set; }
}

[XmlType(Namespace = Ns.Web)]
public class DatosCarga
{
    public Guid Id { get; set; }
    public string Observacion { get; set; }
    public DateTime Fecha { get; set; }
    [XmlElement(IsNullable = true)] public int? OrdenRecorrido { get; set; }
    public string EstadoPorTrazabilidadCargaViaje { get; set; }
    public string Estado { get; set; }
    public string CodigoEstado { get; set; }
    public string RazonSocialRemitente { get; set; }
    public string RazonSocialDestinatario { get; set; }
    public string LocalidadOrigen { get; set; }
    public string LocalidadDestino { get; set; }
    public string SucursalNic { get; set; }
    public int NumeroNic { get; set; }
    public int Bultos { get; set; }
    public DateTime FechaActualizacion { get; set; }
    public bool RetirarDelRemitente { get; set; }
    public bool RetiradoDelRemitente { get; set; }
    public bool RetiraDestinatario { get; set; }
    public bool SeRedespacha { get; set; }
    public string DomicilioOrigen { get; set; }
    public string DomicilioDestino { get; set; }
    public string ComentarioDomicilioDestino { get; set; }
    public string Producto { get; set; }
    public string Productos { get; set; }
    public string Logistica { get; set; }
    public string ObservacionEntrega { get; set; }
    public string LocalidadRedespacho { get; set; }
    public string DomicilioRedespacho { get; set; }
    public string TransporteDespachador { get; set; }
    public string Despachador { get; set; }
    public string CodigoSeguimiento { get; set; }
    public string TelefonoDomicilioDestino { get; set; }
    public long DocumentoContactoDestino { get; set; }
    public string NombreContactoDestino { get; set; }
    [XmlIgnore] public Guid Viaje { get; set; }
    [XmlIgnore] public string CodigoDeBarras { get; set; }
    [XmlIgnore] public bool ValidarEntregas { get; set; }
    [XmlIgnore] public int Dias { get; set; }
    [XmlIgnore] public int? DiasConforme { get; set; }
    [XmlIgnore] public bool Conformada => !string.IsNullOrEmpty(CodigoEstado);

    public DatosCarga Copia() => (DatosCarga)MemberwiseClone();
}
