/*
 * Shiny GPS delegate that re-raises every reading as the OnReadingReceived event for code holding
 * it as IGpsListener, and completes at once.
 */
using System;
using System.Threading.Tasks;
using Shiny.Locations;

namespace Conforme.Delegates
{
    public class GpsListener : IGpsDelegate, IGpsListener
    {
        public event EventHandler<GpsReadingEventArgs> OnReadingReceived;

        public Task OnReading(IGpsReading reading)
        {
            OnReadingReceived?.Invoke(this, new GpsReadingEventArgs(reading));
            return Task.CompletedTask;
        }
    }
}
