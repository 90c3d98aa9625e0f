/*
 * Exposes one selected load to the detail page. The constructor copies the load's fields into
 * properties, and the pickup, delivery and redispatch state calls forward to the shared SOAP
 * service. PuedeConformar validates the chosen state and rebuilds ValidationErrors on every read,
 * so the page should read that flag before it reads the message. The two option classes are simple
 * code and description pairs for the state pickers.
 */
using Conforme.Data;
using Conforme.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Conforme.ViewModels
{
    public class DetalleDeCargaViewModel : BaseViewModel
    {
        /// <summary>
        /// Keeps the original model alongside the copied properties. Edits to the properties do not
        /// flow back into it.
        /// </summary>
        public Carga cargaSeleccionada;
        public Guid IdCarga { get; set; }
        public string CodigoEstado { get; set; }
        /// <summary>
        /// Written only by the PuedeConformar getter, so it is stale until that getter has been
        /// read.
        /// </summary>
        public string ValidationErrors { get; private set; }
        public int NumeroNic { get; set; }
        public string RazonSocialRemitente { get; set; }
        public string LocalidadDestino { get; set; }
        public string EstadoPorTrazabilidadCargaViaje { get; set; }
        public bool RetirarDelRemitente { get; set; }
        public bool RetiradoDelRemitente { get; set; }
        public bool RetiraDestinatario { get; set; }
        public string ComentarioConforme { get; set; }
        /// <summary>
        /// These four are get-only and are set once in the constructor from the selected load.
        /// </summary>
        public string DocumentosAsociados { get; }
        public int Bultos { get; }
        public DateTime Fecha { get; }
        public bool SeRedespacha { get; }
        public long DocumentoContactoDestino { get; set; }
        /// <summary>
        /// Starts equal to the stored contact document. The page can overwrite it with what the
        /// user enters and compare it with DocumentoContactoDestino.
        /// </summary>
        public long DocumentoContactoDestinoIngresado { get; set; }
        public string NombreContactoDestino { get; set; }
        public string TelContactoDestino { get; set; }

        private bool _mostrarDNIAValidar;

        /// <summary>
        /// Notifies, so the view can show or hide the document check field at run time.
        /// </summary>
        public bool MostrarDNIAValidar
        {
            get => _mostrarDNIAValidar;
            set
            {
                _mostrarDNIAValidar = value;
                OnPropertyChanged(nameof(MostrarDNIAValidar));
            }
        }
        /// <summary>
        /// Reading this has a side effect: it resets and refills ValidationErrors. For example,
        /// with CodigoEstado null it sets "Debe seleccionar un estado." and returns false.
        /// </summary>
        public bool PuedeConformar
        {
            get
            {
                // Cleared first, so the errors from an earlier read do not carry over.
                ValidationErrors = string.Empty;

                if (string.IsNullOrEmpty(CodigoEstado))
                {
                    ValidationErrors = "Debe seleccionar un estado.";
                }

                if (string.IsNullOrEmpty(IdCarga.ToString()))
                {
                    // Appended with a leading space, so both messages can appear together in one
                    // string.
                    ValidationErrors += " Debe seleccionar una carga.";
                }

                return string.IsNullOrEmpty(ValidationErrors);
            }
        }

        /// <summary>
        /// Taken from the application-wide instance, so all detail view models share one service.
        /// </summary>
        private ISoapService soapService;

        public DetalleDeCargaViewModel(Carga cargaSeleccionada)
        {
            this.cargaSeleccionada = cargaSeleccionada;

            soapService = App.SoapService;
            this.IdCarga = cargaSeleccionada.Id;
            this.NumeroNic = cargaSeleccionada.NumeroNic;
            this.RazonSocialRemitente = cargaSeleccionada.RazonSocialRemitente;
            this.LocalidadDestino = cargaSeleccionada.LocalidadDestino;
            this.EstadoPorTrazabilidadCargaViaje = cargaSeleccionada.EstadoPorTrazabilidadCargaViaje;
            this.RetirarDelRemitente = cargaSeleccionada.RetirarDelRemitente;
            this.RetiradoDelRemitente = cargaSeleccionada.RetiradoDelRemitente;
            this.RetiraDestinatario = cargaSeleccionada.RetiraDestinatario;
            this.ComentarioConforme = cargaSeleccionada.ComentarioConforme;
            this.DocumentosAsociados = cargaSeleccionada.DocumentosAsociados;
            this.Bultos = cargaSeleccionada.Bultos;
            this.Fecha = cargaSeleccionada.Fecha;
            this.SeRedespacha = cargaSeleccionada.SeRedespacha;
            this.DocumentoContactoDestino = cargaSeleccionada.DocumentoContactoDestino;
            this.DocumentoContactoDestinoIngresado = cargaSeleccionada.DocumentoContactoDestino;
            this.NombreContactoDestino = cargaSeleccionada.NombreContactoDestino;
            this.TelContactoDestino = cargaSeleccionada.TelContactoDestino;
        }

        /// <summary>
        /// True only for a load marked for pickup from the sender that has not been picked up yet;
        /// the page can use it to choose between the pickup and delivery flows.
        /// </summary>
        public bool EsCargaARetirar => RetirarDelRemitente && !RetiradoDelRemitente;

        /// <summary>
        /// The three Conformar methods pass their arguments straight to the matching service call
        /// and return its textual response unchanged.
        /// </summary>
        public Task<string> ConformarCargaAEntregar(string idCarga, string codigoEstado, string comentarioConforme)
        {
            return soapService.ConformarCargaAEntregar(idCarga, codigoEstado, comentarioConforme);
        }

        public Task<string> ConformarCargaARetirar(string idCarga, string codigoEstado, string comentarioConforme)
        {
            return soapService.ConformarCargaARetirar(idCarga, codigoEstado, comentarioConforme);
        }

        public Task<string> ConformarCargaARedespachar(string idCarga, string codigoEstado, string comentarioConforme)
        {
            return soapService.ConformarCargaARedespachar(idCarga, codigoEstado, comentarioConforme);
        }

        /// <summary>
        /// Delivery and redispatch states come from the service, while pickup states are built
        /// locally below.
        /// </summary>
        public Task<List<EstadoDeCargaViewModel>> ObtenerEstadosDeConforme()
        {
            return soapService.ObtenerEstadosDeConforme();
        }

        public Task<List<EstadoDeCargaViewModel>> ObtenerEstadosDeRedespacho()
        {
            return soapService.ObtenerEstadosDeRedespacho();
        }

        public Task<bool> CorrespondeValidarEntregas(string idCarga)
        {
            return soapService.CorrespondeValidarEntregas(idCarga);
        }

        /// <summary>
        /// Builds the two fixed pickup states, RC then NR, in that order without calling the
        /// service.
        /// </summary>
        public List<EstadoDeCargaViewModel> ObtenerEstadosARetirar()
        {
            var estados = new List<EstadoDeCargaViewModel>();

            estados.Insert(0, new EstadoDeCargaViewModel()
            {
                Codigo = "RC",
                Descripcion = "Retirada"
            });
            estados.Insert(1, new EstadoDeCargaViewModel()
            {
                Codigo = "NR",
                Descripcion = "No Retirada"
            });
            return estados;
        }

    }

    /// <summary>
    /// Code and label pair used to fill the state pickers and to send the chosen code.
    /// </summary>
    public class EstadoDeCargaViewModel
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
