/*
 * Data model for one carga as the service returns it. It holds the sender and recipient, the
 * origin, destination and redispatch addresses, the traceability state, the confirmation code and
 * comment, pickup and redispatch flags, the recipient's contact data and an optional place in the
 * route.
 */
using System;

namespace Conforme.Models
{
    public class Carga
    {
        public Guid Id { get; set; }
        public int NumeroNic { get; set; }
        public string RazonSocialRemitente { get; set; }
        public string LocalidadOrigen { get; set; }
        public string DomicilioOrigen { get; set; }
        public string ComentarioDomicilioOrigen { get; set; }
        public string RazonSocialDestinatario { get; set; }
        public string LocalidadDestino { get; set; }
        public string DomicilioDestino { get; set; }
        public string ComentarioDomicilioDestino { get; set; }
        public string Producto { get; set; }
        public string EstadoPorTrazabilidadCargaViaje { get; set; }
        public bool RetirarDelRemitente { get; set; }
        public bool RetiradoDelRemitente { get; set; }
        public bool RetiraDestinatario { get; set; }
        public string DocumentosAsociados { get; set; }
        public int Bultos { get; set; }
        public DateTime Fecha { get; set; }
        public string ComentarioConforme { get; set; }
        public string CodigoEstado { get; set; }
        public string Logistica { get; set; }
        public bool SeRedespacha { get; set; }
        public string TransporteDespachador { get; set; }
        public string Despachador { get; set; }
        public string LocalidadRedespacho { get; set; }
        public string DomicilioRedespacho { get; set; }
        public string ComentarioDomicilioRedespacho { get; set; }
        public string Productos { get; set; }
        public long DocumentoContactoDestino { get; set; }
        public string NombreContactoDestino { get; set; }
        public string TelContactoDestino { get; set; }
        /// <summary>
        /// Null when the carga has no place in a route. MostrarOrdenRuteo derives from it:
        /// OrdenRecorrido = 3 gives true, and null gives false.
        /// </summary>
        public int? OrdenRecorrido { get; set; }
        public bool MostrarOrdenRuteo => OrdenRecorrido.HasValue;
    }
}
