/*
 * Event data carrying one Shiny GPS reading, set once in the constructor.
 */
using System;
using Shiny.Locations;

namespace Conforme.Delegates
{
    public class GpsReadingEventArgs : EventArgs
    {
        public IGpsReading Reading { get; }

        public GpsReadingEventArgs(IGpsReading reading)
        {
            Reading = reading;
        }
    }
}
