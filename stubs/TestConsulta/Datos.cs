// Sustituto del servicio web TestConsulta de la empresa (stubs/): los datos de la empresa, leídos de datos.json y guardados en memoria.
using System.Text.Json;

namespace TestConsulta;

public class Datos
{
    public List<Usuario> Usuarios { get; set; }
    public List<DatosViajesDeDistribucion> Viajes { get; set; }
    public List<DatosCarga> Cargas { get; set; }
    public List<EstadoCargaViewModel> Estados { get; set; }
    public List<EstadoCargaViewModel> EstadosRedespacho { get; set; }
    public List<EstadoCargaViewModel> EstadosRetiro { get; set; }
    public string Carpeta { get; private set; }

    public static Datos Cargar(string archivo, string carpeta)
    {
        var datos = JsonSerializer.Deserialize<Datos>(File.ReadAllText(archivo), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip });
        datos.Carpeta = carpeta;
        Directory.CreateDirectory(carpeta);
        foreach (var v in datos.Viajes)
            v.Fecha = DateTime.Today.AddDays(v.Dias);
        foreach (var c in datos.Cargas)
        {
            c.Fecha = DateTime.Today.AddDays(c.Dias).AddHours(8);
            c.FechaActualizacion = c.Fecha;
            if (c.Conformada)
                datos.Registrar(c, c.CodigoEstado, c.ObservacionEntrega, DateTime.Today.AddDays(c.DiasConforme ?? 0).AddHours(9));
            else
                c.Estado = "";
            c.EstadoPorTrazabilidadCargaViaje ??= "En distribución";
        }
        return datos;
    }

    public Usuario Usuario(string nombre, string password) =>
        Usuarios.FirstOrDefault(u => string.Equals(u.Nombre, nombre?.Trim(), StringComparison.OrdinalIgnoreCase) && u.Password == password);

    public DatosCarga Carga(string id) => Guid.TryParse(id, out var g) ? Cargas.FirstOrDefault(c => c.Id == g) : null;

    public DatosViajesDeDistribucion Viaje(string id) => Guid.TryParse(id, out var g) ? Viajes.FirstOrDefault(v => v.Id == g) : null;

    public string Descripcion(string codigo) =>
        Estados.Concat(EstadosRedespacho).Concat(EstadosRetiro).FirstOrDefault(e => e.IdExterno == codigo)?.Descripcion;

    public void Registrar(DatosCarga c, string codigo, string comentario, DateTime fecha)
    {
        var descripcion = Descripcion(codigo);
        c.CodigoEstado = codigo;
        c.RetiradoDelRemitente |= codigo == "RC";
        c.Estado = $"{descripcion}-{comentario}";
        c.ObservacionEntrega = comentario;
        c.EstadoPorTrazabilidadCargaViaje = descripcion;
        c.FechaActualizacion = fecha;
    }
}
