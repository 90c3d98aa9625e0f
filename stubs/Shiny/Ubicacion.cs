// Sustituto de Shiny (stubs/): GPS, alimentado por las lecturas del teléfono (Telefono.LecturaGps).
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;

namespace Shiny.Locations
{
    public enum GpsBackgroundMode { None, Realtime }

    public class GpsRequest
    {
        public GpsBackgroundMode BackgroundMode { get; set; }
    }

    public class Position
    {
        internal Position(double latitud, double longitud) { Latitude = latitud; Longitude = longitud; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public interface IGpsReading
    {
        Position Position { get; }
        DateTime Timestamp { get; }
        double Speed { get; }
    }

    public interface IGpsDelegate
    {
        Task OnReading(IGpsReading reading);
    }

    public interface IGpsManager
    {
        bool IsListening();
        Task StartListener(GpsRequest request);
        Task StopListener();
    }

    class Lectura : IGpsReading
    {
        public Position Position { get; set; }
        public DateTime Timestamp { get; set; }
        public double Speed { get; set; }
    }

    class GpsManager : IGpsManager
    {
        readonly IServiceProvider _proveedor;
        bool _escuchando;

        public GpsManager(IServiceProvider proveedor) => _proveedor = proveedor;

        public bool IsListening() => _escuchando;

        public Task StartListener(GpsRequest request)
        {
            // The request and its BackgroundMode are ignored, and no location permission is asked
            // for, unlike Shiny. Readings arrive only when Telefono raises LecturaGps.
            if (!_escuchando)
                Telefono.LecturaGps += Leer;
            _escuchando = true;
            return Task.CompletedTask;
        }

        public Task StopListener()
        {
            Telefono.LecturaGps -= Leer;
            _escuchando = false;
            return Task.CompletedTask;
        }

        void Leer(double latitud, double longitud, double velocidad)
        {
            var lectura = new Lectura { Position = new Position(latitud, longitud), Timestamp = DateTime.UtcNow, Speed = velocidad };
            foreach (var d in _proveedor.GetServices<IGpsDelegate>())
                d.OnReading(lectura);
        }
    }
}
