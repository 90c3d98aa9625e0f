namespace Conforme.Droid.ar.com.prinemex.preproduccion {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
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
        
        /// <remarks/>
        public System.Guid Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string IdExterno {
            get {
                return this.idExternoField;
            }
            set {
                this.idExternoField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoInterfaz {
            get {
                return this.codigoInterfazField;
            }
            set {
                this.codigoInterfazField = value;
            }
        }
        
        /// <remarks/>
        public string Observacion {
            get {
                return this.observacionField;
            }
            set {
                this.observacionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> OrdenRecorrido {
            get {
                return this.ordenRecorridoField;
            }
            set {
                this.ordenRecorridoField = value;
            }
        }
        
        /// <remarks/>
        public string EstadoPorTrazabilidadCargaViaje {
            get {
                return this.estadoPorTrazabilidadCargaViajeField;
            }
            set {
                this.estadoPorTrazabilidadCargaViajeField = value;
            }
        }
        
        /// <remarks/>
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoEstado {
            get {
                return this.codigoEstadoField;
            }
            set {
                this.codigoEstadoField = value;
            }
        }
        
        /// <remarks/>
        public string Comprobante {
            get {
                return this.comprobanteField;
            }
            set {
                this.comprobanteField = value;
            }
        }
        
        /// <remarks/>
        public string RazonSocialRemitente {
            get {
                return this.razonSocialRemitenteField;
            }
            set {
                this.razonSocialRemitenteField = value;
            }
        }
        
        /// <remarks/>
        public string RazonSocialDestinatario {
            get {
                return this.razonSocialDestinatarioField;
            }
            set {
                this.razonSocialDestinatarioField = value;
            }
        }
        
        /// <remarks/>
        public string RazonSocialTransportista {
            get {
                return this.razonSocialTransportistaField;
            }
            set {
                this.razonSocialTransportistaField = value;
            }
        }
        
        /// <remarks/>
        public string LocalidadOrigen {
            get {
                return this.localidadOrigenField;
            }
            set {
                this.localidadOrigenField = value;
            }
        }
        
        /// <remarks/>
        public string LocalidadDestino {
            get {
                return this.localidadDestinoField;
            }
            set {
                this.localidadDestinoField = value;
            }
        }
        
        /// <remarks/>
        public string SucursalNic {
            get {
                return this.sucursalNicField;
            }
            set {
                this.sucursalNicField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroNic {
            get {
                return this.numeroNicField;
            }
            set {
                this.numeroNicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FechaEntrega {
            get {
                return this.fechaEntregaField;
            }
            set {
                this.fechaEntregaField = value;
            }
        }
        
        /// <remarks/>
        public int Bultos {
            get {
                return this.bultosField;
            }
            set {
                this.bultosField = value;
            }
        }
        
        /// <remarks/>
        public decimal Kilos {
            get {
                return this.kilosField;
            }
            set {
                this.kilosField = value;
            }
        }
        
        /// <remarks/>
        public decimal M3 {
            get {
                return this.m3Field;
            }
            set {
                this.m3Field = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaActualizacion {
            get {
                return this.fechaActualizacionField;
            }
            set {
                this.fechaActualizacionField = value;
            }
        }
        
        /// <remarks/>
        public string EnSucursal {
            get {
                return this.enSucursalField;
            }
            set {
                this.enSucursalField = value;
            }
        }
        
        /// <remarks/>
        public string EnSucursalCodigo {
            get {
                return this.enSucursalCodigoField;
            }
            set {
                this.enSucursalCodigoField = value;
            }
        }
        
        /// <remarks/>
        public string SucursalDestinoCodigo {
            get {
                return this.sucursalDestinoCodigoField;
            }
            set {
                this.sucursalDestinoCodigoField = value;
            }
        }
        
        /// <remarks/>
        public bool RetirarDelRemitente {
            get {
                return this.retirarDelRemitenteField;
            }
            set {
                this.retirarDelRemitenteField = value;
            }
        }
        
        /// <remarks/>
        public bool RetiradoDelRemitente {
            get {
                return this.retiradoDelRemitenteField;
            }
            set {
                this.retiradoDelRemitenteField = value;
            }
        }
        
        /// <remarks/>
        public bool RetiraDestinatario {
            get {
                return this.retiraDestinatarioField;
            }
            set {
                this.retiraDestinatarioField = value;
            }
        }
        
        /// <remarks/>
        public bool SeRedespacha {
            get {
                return this.seRedespachaField;
            }
            set {
                this.seRedespachaField = value;
            }
        }
        
        /// <remarks/>
        public string DomicilioOrigen {
            get {
                return this.domicilioOrigenField;
            }
            set {
                this.domicilioOrigenField = value;
            }
        }
        
        /// <remarks/>
        public string ComentarioDomicilioOrigen {
            get {
                return this.comentarioDomicilioOrigenField;
            }
            set {
                this.comentarioDomicilioOrigenField = value;
            }
        }
        
        /// <remarks/>
        public string DomicilioDestino {
            get {
                return this.domicilioDestinoField;
            }
            set {
                this.domicilioDestinoField = value;
            }
        }
        
        /// <remarks/>
        public string ComentarioDomicilioDestino {
            get {
                return this.comentarioDomicilioDestinoField;
            }
            set {
                this.comentarioDomicilioDestinoField = value;
            }
        }
        
        /// <remarks/>
        public string Producto {
            get {
                return this.productoField;
            }
            set {
                this.productoField = value;
            }
        }
        
        /// <remarks/>
        public string Productos {
            get {
                return this.productosField;
            }
            set {
                this.productosField = value;
            }
        }
        
        /// <remarks/>
        public string Logistica {
            get {
                return this.logisticaField;
            }
            set {
                this.logisticaField = value;
            }
        }
        
        /// <remarks/>
        public string URLVisualizarImagen {
            get {
                return this.uRLVisualizarImagenField;
            }
            set {
                this.uRLVisualizarImagenField = value;
            }
        }
        
        /// <remarks/>
        public string ObservacionEntrega {
            get {
                return this.observacionEntregaField;
            }
            set {
                this.observacionEntregaField = value;
            }
        }
        
        /// <remarks/>
        public string NumeroCuitTransportista {
            get {
                return this.numeroCuitTransportistaField;
            }
            set {
                this.numeroCuitTransportistaField = value;
            }
        }
        
        /// <remarks/>
        public string LocalidadRedespacho {
            get {
                return this.localidadRedespachoField;
            }
            set {
                this.localidadRedespachoField = value;
            }
        }
        
        /// <remarks/>
        public string DomicilioRedespacho {
            get {
                return this.domicilioRedespachoField;
            }
            set {
                this.domicilioRedespachoField = value;
            }
        }
        
        /// <remarks/>
        public string ComentarioDomicilioRedespacho {
            get {
                return this.comentarioDomicilioRedespachoField;
            }
            set {
                this.comentarioDomicilioRedespachoField = value;
            }
        }
        
        /// <remarks/>
        public string TransporteDespachador {
            get {
                return this.transporteDespachadorField;
            }
            set {
                this.transporteDespachadorField = value;
            }
        }
        
        /// <remarks/>
        public string Despachador {
            get {
                return this.despachadorField;
            }
            set {
                this.despachadorField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoSeguimiento {
            get {
                return this.codigoSeguimientoField;
            }
            set {
                this.codigoSeguimientoField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorDeclarado {
            get {
                return this.valorDeclaradoField;
            }
            set {
                this.valorDeclaradoField = value;
            }
        }
        
        /// <remarks/>
        public string DadorDeCargaRazonSocial {
            get {
                return this.dadorDeCargaRazonSocialField;
            }
            set {
                this.dadorDeCargaRazonSocialField = value;
            }
        }
        
        /// <remarks/>
        public string DadorDeCargaRazonCUIT {
            get {
                return this.dadorDeCargaRazonCUITField;
            }
            set {
                this.dadorDeCargaRazonCUITField = value;
            }
        }
        
        /// <remarks/>
        public string TipoDocumentoRemitente {
            get {
                return this.tipoDocumentoRemitenteField;
            }
            set {
                this.tipoDocumentoRemitenteField = value;
            }
        }
        
        /// <remarks/>
        public long DocumentoRemitente {
            get {
                return this.documentoRemitenteField;
            }
            set {
                this.documentoRemitenteField = value;
            }
        }
        
        /// <remarks/>
        public string TipoDocumentoDestinatario {
            get {
                return this.tipoDocumentoDestinatarioField;
            }
            set {
                this.tipoDocumentoDestinatarioField = value;
            }
        }
        
        /// <remarks/>
        public long DocumentoDestinatario {
            get {
                return this.documentoDestinatarioField;
            }
            set {
                this.documentoDestinatarioField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoPostalOrigen {
            get {
                return this.codigoPostalOrigenField;
            }
            set {
                this.codigoPostalOrigenField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoPostalDestino {
            get {
                return this.codigoPostalDestinoField;
            }
            set {
                this.codigoPostalDestinoField = value;
            }
        }
        
        /// <remarks/>
        public string TelefonoDomicilioOrigen {
            get {
                return this.telefonoDomicilioOrigenField;
            }
            set {
                this.telefonoDomicilioOrigenField = value;
            }
        }
        
        /// <remarks/>
        public string EMailDomicilioOrigen {
            get {
                return this.eMailDomicilioOrigenField;
            }
            set {
                this.eMailDomicilioOrigenField = value;
            }
        }
        
        /// <remarks/>
        public string TelefonoDomicilioDestino {
            get {
                return this.telefonoDomicilioDestinoField;
            }
            set {
                this.telefonoDomicilioDestinoField = value;
            }
        }
        
        /// <remarks/>
        public string EMailDomicilioDestino {
            get {
                return this.eMailDomicilioDestinoField;
            }
            set {
                this.eMailDomicilioDestinoField = value;
            }
        }
        
        /// <remarks/>
        public long DocumentoContactoDestino {
            get {
                return this.documentoContactoDestinoField;
            }
            set {
                this.documentoContactoDestinoField = value;
            }
        }
        
        /// <remarks/>
        public string NombreContactoDestino {
            get {
                return this.nombreContactoDestinoField;
            }
            set {
                this.nombreContactoDestinoField = value;
            }
        }
        
        /// <remarks/>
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
