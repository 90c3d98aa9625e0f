namespace Conforme.Droid.ar.com.prinemex.preproduccion {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TestConsultaSoap", Namespace="http://microsoft.com/webservices/")]
    public class TestConsulta : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public TestConsulta() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["TestConsultaUrl"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "https://preproduccion.prinemex.com.ar/TestConsulta.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ControlarUsuario", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ControlarUsuario(string usuario, string password) {
            object[] results = this.Invoke("ControlarUsuario", new object[] {
                        usuario,
                        password});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerViajesPorChofer", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaViajesDeDistribucion ObtenerViajesPorChofer(string usuario, string password) {
            object[] results = this.Invoke("ObtenerViajesPorChofer", new object[] {
                        usuario,
                        password});
            return ((RespuestaViajesDeDistribucion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerCargasPorViaje", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaDatosCarga ObtenerCargasPorViaje(string usuario, string password, string soloCargasConformadas, string idViaje) {
            object[] results = this.Invoke("ObtenerCargasPorViaje", new object[] {
                        usuario,
                        password,
                        soloCargasConformadas,
                        idViaje});
            return ((RespuestaDatosCarga)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerCargaPorNIC", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaDatosCarga ObtenerCargaPorNIC(string usuario, string password, string codigoDeBarras) {
            object[] results = this.Invoke("ObtenerCargaPorNIC", new object[] {
                        usuario,
                        password,
                        codigoDeBarras});
            return ((RespuestaDatosCarga)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerCargaPorCodigoSeguimiento", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaDatosCarga ObtenerCargaPorCodigoSeguimiento(string usuario, string password, string codigoSeguimiento) {
            object[] results = this.Invoke("ObtenerCargaPorCodigoSeguimiento", new object[] {
                        usuario,
                        password,
                        codigoSeguimiento});
            return ((RespuestaDatosCarga)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerCargaPorSucursalYNumero", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaDatosCarga ObtenerCargaPorSucursalYNumero(string usuario, string password, string sucursal, int numero) {
            object[] results = this.Invoke("ObtenerCargaPorSucursalYNumero", new object[] {
                        usuario,
                        password,
                        sucursal,
                        numero});
            return ((RespuestaDatosCarga)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ConformarCargaAEntregar", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaPeticion ConformarCargaAEntregar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme) {
            object[] results = this.Invoke("ConformarCargaAEntregar", new object[] {
                        usuario,
                        password,
                        idCarga,
                        codigoEstado,
                        comentarioConforme});
            return ((RespuestaPeticion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ConformarCargaARetirar", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaPeticion ConformarCargaARetirar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme) {
            object[] results = this.Invoke("ConformarCargaARetirar", new object[] {
                        usuario,
                        password,
                        idCarga,
                        codigoEstado,
                        comentarioConforme});
            return ((RespuestaPeticion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ConformarCargaARedespachar", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaPeticion ConformarCargaARedespachar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme) {
            object[] results = this.Invoke("ConformarCargaARedespachar", new object[] {
                        usuario,
                        password,
                        idCarga,
                        codigoEstado,
                        comentarioConforme});
            return ((RespuestaPeticion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerEstados", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EstadoCargaViewModel[] ObtenerEstados() {
            object[] results = this.Invoke("ObtenerEstados", new object[0]);
            return ((EstadoCargaViewModel[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerEstadosARedespachar", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EstadoCargaViewModel[] ObtenerEstadosARedespachar() {
            object[] results = this.Invoke("ObtenerEstadosARedespachar", new object[0]);
            return ((EstadoCargaViewModel[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ImportarImagenConformeDeCarga", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaPeticion ImportarImagenConformeDeCarga(string usuario, string password, string idCarga, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] archivo, string nombreArchivo) {
            object[] results = this.Invoke("ImportarImagenConformeDeCarga", new object[] {
                        usuario,
                        password,
                        idCarga,
                        archivo,
                        nombreArchivo});
            return ((RespuestaPeticion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ImportarFirmaDigitalConformeDeCarga", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaPeticion ImportarFirmaDigitalConformeDeCarga(string usuario, string password, string idCarga, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] archivo, string nombreArchivo) {
            object[] results = this.Invoke("ImportarFirmaDigitalConformeDeCarga", new object[] {
                        usuario,
                        password,
                        idCarga,
                        archivo,
                        nombreArchivo});
            return ((RespuestaPeticion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ActualizarGeolocalizacionPorUnidad", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaPeticion ActualizarGeolocalizacionPorUnidad(string usuario, string password, string latitud, string longitud, string fecha, double velocidad, string idViaje) {
            object[] results = this.Invoke("ActualizarGeolocalizacionPorUnidad", new object[] {
                        usuario,
                        password,
                        latitud,
                        longitud,
                        fecha,
                        velocidad,
                        idViaje});
            return ((RespuestaPeticion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/ObtenerURLRuteoDelViajePorChofer", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaURLRuteo ObtenerURLRuteoDelViajePorChofer(string usuario, string password, string idViaje) {
            object[] results = this.Invoke("ObtenerURLRuteoDelViajePorChofer", new object[] {
                        usuario,
                        password,
                        idViaje});
            return ((RespuestaURLRuteo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://microsoft.com/webservices/CorrespondeValidarEntregas", RequestNamespace="http://microsoft.com/webservices/", ResponseNamespace="http://microsoft.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CorrespondeValidarEntregas(string idCarga) {
            object[] results = this.Invoke("CorrespondeValidarEntregas", new object[] {
                        idCarga});
            return ((bool)(results[0]));
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class RespuestaPeticion {
        
        private EstadoPeticion estadoField;
        
        private string mensajeField;
        
        /// <remarks/>
        public EstadoPeticion Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        /// <remarks/>
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class RespuestaDatosCarga {
        
        private EstadoPeticion estadoField;
        
        private string mensajeField;
        
        private DatosCarga[] datosCargaField;
        
        /// <remarks/>
        public EstadoPeticion Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        /// <remarks/>
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        /// <remarks/>
        public DatosCarga[] DatosCarga {
            get {
                return this.datosCargaField;
            }
            set {
                this.datosCargaField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class RespuestaViajesDeDistribucion {
        
        private EstadoPeticion estadoField;
        
        private string mensajeField;
        
        private DatosViajesDeDistribucion[] datosViajesDeDistribucionField;
        
        /// <remarks/>
        public EstadoPeticion Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        /// <remarks/>
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        /// <remarks/>
        public DatosViajesDeDistribucion[] DatosViajesDeDistribucion {
            get {
                return this.datosViajesDeDistribucionField;
            }
            set {
                this.datosViajesDeDistribucionField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class DatosViajesDeDistribucion {
        
        private System.Guid idField;
        
        private int numeroField;
        
        private System.DateTime fechaField;
        
        private string filialField;
        
        private string comentarioField;
        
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
        public int Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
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
        public string Filial {
            get {
                return this.filialField;
            }
            set {
                this.filialField = value;
            }
        }
        
        /// <remarks/>
        public string Comentario {
            get {
                return this.comentarioField;
            }
            set {
                this.comentarioField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class RespuestaURLRuteo {
        
        private EstadoPeticion estadoField;
        
        private string mensajeField;
        
        private string uRLRuteoDelViajeField;
        
        /// <remarks/>
        public EstadoPeticion Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        /// <remarks/>
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        /// <remarks/>
        public string URLRuteoDelViaje {
            get {
                return this.uRLRuteoDelViajeField;
            }
            set {
                this.uRLRuteoDelViajeField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public class EstadoCargaViewModel {
        
        private string idExternoField;
        
        private string descripcionField;
        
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
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public enum EstadoPeticion {
        
        /// <remarks/>
        OK,
        
        /// <remarks/>
        ConErrores,
        
        /// <remarks/>
        ConObservaciones
    }
}
