/*
 * One trip of the driver; ViajesPage passes its Id on to open the trip's cargas.
 */
using System;

namespace Conforme.Models
{
    public class Viaje
    {
        public Guid Id { get; set; }
        public int Numero { get; set; }
        public DateTime Fecha { get; set; }
        public string Filial { get; set; }
        public string Comentario { get; set; }
    }
}
