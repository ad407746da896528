// Stands in for the maker's backend: the command line that runs StandIn.Backend.BackendServer.
// Usage: dotnet run --project stubs/Backend -- <port> [seed.json]
using System;
using System.Threading;

namespace StandIn.Backend
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: Backend <port> [seed.json]");
                return 2;
            }

            using var server = new BackendServer(port, args.Length > 1 ? args[1] : null);
            server.Start();
            Console.WriteLine("Backend listening on " + server.Url);

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            return 0;
        }
    }
}
