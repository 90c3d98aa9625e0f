/*
 * Subscription side of GpsListener, exposing only the reading event.
 */
using System;

namespace Conforme.Delegates
{
    public interface IGpsListener
    {
        event EventHandler<GpsReadingEventArgs> OnReadingReceived;
    }
}
