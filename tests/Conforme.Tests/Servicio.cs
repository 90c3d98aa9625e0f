/*
 * Runs the test web service as a child dotnet process for the life of one Servicio, handing it a
 * new files folder through an environment variable. The constructor returns only once the port
 * accepts a TCP connection, and Dispose kills the process and deletes that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Conforme.Tests
{
    // Levanta el servicio web de reemplazo (stubs/TestConsulta) en 127.0.0.1:5180, con sus datos de inicio.
    public sealed class Servicio : IDisposable
    {
        private readonly Process _proceso;

        /// <summary>
        /// A new folder name for each instance, so uploads from one Servicio never mix with
        /// another's.
        /// </summary>
        public string Archivos { get; } = Path.Combine(Path.GetTempPath(), "conforme-archivos-" + Guid.NewGuid().ToString("N"));

        public Servicio()
        {
            var raiz = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until the solution file is found; TrimEnd drops the
            // trailing slash so GetDirectoryName yields the parent instead of the same folder.
            while (!File.Exists(Path.Combine(raiz, "Conforme.sln")))
            {
                raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            }

            var inicio = new ProcessStartInfo("dotnet", Path.Combine(raiz, "stubs/TestConsulta/bin/Debug/net10.0/TestConsulta.dll") + " --urls http://127.0.0.1:5180")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            inicio.EnvironmentVariables["TESTCONSULTA_ARCHIVOS"] = Archivos;
            _proceso = Process.Start(inicio);
            // Both redirected streams are read and thrown away asynchronously, since an unread
            // pipe that fills up would block the child process.
            _proceso.OutputDataReceived += (s, e) => { };
            _proceso.ErrorDataReceived += (s, e) => { };
            _proceso.BeginOutputReadLine();
            _proceso.BeginErrorReadLine();

            // Polls up to 150 times with 100 ms pauses, about 15 seconds in all, before giving up.
            for (var intento = 0; intento < 150; intento++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", 5180))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            throw new InvalidOperationException("El servicio web no respondió.");
        }

        public void Dispose()
        {
            // Waiting for the exit makes sure the process has stopped before the folder it writes
            // into is deleted.
            _proceso.Kill();
            _proceso.WaitForExit();
            if (Directory.Exists(Archivos))
            {
                Directory.Delete(Archivos, true);
            }
        }
    }
}
