/*
 * Routing result from the service: a URL and a message.
 */
namespace Conforme.Models
{
    public class PeticionRuteo
    {
        public string URL { get; set; }
        public string Mensaje { get; set; }
    }
}
