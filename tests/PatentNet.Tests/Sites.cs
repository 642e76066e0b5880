using System;
using System.Net;
using System.Net.Sockets;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PatentNet.Tests
{
    /// <summary>The stand-in server for the patent sites, on a free port of this machine, set as
    /// the proxy of every request the tests' programs make.</summary>
    public sealed class Sites : IDisposable
    {
        private readonly PatentSites.Server server;

        public Sites()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new PatentSites.Server(port, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "patents.txt"));
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public void Dispose() { server.Stop(); }
    }
}
