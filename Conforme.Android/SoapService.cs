/*
 * Implements ISoapService over a remote service client. Each async method runs a blocking client
 * call on a thread-pool task through Task.Run, passing the credentials and selected trip held in
 * static App fields, and maps the response records into app models. The three lookup methods reset
 * and refill the shared _carga field, which ObtenerCargaLeida later returns, so a lookup has to
 * finish before that field is read. Write and upload calls reduce the response to "OK" or the
 * service message. Dispose releases the single client.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Conforme.Data;
using Conforme.Models;
using Conforme.ViewModels;
using System.Threading;

namespace Conforme.Droid
{
    public class SoapService : ISoapService, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and shared by every call; Dispose disposes it, so no
        /// method should run after disposal.
        /// </summary>
        private Droid.ar.com.prinemex.preproduccion.TestConsulta cargaService;
        private Carga _carga = null;

        /// <summary>
        /// Protected accessor over _carga, which holds the record kept by the most recent lookup.
        /// </summary>
        protected Carga CargaLeida
        {
            get { return _carga; }
            set { _carga = value; }
        }
        /// <summary>
        /// Returns what the last lookup left: null if no record came back, if the status was
        /// ConErrores, or if the parse in ObtenerCargaPorSucursalYNumero failed.
        /// </summary>
        public Carga ObtenerCargaLeida()
        {
            return CargaLeida;
        }
        /// <summary>
        /// Holds the list last built by RefreshDataAsync; Viajes below holds the list last built by
        /// ObtenerViajesPorChofer.
        /// </summary>
        public List<Carga> Cargas { get; set; }
        public List<Viaje> Viajes { get; set; }

        public SoapService()
        {
            cargaService = new Droid.ar.com.prinemex.preproduccion.TestConsulta();
        }

        /// <summary>
        /// Builds a fresh Viajes list, filling it only when the status is OK; any other status
        /// returns an empty list.
        /// </summary>
        public async Task<List<Viaje>> ObtenerViajesPorChofer()
        {
            return await Task.Run<List<Viaje>>(() =>
            {
                // Clear empties the previous list object itself, so a list returned by an earlier
                // call becomes empty as well.
                Viajes?.Clear();
                Viajes = new List<Viaje>();

                var env = cargaService.ObtenerViajesPorChofer(App.UserName, App.Password);

                if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    foreach (var viajeServicio in env.DatosViajesDeDistribucion)
                    {
                        Viajes.Add(CompletarDatosViaje(viajeServicio));
                    }
                }

                return Viajes;

            });
        }

        /// <summary>
        /// Returns the loads of App.IdViajeSeleccionado. Each status text is trimmed or blanked,
        /// and loads marked for pickup from the sender are filtered. A non-OK status yields an
        /// empty list.
        /// </summary>
        public async Task<List<Carga>> RefreshDataAsync(string soloCargasConformadas)
        {
            return await Task.Run<List<Carga>>(() =>
            {
                var cargas = new List<Carga>();

                var idStringViajeSeleccionado = App.IdViajeSeleccionado.ToString();

                var env = cargaService.ObtenerCargasPorViaje(App.UserName, App.Password, soloCargasConformadas, idStringViajeSeleccionado);

                if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    foreach (var DatosCarga in env.DatosCarga)
                    {
                        // Only the exact text "True" keeps the status; "true" or any other value
                        // takes the else branch and blanks it. The status is cut at its first
                        // hyphen, so "ABC-xyz" gives IndexOf 3 and becomes "ABC". A hyphen at
                        // index 0 fails the > 0 test and the text stays whole.
                        if (soloCargasConformadas == "True")
                        {
                            if (DatosCarga.Estado.IndexOf("-") > 0)
                            {
                                DatosCarga.Estado = DatosCarga.Estado.Remove(DatosCarga.Estado.IndexOf("-"));
                            }
                        }
                        else
                        {
                            DatosCarga.Estado = string.Empty;
                        }

                        // Loads not marked for sender pickup are always kept. A marked load is
                        // kept if it has not been picked up yet, or if it has been picked up and
                        // RetiraDestinatario is false. Because && binds tighter than ||, a
                        // picked-up load whose RetiraDestinatario is true is dropped.
                        if (DatosCarga.RetirarDelRemitente != true)
                        {
                            cargas.Add(FromCargaServiceCarga(DatosCarga));
                        }
                        else
                        {
                            if (DatosCarga.RetirarDelRemitente == true && DatosCarga.RetiradoDelRemitente == true && DatosCarga.RetiraDestinatario == false
                                || DatosCarga.RetirarDelRemitente == true && DatosCarga.RetiradoDelRemitente == false)
                            {
                                cargas.Add(FromCargaServiceCarga(DatosCarga));
                            }
                        }
                        

                    }

                }

                // The stored property and the returned value are the same list instance.
                Cargas = cargas;
                return Cargas;

            });
        }

        /// <summary>
        /// Looks up a load by barcode. With status ConErrores no record is read. With
        /// ConObservaciones each status is cut at its first hyphen. If several records arrive, the
        /// last one overwrites _carga. The service message is returned in every case, and the
        /// caller reads the record through ObtenerCargaLeida.
        /// </summary>
        public async Task<string> ObtenerCargaPorCodigoDeBarras(string lecturaCodigoDeBarras)
        {
            return await Task.Run<string>(() =>
            {
                _carga = null;

                var env = cargaService.ObtenerCargaPorNIC(App.UserName, App.Password, lecturaCodigoDeBarras);

                if (env.Estado != Droid.ar.com.prinemex.preproduccion.EstadoPeticion.ConErrores)
                {
                    foreach (var DatosCarga in env.DatosCarga)
                    {
                        if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.ConObservaciones)
                        {
                            if (DatosCarga.Estado.IndexOf("-") > 0)
                            {
                                DatosCarga.Estado = DatosCarga.Estado.Remove(DatosCarga.Estado.IndexOf("-"));
                            }
                        }

                        _carga = FromCargaServiceCarga(DatosCarga);

                    }

                }

                return env.Mensaje;
            });
        }

        /// <summary>
        /// Same flow as the barcode lookup, but keyed by tracking code.
        /// </summary>
        public async Task<string> ObtenerCargaPorCodigoDeSeguimiento(string codigoDeSeguimiento)
        {
            return await Task.Run<string>(() =>
            {
                _carga = null;

                var env = cargaService.ObtenerCargaPorCodigoSeguimiento(App.UserName, App.Password, codigoDeSeguimiento);

                if (env.Estado != Droid.ar.com.prinemex.preproduccion.EstadoPeticion.ConErrores)
                {
                    foreach (var DatosCarga in env.DatosCarga)
                    {
                        if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.ConObservaciones)
                        {
                            if (DatosCarga.Estado.IndexOf("-") > 0)
                            {
                                DatosCarga.Estado = DatosCarga.Estado.Remove(DatosCarga.Estado.IndexOf("-"));
                            }
                        }

                        _carga = FromCargaServiceCarga(DatosCarga);

                    }

                }

                return env.Mensaje;
            });
        }

        /// <summary>
        /// The number is parsed before any service call. For example, "12a" fails the parse, clears
        /// _carga and returns the validation message without contacting the service.
        /// </summary>
        public async Task<string> ObtenerCargaPorSucursalYNumero(string sucursalCarga, string numeroCarga)
        {
            int cargaNumero;
            if (!Int32.TryParse(numeroCarga, out cargaNumero))
            {
                _carga = null;
                return "Debe ingresar un número de carga válido.";
            }

            return await Task.Run<string>(() =>
            {
                _carga = null;

                var env = cargaService.ObtenerCargaPorSucursalYNumero(App.UserName, App.Password, sucursalCarga, cargaNumero);

                if (env.Estado != Droid.ar.com.prinemex.preproduccion.EstadoPeticion.ConErrores)
                {
                    foreach (var DatosCarga in env.DatosCarga)
                    {
                        if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.ConObservaciones)
                        {
                            if (DatosCarga.Estado.IndexOf("-") > 0)
                            {
                                DatosCarga.Estado = DatosCarga.Estado.Remove(DatosCarga.Estado.IndexOf("-"));
                            }
                        }

                        _carga = FromCargaServiceCarga(DatosCarga);

                    }

                }

                return env.Mensaje;
            });
        }

        /// <summary>
        /// The reply is a string array: element 0 is returned as the result, element 1 is stored as
        /// App.RolUsuario, and element 2, when present, as App.EsChoferDeEscritorio. A reply must
        /// therefore have at least one element.
        /// </summary>
        public async Task<string> LoginAsync(string username, string password, CancellationToken cancellationToken)
        {
            return await Task.Run<string>(() =>
            {
                var respuestaLogin = cargaService.ControlarUsuario(username, password);

                if (respuestaLogin.Length > 1)
                {
                    App.RolUsuario = respuestaLogin[1];

                    if (respuestaLogin.Length > 2)
                    {
                        // A null or empty third element is stored as an empty string.
                        App.EsChoferDeEscritorio = !string.IsNullOrEmpty(respuestaLogin[2]) ? respuestaLogin[2] : "";
                    }
                }

                return respuestaLogin[0];
            });
        }

        /// <summary>
        /// Returns "OK" on success and the service message otherwise. The two methods below follow
        /// the same pattern for the pickup and redispatch operations.
        /// </summary>
        public async Task<string> ConformarCargaAEntregar(string idCarga, string codigoEstado, string comentarioConforme)
        {
            return await Task.Run<string>(() =>
            {
                var datoCarga = cargaService.ConformarCargaAEntregar(App.UserName, App.Password, idCarga, codigoEstado, comentarioConforme);

                if (datoCarga.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    return "OK";
                }
                else
                {
                    return datoCarga.Mensaje;
                }

            });
        }

        /// <summary>
        /// Pickup counterpart of ConformarCargaAEntregar, calling the client's
        /// ConformarCargaARetirar.
        /// </summary>
        public async Task<string> ConformarCargaARetirar(string idCarga, string codigoEstado, string comentarioConforme)
        {
            return await Task.Run<string>(() =>
            {
                var datoCarga = cargaService.ConformarCargaARetirar(App.UserName, App.Password, idCarga, codigoEstado, comentarioConforme);

                if (datoCarga.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    return "OK";
                }
                else
                {
                    return datoCarga.Mensaje;
                }

            });
        }

        /// <summary>
        /// Redispatch counterpart, calling the client's ConformarCargaARedespachar.
        /// </summary>
        public async Task<string> ConformarCargaARedespachar(string idCarga, string codigoEstado, string comentarioConforme)
        {
            return await Task.Run<string>(() =>
            {
                var datoCarga = cargaService.ConformarCargaARedespachar(App.UserName, App.Password, idCarga, codigoEstado, comentarioConforme);

                if (datoCarga.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    return "OK";
                }
                else
                {
                    return datoCarga.Mensaje;
                }

            });
        }

        /// <summary>
        /// A new list is created per call and filled inside the task, mapping each service state
        /// through FromCargaServiceEstado. No status check is made here.
        /// </summary>
        public async Task<List<EstadoDeCargaViewModel>> ObtenerEstadosDeConforme()
        {
            List<EstadoDeCargaViewModel> listaEstados = new List<EstadoDeCargaViewModel>();

            return await Task.Run<List<EstadoDeCargaViewModel>>(() =>
            {
                Droid.ar.com.prinemex.preproduccion.EstadoCargaViewModel[] listaEstadosServicio = cargaService.ObtenerEstados();

                foreach (var estado in listaEstadosServicio)
                {
                    listaEstados.Add(FromCargaServiceEstado(estado));
                }

                return listaEstados;

            });
        }

        /// <summary>
        /// Same as ObtenerEstadosDeConforme, but sourced from the redispatch state list.
        /// </summary>
        public async Task<List<EstadoDeCargaViewModel>> ObtenerEstadosDeRedespacho()
        {
            List<EstadoDeCargaViewModel> listaEstados = new List<EstadoDeCargaViewModel>();

            return await Task.Run<List<EstadoDeCargaViewModel>>(() =>
            {
                Droid.ar.com.prinemex.preproduccion.EstadoCargaViewModel[] listaEstadosServicio = cargaService.ObtenerEstadosARedespachar();

                foreach (var estado in listaEstadosServicio)
                {
                    listaEstados.Add(FromCargaServiceEstado(estado));
                }

                return listaEstados;

            });
        }

        /// <summary>
        /// Sends the image bytes and file name for the load; the result is "OK" or the service
        /// message.
        /// </summary>
        public async Task<string> AdjuntarImagenCarga(string idCarga, byte[] archivo, string nombreArchivo)
        {
            return await Task.Run<string>(() =>
            {
                var res = cargaService.ImportarImagenConformeDeCarga(App.UserName, App.Password,
                    idCarga, archivo, nombreArchivo);

                if (res.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    return "OK";
                }
                else
                {
                    return res.Mensaje;
                }

            });
        }

        /// <summary>
        /// Same as AdjuntarImagenCarga, but sent to the digital-signature upload operation.
        /// </summary>
        public async Task<string> AdjuntarFirmaCarga(string idCarga, byte[] archivo, string nombreArchivo)
        {
            return await Task.Run<string>(() =>
            {
                var res = cargaService.ImportarFirmaDigitalConformeDeCarga(App.UserName, App.Password,
                    idCarga, archivo, nombreArchivo);

                if (res.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    return "OK";
                }
                else
                {
                    return res.Mensaje;
                }

            });
        }

        /// <summary>
        /// Reports a position tied to the selected trip. The date is sent as
        /// day/month/four-digit-year plus 24-hour time. Latitude and longitude go as strings from
        /// double.ToString(), which uses the current culture, so the decimal separator follows the
        /// device's settings.
        /// </summary>
        public async Task<string> EnviarGeolocalizacion(double latitud, double longitud, DateTime fecha, double velocidad)
        {
            return await Task.Run<string>(() =>
            {
                var stringFecha = fecha.ToString("dd/MM/yyyy HH:mm:ss");



                var idViaje = App.IdViajeSeleccionado.ToString();

                var env = cargaService.ActualizarGeolocalizacionPorUnidad(App.UserName, App.Password,
                    latitud.ToString(), longitud.ToString(), stringFecha, velocidad, idViaje);

                if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    return "OK";
                }
                else
                {
                    return env.Mensaje;
                }

            });
        }

        /// <summary>
        /// The URL is set only when the status is OK, while Mensaje is always copied. On failure
        /// the returned object keeps its default URL and carries the message.
        /// </summary>
        public async Task<PeticionRuteo> ObtenerURLDeRuteo()
        {
            Conforme.Models.PeticionRuteo datoPeticion = new Conforme.Models.PeticionRuteo();

            return await Task.Run<PeticionRuteo>(() =>
            {
                var idViaje = App.IdViajeSeleccionado.ToString();

                var env = cargaService.ObtenerURLRuteoDelViajePorChofer(App.UserName, App.Password, idViaje);

                if (env.Estado == Droid.ar.com.prinemex.preproduccion.EstadoPeticion.OK)
                {
                    datoPeticion.URL = env.URLRuteoDelViaje;
                }

                datoPeticion.Mensaje = env.Mensaje;

                return datoPeticion;

            });
        }

        /// <summary>
        /// Only the load id is passed; no user credentials are sent for this check.
        /// </summary>
        public async Task<bool> CorrespondeValidarEntregas(string idCarga)
        {
            return await Task.Run<bool>(() =>
            {
                return cargaService.CorrespondeValidarEntregas(idCarga);
            });
        }

        /// <summary>
        /// Reads the last segment of the client's namespace, which here is preproduccion, so the
        /// method returns "Prep". The second check runs after the first, so a segment containing
        /// both words also yields "Prep". A segment matching neither returns an empty string.
        /// </summary>
        public string ObtenerAmbiente()
        {
            string ambiente = "";
            var urlAmbiente = cargaService.GetType().Namespace.Split('.').Last();

            if (urlAmbiente.Contains("test"))
            {
                ambiente = "Test";
            }

            if (urlAmbiente.Contains("preproduccion"))
            {
                ambiente = "Prep";
            }

            return ambiente;
        }

        public void Dispose()
        {
            cargaService.Dispose();
        }

        /// <summary>
        /// Mostly a one-to-one copy, with some renames: Observacion goes to DocumentosAsociados,
        /// Estado (already trimmed by the callers) to ComentarioConforme, and
        /// TelefonoDomicilioDestino to TelContactoDestino.
        /// </summary>
        private Carga FromCargaServiceCarga(Droid.ar.com.prinemex.preproduccion.DatosCarga item)
        {
            return new Carga()
            {
                Id = item.Id,
                NumeroNic = item.NumeroNic,
                RazonSocialRemitente = item.RazonSocialRemitente,
                LocalidadOrigen = item.LocalidadOrigen,
                DomicilioOrigen = item.DomicilioOrigen,
                ComentarioDomicilioOrigen = item.ComentarioDomicilioOrigen,
                RazonSocialDestinatario = item.RazonSocialDestinatario,
                LocalidadDestino = item.LocalidadDestino,
                DomicilioDestino = item.DomicilioDestino,
                ComentarioDomicilioDestino = item.ComentarioDomicilioDestino,
                Producto = item.Producto,
                EstadoPorTrazabilidadCargaViaje = item.EstadoPorTrazabilidadCargaViaje,
                RetirarDelRemitente = item.RetirarDelRemitente,
                RetiradoDelRemitente = item.RetiradoDelRemitente,
                RetiraDestinatario = item.RetiraDestinatario,
                DocumentosAsociados = item.Observacion,
                Bultos = item.Bultos,
                Fecha = item.Fecha,
                ComentarioConforme = item.Estado,
                CodigoEstado = item.CodigoEstado,
                Logistica = item.Logistica,
                SeRedespacha = item.SeRedespacha,
                TransporteDespachador = item.TransporteDespachador,
                Despachador = item.Despachador,
                LocalidadRedespacho = item.LocalidadRedespacho,
                DomicilioRedespacho = item.DomicilioRedespacho,
                ComentarioDomicilioRedespacho = item.ComentarioDomicilioRedespacho,
                Productos = item.Productos,
                DocumentoContactoDestino = item.DocumentoContactoDestino,
                NombreContactoDestino = item.NombreContactoDestino,
                TelContactoDestino = item.TelefonoDomicilioDestino,
                OrdenRecorrido = item.OrdenRecorrido
            };
        }

        /// <summary>
        /// The service's IdExterno becomes Codigo, which is the code later passed to the Conformar
        /// methods.
        /// </summary>
        private EstadoDeCargaViewModel FromCargaServiceEstado(Droid.ar.com.prinemex.preproduccion.EstadoCargaViewModel item)
        {
            return new EstadoDeCargaViewModel()
            {
                Codigo = item.IdExterno,
                Descripcion = item.Descripcion
            };
        }

        private Viaje CompletarDatosViaje(Droid.ar.com.prinemex.preproduccion.DatosViajesDeDistribucion item)
        {
            return new Viaje
            {
                Id = item.Id,
                Numero = item.Numero,
                Fecha = item.Fecha,
                Filial = item.Filial,
                Comentario = item.Comentario
            };
        }
    }
}
