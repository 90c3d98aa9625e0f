// Sustituto del servicio web TestConsulta de la empresa (stubs/): el contrato, con los nombres y acciones del .asmx.
using System.ServiceModel;

namespace TestConsulta;

[ServiceContract(Name = "TestConsultaSoap", Namespace = Ns.Web)]
public interface ITestConsulta
{
    [OperationContract(Action = Ns.Web + "ControlarUsuario")]
    string[] ControlarUsuario(string usuario, string password);

    [OperationContract(Action = Ns.Web + "ObtenerViajesPorChofer")]
    RespuestaViajesDeDistribucion ObtenerViajesPorChofer(string usuario, string password);

    [OperationContract(Action = Ns.Web + "ObtenerCargasPorViaje")]
    RespuestaDatosCarga ObtenerCargasPorViaje(string usuario, string password, string soloCargasConformadas, string idViaje);

    [OperationContract(Action = Ns.Web + "ObtenerCargaPorNIC")]
    RespuestaDatosCarga ObtenerCargaPorNIC(string usuario, string password, string codigoDeBarras);

    [OperationContract(Action = Ns.Web + "ObtenerCargaPorCodigoSeguimiento")]
    RespuestaDatosCarga ObtenerCargaPorCodigoSeguimiento(string usuario, string password, string codigoSeguimiento);

    [OperationContract(Action = Ns.Web + "ObtenerCargaPorSucursalYNumero")]
    RespuestaDatosCarga ObtenerCargaPorSucursalYNumero(string usuario, string password, string sucursal, int numero);

    [OperationContract(Action = Ns.Web + "ConformarCargaAEntregar")]
    RespuestaPeticion ConformarCargaAEntregar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme);

    [OperationContract(Action = Ns.Web + "ConformarCargaARetirar")]
    RespuestaPeticion ConformarCargaARetirar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme);

    [OperationContract(Action = Ns.Web + "ConformarCargaARedespachar")]
    RespuestaPeticion ConformarCargaARedespachar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme);

    [OperationContract(Action = Ns.Web + "ObtenerEstados")]
    EstadoCargaViewModel[] ObtenerEstados();

    [OperationContract(Action = Ns.Web + "ObtenerEstadosARedespachar")]
    EstadoCargaViewModel[] ObtenerEstadosARedespachar();

    [OperationContract(Action = Ns.Web + "ImportarImagenConformeDeCarga")]
    RespuestaPeticion ImportarImagenConformeDeCarga(string usuario, string password, string idCarga, byte[] archivo, string nombreArchivo);

    [OperationContract(Action = Ns.Web + "ImportarFirmaDigitalConformeDeCarga")]
    RespuestaPeticion ImportarFirmaDigitalConformeDeCarga(string usuario, string password, string idCarga, byte[] archivo, string nombreArchivo);

    [OperationContract(Action = Ns.Web + "ActualizarGeolocalizacionPorUnidad")]
    RespuestaPeticion ActualizarGeolocalizacionPorUnidad(string usuario, string password, string latitud, string longitud, string fecha, double velocidad, string idViaje);

    [OperationContract(Action = Ns.Web + "ObtenerURLRuteoDelViajePorChofer")]
    RespuestaURLRuteo ObtenerURLRuteoDelViajePorChofer(string usuario, string password, string idViaje);

    [OperationContract(Action = Ns.Web + "CorrespondeValidarEntregas")]
    bool CorrespondeValidarEntregas(string idCarga);
}
