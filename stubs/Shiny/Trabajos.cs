// Sustituto de Shiny (stubs/): trabajos; corren solo cuando la aplicación llama a Run.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;

namespace Shiny.Jobs
{
    public enum InternetAccess { None, Any }

    public enum AccessState { Unknown, Available }

    public class JobInfo
    {
        public JobInfo(Type type, string identifier, bool repeat) { Type = type; Identifier = identifier; Repeat = repeat; }
        public Type Type { get; }
        public string Identifier { get; }
        public bool Repeat { get; }
        public bool RunOnForeground { get; set; }
        public InternetAccess RequiredInternetAccess { get; set; }
        public TimeSpan? PeriodicTime { get; set; }
        public IDictionary<string, object> Parameters { get; set; }
    }

    public interface IJob
    {
        Task Run(JobInfo jobInfo, CancellationToken cancelToken);
    }

    public interface IJobManager
    {
        Task<AccessState> RequestAccess();
        Task Register(JobInfo jobInfo);
        Task Run(string jobIdentifier, CancellationToken cancelToken = default);
    }

    class JobManager : IJobManager
    {
        readonly IServiceProvider _proveedor;
        readonly Dictionary<string, JobInfo> _trabajos = new Dictionary<string, JobInfo>();

        public JobManager(IServiceProvider proveedor) => _proveedor = proveedor;

        /// <summary>
        /// This always reports Available without checking any permission, unlike Shiny.
        /// </summary>
        public Task<AccessState> RequestAccess() => Task.FromResult(AccessState.Available);

        public Task Register(JobInfo jobInfo)
        {
            // This only records the job and replaces any job with the same identifier. Unlike
            // Shiny, nothing schedules it, so it runs only when Run is called.
            lock (_trabajos)
                _trabajos[jobInfo.Identifier] = jobInfo;
            return Task.CompletedTask;
        }

        public async Task Run(string jobIdentifier, CancellationToken cancelToken = default)
        {
            JobInfo info;
            lock (_trabajos)
                if (!_trabajos.TryGetValue(jobIdentifier, out info))
                    return;
            var contexto = SynchronizationContext.Current;
            contexto?.OperationStarted();
            try
            {
                await ((IJob)ActivatorUtilities.CreateInstance(_proveedor, info.Type)).Run(info, cancelToken);
            }
            catch (Exception e)
            {
                Telefono.Mostrar($"[error] {info.Identifier}: {e.Message}");
            }
            finally
            {
                contexto?.OperationCompleted();
            }
        }
    }
}
