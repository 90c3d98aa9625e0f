namespace Conforme.Droid.ar.com.prinemex.test {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class DatosCarga {
        
        private System.Guid idField;
        
        private string idExternoField;
        
        private string codigoInterfazField;
        
        private string observacionField;
        
        private System.DateTime fechaField;
        
        private System.Nullable<int> ordenRecorridoField;
        
        private string estadoPorTrazabilidadCargaViajeField;
        
        private string estadoField;
        
        private string codigoEstadoField;
        
        private string comprobanteField;
        
        private string razonSocialRemitenteField;
        
        private string razonSocialDestinatarioField;
        
        private string razonSocialTransportistaField;
        
        private string localidadOrigenField;
        
        private string localidadDestinoField;
        
        private string sucursalNicField;
        
        private int numeroNicField;
        
        private System.Nullable<System.DateTime> fechaEntregaField;
        
        private int bultosField;
        
        private decimal kilosField;
        
        private decimal m3Field;
        
        private System.DateTime fechaActualizacionField;
        
        private string enSucursalField;
        
        private string enSucursalCodigoField;
        
        private string sucursalDestinoCodigoField;
        
        private bool retirarDelRemitenteField;
        
        private bool retiradoDelRemitenteField;
        
        private bool retiraDestinatarioField;
        
        private bool seRedespachaField;
        
        private string domicilioOrigenField;
        
        private string comentarioDomicilioOrigenField;
        
        private string domicilioDestinoField;
        
        private string comentarioDomicilioDestinoField;
        
        private string productoField;
        
        private string productosField;
        
        private string logisticaField;
        
        private string uRLVisualizarImagenField;
        
        private string observacionEntregaField;
        
        private string numeroCuitTransportistaField;

        private string localidadRedespachoField;

        private string domicilioRedespachoField;

        private string comentarioDomicilioRedespachoField;
        
        private string transporteDespachadorField;

        private string despachadorField;

        private string codigoSeguimientoField;

        private decimal valorDeclaradoField;

        private string dadorDeCargaRazonSocialField;

        private string dadorDeCargaRazonCUITField;

        private string tipoDocumentoRemitenteField;

        private long documentoRemitenteField;

        private string tipoDocumentoDestinatarioField;

        private long documentoDestinatarioField;

        private string codigoPostalOrigenField;

        private string codigoPostalDestinoField;

        private string telefonoDomicilioOrigenField;

        private string eMailDomicilioOrigenField;

        private string telefonoDomicilioDestinoField;

        private string eMailDomicilioDestinoField;

        private long documentoContactoDestinoField;

        private string nombreContactoDestinoField;

        private decimal importeContrareembolsoField;
        
        public System.Guid Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string IdExterno {
            get {
                return this.idExternoField;
            }
            set {
                this.idExternoField = value;
            }
        }
        
        public string CodigoInterfaz {
            get {
                return this.codigoInterfazField;
            }
            set {
                this.codigoInterfazField = value;
            }
        }
        
        public string Observacion {
            get {
                return this.observacionField;
            }
            set {
                this.observacionField = value;
            }
        }
        
        public System.DateTime Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> OrdenRecorrido {
            get {
                return this.ordenRecorridoField;
            }
            set {
                this.ordenRecorridoField = value;
            }
        }
        
        public string EstadoPorTrazabilidadCargaViaje {
            get {
                return this.estadoPorTrazabilidadCargaViajeField;
            }
            set {
                this.estadoPorTrazabilidadCargaViajeField = value;
            }
        }
        
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        public string CodigoEstado {
            get {
                return this.codigoEstadoField;
            }
            set {
                this.codigoEstadoField = value;
            }
        }
        
        public string Comprobante {
            get {
                return this.comprobanteField;
            }
            set {
                this.comprobanteField = value;
            }
        }
        
        public string RazonSocialRemitente {
            get {
                return this.razonSocialRemitenteField;
            }
            set {
                this.razonSocialRemitenteField = value;
            }
        }
        
        public string RazonSocialDestinatario {
            get {
                return this.razonSocialDestinatarioField;
            }
            set {
                this.razonSocialDestinatarioField = value;
            }
        }
        
        public string RazonSocialTransportista {
            get {
                return this.razonSocialTransportistaField;
            }
            set {
                this.razonSocialTransportistaField = value;
            }
        }
        
        public string LocalidadOrigen {
            get {
                return this.localidadOrigenField;
            }
            set {
                this.localidadOrigenField = value;
            }
        }
        
        public string LocalidadDestino {
            get {
                return this.localidadDestinoField;
            }
            set {
                this.localidadDestinoField = value;
            }
        }
        
        public string SucursalNic {
            get {
                return this.sucursalNicField;
            }
            set {
                this.sucursalNicField = value;
            }
        }
        
        public int NumeroNic {
            get {
                return this.numeroNicField;
            }
            set {
                this.numeroNicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FechaEntrega {
            get {
                return this.fechaEntregaField;
            }
            set {
                this.fechaEntregaField = value;
            }
        }
        
        public int Bultos {
            get {
                return this.bultosField;
            }
            set {
                this.bultosField = value;
            }
        }
        
        public decimal Kilos {
            get {
                return this.kilosField;
            }
            set {
                this.kilosField = value;
            }
        }
        
        public decimal M3 {
            get {
                return this.m3Field;
            }
            set {
                this.m3Field = value;
            }
        }
        
        public System.DateTime FechaActualizacion {
            get {
                return this.fechaActualizacionField;
            }
            set {
                this.fechaActualizacionField = value;
            }
        }
        
        public string EnSucursal {
            get {
                return this.enSucursalField;
            }
            set {
                this.enSucursalField = value;
            }
        }
        
        public string EnSucursalCodigo {
            get {
                return this.enSucursalCodigoField;
            }
            set {
                this.enSucursalCodigoField = value;
            }
        }
        
        public string SucursalDestinoCodigo {
            get {
                return this.sucursalDestinoCodigoField;
            }
            set {
                this.sucursalDestinoCodigoField = value;
            }
        }
        
        public bool RetirarDelRemitente {
            get {
                return this.retirarDelRemitenteField;
            }
            set {
                this.retirarDelRemitenteField = value;
            }
        }
        
        public bool RetiradoDelRemitente {
            get {
                return this.retiradoDelRemitenteField;
            }
            set {
                this.retiradoDelRemitenteField = value;
            }
        }
        
        public bool RetiraDestinatario {
            get {
                return this.retiraDestinatarioField;
            }
            set {
                this.retiraDestinatarioField = value;
            }
        }
        
        public bool SeRedespacha {
            get {
                return this.seRedespachaField;
            }
            set {
                this.seRedespachaField = value;
            }
        }
        
        public string DomicilioOrigen {
            get {
                return this.domicilioOrigenField;
            }
            set {
                this.domicilioOrigenField = value;
            }
        }
        
        public string ComentarioDomicilioOrigen {
            get {
                return this.comentarioDomicilioOrigenField;
            }
            set {
                this.comentarioDomicilioOrigenField = value;
            }
        }
        
        public string DomicilioDestino {
            get {
                return this.domicilioDestinoField;
            }
            set {
                this.domicilioDestinoField = value;
            }
        }
        
        public string ComentarioDomicilioDestino {
            get {
                return this.comentarioDomicilioDestinoField;
            }
            set {
                this.comentarioDomicilioDestinoField = value;
            }
        }
        
        public string Producto {
            get {
                return this.productoField;
            }
            set {
                this.productoField = value;
            }
        }
        
        public string Productos {
            get {
                return this.productosField;
            }
            set {
                this.productosField = value;
            }
        }
        
        public string Logistica {
            get {
                return this.logisticaField;
            }
            set {
                this.logisticaField = value;
            }
        }
        
        public string URLVisualizarImagen {
            get {
                return this.uRLVisualizarImagenField;
            }
            set {
                this.uRLVisualizarImagenField = value;
            }
        }
        
        public string ObservacionEntrega {
            get {
                return this.observacionEntregaField;
            }
            set {
                this.observacionEntregaField = value;
            }
        }
        
        public string NumeroCuitTransportista {
            get {
                return this.numeroCuitTransportistaField;
            }
            set {
                this.numeroCuitTransportistaField = value;
            }
        }

        public string LocalidadRedespacho {
            get {
                return this.localidadRedespachoField;
            }
            set {
                this.localidadRedespachoField = value;
            }
        }

        public string DomicilioRedespacho {
            get {
                return this.domicilioRedespachoField;
            }
            set {
                this.domicilioRedespachoField = value;
            }
        }

        public string ComentarioDomicilioRedespacho {
            get {
                return this.comentarioDomicilioRedespachoField;
            }
            set {
                this.comentarioDomicilioRedespachoField = value;
            }
        }
        
        public string TransporteDespachador {
            get {
                return this.transporteDespachadorField;
            }
            set {
                this.transporteDespachadorField = value;
            }
        }
        
        public string Despachador {
            get {
                return this.despachadorField;
            }
            set {
                this.despachadorField = value;
            }
        }
        
        public string CodigoSeguimiento {
            get {
                return this.codigoSeguimientoField;
            }
            set {
                this.codigoSeguimientoField = value;
            }
        }
        
        public decimal ValorDeclarado {
            get {
                return this.valorDeclaradoField;
            }
            set {
                this.valorDeclaradoField = value;
            }
        }
        
        public string DadorDeCargaRazonSocial {
            get {
                return this.dadorDeCargaRazonSocialField;
            }
            set {
                this.dadorDeCargaRazonSocialField = value;
            }
        }
        
        public string DadorDeCargaRazonCUIT {
            get {
                return this.dadorDeCargaRazonCUITField;
            }
            set {
                this.dadorDeCargaRazonCUITField = value;
            }
        }

        public string TipoDocumentoRemitente {
            get {
                return this.tipoDocumentoRemitenteField;
            }
            set {
                this.tipoDocumentoRemitenteField = value;
            }
        }

        public long DocumentoRemitente {
            get {
                return this.documentoRemitenteField;
            }
            set {
                this.documentoRemitenteField = value;
            }
        }

        public string TipoDocumentoDestinatario {
            get {
                return this.tipoDocumentoDestinatarioField;
            }
            set {
                this.tipoDocumentoDestinatarioField = value;
            }
        }

        public long DocumentoDestinatario {
            get {
                return this.documentoDestinatarioField;
            }
            set {
                this.documentoDestinatarioField = value;
            }
        }

        public string CodigoPostalOrigen {
            get {
                return this.codigoPostalOrigenField;
            }
            set {
                this.codigoPostalOrigenField = value;
            }
        }

        public string CodigoPostalDestino {
            get {
                return this.codigoPostalDestinoField;
            }
            set {
                this.codigoPostalDestinoField = value;
            }
        }

        public string TelefonoDomicilioOrigen {
            get {
                return this.telefonoDomicilioOrigenField;
            }
            set {
                this.telefonoDomicilioOrigenField = value;
            }
        }

        public string EMailDomicilioOrigen {
            get {
                return this.eMailDomicilioOrigenField;
            }
            set {
                this.eMailDomicilioOrigenField = value;
            }
        }

        public string TelefonoDomicilioDestino {
            get {
                return this.telefonoDomicilioDestinoField;
            }
            set {
                this.telefonoDomicilioDestinoField = value;
            }
        }

        public string EMailDomicilioDestino {
            get {
                return this.eMailDomicilioDestinoField;
            }
            set {
                this.eMailDomicilioDestinoField = value;
            }
        }
        
        public long DocumentoContactoDestino {
            get {
                return this.documentoContactoDestinoField;
            }
            set {
                this.documentoContactoDestinoField = value;
            }
        }
        
        public string NombreContactoDestino {
            get {
                return this.nombreContactoDestinoField;
            }
            set {
                this.nombreContactoDestinoField = value;
            }
        }
        
        public decimal ImporteContrareembolso {
            get {
                return this.importeContrareembolsoField;
            }
            set {
                this.importeContrareembolsoField = value;
            }
        }

    }
}
