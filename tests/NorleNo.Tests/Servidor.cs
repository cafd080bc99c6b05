/*
 * FreePort binds port 0 so the system picks an unused port, then releases it for the caller; Start
 * gives one to the stub server, runs its entry point on a background thread and polls before
 * exporting the URL.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorleNo.Tests
{
    /// <summary>
    /// Starts stubs/Server in this process on a free loopback port, once, and points
    /// NORLENO_API_URL at it.
    /// </summary>
    static class Servidor
    {
        /// <summary>
        /// Set once, by the static initializer, the first time a test touches Servidor.
        /// </summary>
        public static readonly string Url = Start();

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string Start()
        {
            var port = FreePort();
            var url = "http://127.0.0.1:" + port + "/";
            var main = Assembly.Load("NorleNo.Server").EntryPoint;
            new Thread(() => main.Invoke(null, new object[] { new[] { "--urls", url } })) { IsBackground = true }.Start();
            // Polls every 100 ms, up to 100 times, until a connection succeeds.
            for (var i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Dispose(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("NORLENO_API_URL", url);
            return url;
        }
    }
}
