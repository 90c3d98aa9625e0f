/*
 * Starts realtime GPS listening, copies each reading into static App fields and registers a
 * periodic background job. The constructor does this through async void methods, so neither
 * listening nor job registration has finished when it returns. Destroy must be called to detach
 * the reading handler.
 */
using Conforme.Delegates;
using Shiny.Jobs;
using Shiny.Locations;
using System;
using System.Collections.Generic;

namespace Conforme.ViewModels
{
    public class GpsPageViewModel : BaseViewModel
    {
        IGpsListener _gpsListener;
        IJobManager _jobManager;
        IGpsManager _gpsManager;
        /// <summary>
        /// The listener is started before the handler is attached, so a reading delivered in
        /// between is not stored.
        /// </summary>
        public GpsPageViewModel(IGpsManager gpsManager, IGpsListener gpsListener, IJobManager jobManager)
        {
            _gpsManager = gpsManager;
            _gpsListener = gpsListener;
            _jobManager = jobManager;

            IniciarListener();
            _gpsListener.OnReadingReceived += OnReadingReceived;

            CreateJob();
        }

        /// <summary>
        /// Overwrites the shared App values on every reading, converting the timestamp to local
        /// time.
        /// </summary>
        private void OnReadingReceived(object sender, GpsReadingEventArgs e)
        {
            App.Latitude = e.Reading.Position.Latitude;
            App.Longitude = e.Reading.Position.Longitude;
            App.Timestamp = e.Reading.Timestamp.ToLocalTime();
            App.Speed = e.Reading.Speed;
        }

        /// <summary>
        /// An active listener is stopped first, so the request always restarts with realtime
        /// background mode.
        /// </summary>
        public async void IniciarListener()
        {
            if (_gpsManager.IsListening())
                await this._gpsManager.StopListener();

            await this._gpsManager.StartListener(new GpsRequest
            {
                BackgroundMode = GpsBackgroundMode.Realtime
            });
        }

        /// <summary>
        /// Access is requested before registering. The job runs every 15 minutes, also in the
        /// foreground, and needs any internet connection; it carries its creation time as a
        /// parameter.
        /// </summary>
        public async void CreateJob()
        {
            await _jobManager.RequestAccess();

            var jobInfo = new JobInfo(typeof(JobDelegate), "Prueba", false)
            {
                RunOnForeground = true,
                RequiredInternetAccess = InternetAccess.Any,
                PeriodicTime = TimeSpan.FromMinutes(15),
                Parameters = new Dictionary<string, dynamic>
                {
                    { "CreationDate",DateTime.Now }
                }
            };

            await _jobManager.Register(jobInfo);
        }

        /// <summary>
        /// Detaches only the reading handler. The listener and the job stay active.
        /// </summary>
        public void Destroy()
        {
            _gpsListener.OnReadingReceived -= OnReadingReceived;
        }
    }
}
