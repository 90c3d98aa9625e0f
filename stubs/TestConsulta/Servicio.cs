// Sustituto del servicio web TestConsulta de la empresa (stubs/): las operaciones, hechas sobre los datos en memoria.
using System.Globalization;

namespace TestConsulta;

public class Servicio : ITestConsulta
{
    const string Incorrectos = "Usuario o contraseña incorrectos.";
    readonly Datos _d;
    readonly ILogger<Servicio> _log;

    public Servicio(Datos datos, ILogger<Servicio> log)
    {
        _d = datos;
        _log = log;
    }

    public string[] ControlarUsuario(string usuario, string password)
    {
        var u = _d.Usuario(usuario, password);
        return u == null ? new[] { Incorrectos } : new[] { "OK", u.Rol, u.Escritorio ? "TRUE" : "FALSE" };
    }

    public RespuestaViajesDeDistribucion ObtenerViajesPorChofer(string usuario, string password) => Con<RespuestaViajesDeDistribucion>(usuario, password, (u, r) =>
    {
        r.DatosViajesDeDistribucion = _d.Viajes.Where(v => v.Chofer == u.Nombre).OrderBy(v => v.Fecha).ThenBy(v => v.Numero).ToArray();
        return $"{r.DatosViajesDeDistribucion.Length} viaje(s).";
    });

    public RespuestaDatosCarga ObtenerCargasPorViaje(string usuario, string password, string soloCargasConformadas, string idViaje) => Con<RespuestaDatosCarga>(usuario, password, (u, r) =>
    {
        var v = ViajeDe(u, idViaje);
        var conformadas = string.Equals(soloCargasConformadas, "True", StringComparison.OrdinalIgnoreCase);
        var cargas = conformadas
            ? _d.Cargas.Where(c => c.Viaje == v.Id && c.Conformada && c.FechaActualizacion.Date == DateTime.Today).OrderByDescending(c => c.FechaActualizacion)
            : Pendientes(v);
        r.DatosCarga = cargas.Select(c => c.Copia()).ToArray();
        return $"{r.DatosCarga.Length} carga(s).";
    });

    public RespuestaDatosCarga ObtenerCargaPorNIC(string usuario, string password, string codigoDeBarras) =>
        Buscar(usuario, password, codigoDeBarras, "el código de barras", c => c.CodigoDeBarras == codigoDeBarras.Trim());

    public RespuestaDatosCarga ObtenerCargaPorCodigoSeguimiento(string usuario, string password, string codigoSeguimiento) =>
        Buscar(usuario, password, codigoSeguimiento, "el código de seguimiento", c => string.Equals(c.CodigoSeguimiento, codigoSeguimiento.Trim(), StringComparison.OrdinalIgnoreCase));

    public RespuestaDatosCarga ObtenerCargaPorSucursalYNumero(string usuario, string password, string sucursal, int numero) =>
        Buscar(usuario, password, string.IsNullOrWhiteSpace(sucursal) || numero <= 0 ? null : $"{sucursal.Trim()} {numero}", "la sucursal y el número", c => string.Equals(c.SucursalNic, sucursal.Trim(), StringComparison.OrdinalIgnoreCase) && c.NumeroNic == numero);

    public RespuestaPeticion ConformarCargaAEntregar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme) =>
        Conformar(usuario, password, idCarga, codigoEstado, comentarioConforme, _d.Estados, "de conforme",
            c => c.RetirarDelRemitente && !c.RetiradoDelRemitente ? "La carga primero debe retirarse del remitente." : null);

    public RespuestaPeticion ConformarCargaARetirar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme) =>
        Conformar(usuario, password, idCarga, codigoEstado, comentarioConforme, _d.EstadosRetiro, "de retiro",
            c => c.RetirarDelRemitente && !c.RetiradoDelRemitente ? null : "La carga no es para retirar del remitente.");

    public RespuestaPeticion ConformarCargaARedespachar(string usuario, string password, string idCarga, string codigoEstado, string comentarioConforme) =>
        Conformar(usuario, password, idCarga, codigoEstado, comentarioConforme, _d.EstadosRedespacho, "de redespacho",
            c => c.SeRedespacha ? null : "La carga no se redespacha.");

    public EstadoCargaViewModel[] ObtenerEstados() => _d.Estados.ToArray();

    public EstadoCargaViewModel[] ObtenerEstadosARedespachar() => _d.EstadosRedespacho.ToArray();

    public RespuestaPeticion ImportarImagenConformeDeCarga(string usuario, string password, string idCarga, byte[] archivo, string nombreArchivo) =>
        Importar(usuario, password, idCarga, archivo, nombreArchivo, null);

    public RespuestaPeticion ImportarFirmaDigitalConformeDeCarga(string usuario, string password, string idCarga, byte[] archivo, string nombreArchivo) =>
        Importar(usuario, password, idCarga, archivo, nombreArchivo, "firma");

    public RespuestaPeticion ActualizarGeolocalizacionPorUnidad(string usuario, string password, string latitud, string longitud, string fecha, double velocidad, string idViaje) => Con<RespuestaPeticion>(usuario, password, (u, r) =>
    {
        if (!Numero(latitud, out var lat) || !Numero(longitud, out var lon) || Math.Abs(lat) > 90 || Math.Abs(lon) > 180)
            throw new Rechazo("Latitud o longitud inválidas.");
        if (!DateTime.TryParseExact(fecha, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var f))
            throw new Rechazo("Fecha inválida.");
        var linea = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}\t{5:yyyy-MM-dd HH:mm:ss}\t{6}", DateTime.Now, u.Nombre, idViaje, lat, lon, f, velocidad);
        File.AppendAllLines(Path.Combine(_d.Carpeta, "posiciones.log"), new[] { linea });
        _log.LogInformation("Posición: {Linea}", linea);
        return "Posición registrada.";
    });

    public RespuestaURLRuteo ObtenerURLRuteoDelViajePorChofer(string usuario, string password, string idViaje) => Con<RespuestaURLRuteo>(usuario, password, (u, r) =>
    {
        var destinos = Pendientes(ViajeDe(u, idViaje)).Take(25).Select(c => Uri.EscapeDataString($"{c.DomicilioDestino}, {c.LocalidadDestino}")).ToList();
        if (destinos.Count == 0)
            throw new Rechazo("El viaje no tiene destinos pendientes.");
        r.URLRuteoDelViaje = "https://www.google.com/maps/dir/" + string.Join("/", destinos);
        return $"Ruta con {destinos.Count} destino(s).";
    });

    public bool CorrespondeValidarEntregas(string idCarga)
    {
        lock (_d)
            return _d.Carga(idCarga)?.ValidarEntregas ?? false;
    }

    T Con<T>(string usuario, string password, Func<Usuario, T, string> hacer) where T : RespuestaPeticion, new()
    {
        var r = new T();
        lock (_d)
        {
            var u = _d.Usuario(usuario, password);
            try
            {
                r.Mensaje = u == null ? throw new Rechazo(Incorrectos) : hacer(u, r);
            }
            catch (Rechazo e)
            {
                r = new T { Estado = EstadoPeticion.ConErrores, Mensaje = e.Message };
                _log.LogInformation("{Usuario}: {Mensaje}", usuario, e.Message);
            }
        }
        return r;
    }

    DatosViajesDeDistribucion ViajeDe(Usuario u, string idViaje)
    {
        var v = _d.Viaje(idViaje) ?? throw new Rechazo("El viaje no existe.");
        return v.Chofer == u.Nombre ? v : throw new Rechazo("El viaje no corresponde al chofer.");
    }

    IEnumerable<DatosCarga> Pendientes(DatosViajesDeDistribucion v) =>
        _d.Cargas.Where(c => c.Viaje == v.Id && !c.Conformada).OrderBy(c => c.OrdenRecorrido ?? int.MaxValue).ThenBy(c => c.NumeroNic);

    RespuestaDatosCarga Buscar(string usuario, string password, string dato, string que, Func<DatosCarga, bool> criterio) => Con<RespuestaDatosCarga>(usuario, password, (u, r) =>
    {
        if (string.IsNullOrWhiteSpace(dato))
            throw new Rechazo($"Debe ingresar {que}.");
        var c = _d.Cargas.FirstOrDefault(c => c.Fecha >= DateTime.Today.AddMonths(-3) && criterio(c)) ?? throw new Rechazo($"No se encontró ninguna carga de los últimos 3 meses con {que} {dato.Trim()}.");
        r.DatosCarga = new[] { c.Copia() };
        r.Estado = c.Conformada ? EstadoPeticion.ConObservaciones : EstadoPeticion.OK;
        return c.Conformada ? $"La carga ya fue conformada: {c.EstadoPorTrazabilidadCargaViaje}." : "Carga encontrada.";
    });

    RespuestaPeticion Conformar(string usuario, string password, string idCarga, string codigo, string comentario, List<EstadoCargaViewModel> estados, string lista, Func<DatosCarga, string> impedimento) =>
        Con<RespuestaPeticion>(usuario, password, (u, r) =>
        {
            var c = _d.Carga(idCarga) ?? throw new Rechazo("La carga no existe.");
            if (c.Conformada)
                throw new Rechazo($"La carga ya fue conformada: {c.EstadoPorTrazabilidadCargaViaje}.");
            if (impedimento(c) is string motivo)
                throw new Rechazo(motivo);
            if (!estados.Any(e => e.IdExterno == codigo))
                throw new Rechazo($"El estado '{codigo}' no es un estado {lista}.");
            _d.Registrar(c, codigo, comentario?.Trim() ?? "", DateTime.Now);
            _log.LogInformation("{Usuario} conformó la carga {Nic} con {Estado}", u.Nombre, $"{c.SucursalNic}-{c.NumeroNic}", codigo);
            return "Carga conformada.";
        });

    RespuestaPeticion Importar(string usuario, string password, string idCarga, byte[] archivo, string nombre, string firma) => Con<RespuestaPeticion>(usuario, password, (u, r) =>
    {
        var c = _d.Carga(idCarga) ?? throw new Rechazo("La carga no existe.");
        if (archivo == null || archivo.Length == 0)
            throw new Rechazo("El archivo está vacío.");
        nombre = Path.GetFileName(nombre ?? "");
        var n = firma ?? (Directory.GetFiles(_d.Carpeta, $"{c.Id}_*").Count(f => !f.Contains("_firma_")) + 1).ToString();
        var ruta = Path.Combine(_d.Carpeta, $"{c.Id}_{n}_{(nombre == "" ? "archivo" : nombre)}");
        File.WriteAllBytes(ruta, archivo);
        _log.LogInformation("{Usuario} guardó {Ruta} ({Bytes} bytes)", u.Nombre, ruta, archivo.Length);
        return "Archivo guardado.";
    });

    static bool Numero(string texto, out double valor) =>
        double.TryParse(texto?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out valor);

    class Rechazo : Exception
    {
        public Rechazo(string mensaje) : base(mensaje) { }
    }
}
