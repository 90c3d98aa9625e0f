/*
 * Contract for the remote service behind the app. It covers login, the driver's trips and cargas,
 * looking a carga up by barcode, tracking code or branch and number, confirming delivery, pickup
 * or redispatch with a state code and comment, attaching images and signatures, sending GPS
 * position, and reading state lists and a routing URL. The lookups return only a message text, and
 * the carga they found is read afterwards with ObtenerCargaLeida.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Conforme.Models;
using Conforme.ViewModels;

namespace Conforme.Data
{
    public interface ISoapService
    {
        /// <summary>
        /// Synchronous, and called right after an awaited lookup; callers treat null as not found
        /// and show that lookup's message instead.
        /// </summary>
        Carga ObtenerCargaLeida();
        Task<List<Viaje>> ObtenerViajesPorChofer();
        /// <summary>
        /// Takes the filter as text; CargaManager passes bool.ToString() here.
        /// </summary>
        Task<List<Carga>> RefreshDataAsync(string soloCargasConformadas);
        Task<string> ObtenerCargaPorCodigoDeBarras(string lecturaCodigoDeBarras);
        Task<string> ObtenerCargaPorCodigoDeSeguimiento(string codigoDeSeguimiento);
        Task<string> ObtenerCargaPorSucursalYNumero(string sucursalCarga, string numeroCarga);
        Task<string> LoginAsync(string username, string password, CancellationToken cancellationToken);
        Task<string> ConformarCargaAEntregar(string idCarga, string codigoEstado, string comentarioConforme);
        Task<string> ConformarCargaARetirar(string idCarga, string codigoEstado, string comentarioConforme);
        Task<string> ConformarCargaARedespachar(string idCarga, string codigoEstado, string comentarioConforme);
        Task<List<EstadoDeCargaViewModel>> ObtenerEstadosDeConforme();
        Task<List<EstadoDeCargaViewModel>> ObtenerEstadosDeRedespacho();
        Task<string> AdjuntarImagenCarga(string idCarga, byte[] archivo, string nombreArchivo);
        Task<string> AdjuntarFirmaCarga(string idCarga, byte[] archivo, string nombreArchivo);
        Task<string> EnviarGeolocalizacion(double latitud, double longitud, DateTime fecha, double velocidad);
        Task<PeticionRuteo> ObtenerURLDeRuteo();
        Task<bool> CorrespondeValidarEntregas(string idCarga);
        string ObtenerAmbiente();
    }
}
