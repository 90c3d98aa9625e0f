/*
 * Shiny background job that sends the position, speed and time held in static App members to the
 * service.
 */
using System.Threading;
using System.Threading.Tasks;
using Shiny.Jobs;

namespace Conforme.Delegates
{
    public class JobDelegate : IJob
    {
        public async Task Run(JobInfo jobInfo, CancellationToken cancelToken)
        {
            await App.SoapService.EnviarGeolocalizacion(App.Latitude, App.Longitude, App.Timestamp, App.Speed);
        }
    }
}
