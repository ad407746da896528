using System;
using System.Threading;
using Bravatec.Xamarin.Forms;
using StandIn.Backend;

namespace Tests.Helpers
{
    internal static class Wait
    {
        /// <summary>Polls the condition for up to 10 s; a record list changed while read counts as not yet.</summary>
        public static bool WaitFor(Func<bool> condition) => SpinWait.SpinUntil(() =>
        {
            try { return condition(); } catch (InvalidOperationException) { return false; }
        }, 10000);
    }

    /// <summary>
    /// Points the legacy service ("service/" under the address) and the REST base at a test server;
    /// Dispose puts the Options statics back.
    /// </summary>
    internal class ServiceScope : IDisposable
    {
        readonly bool _debug = Options.DebugWebserviceCalls;
        readonly Uri _api = Options.BravatecApiBaseUrl;

        public ServiceScope(string url)
        {
            Options.WebserviceUrl = url + "service/";
            Options.ForceCustomWebserviceInProduction = true;
            Options.BravatecApiBaseUrl = new Uri(url);
        }

        public virtual void Dispose()
        {
            Options.ForceCustomWebserviceInProduction = false;
            Options.WebserviceUrl = null;
            Options.DebugWebserviceCalls = _debug;
            Options.BravatecApiBaseUrl = _api;
        }
    }

    /// <summary>The backend stand-in, started, with the service addresses pointed at it.</summary>
    internal sealed class BackendScope : ServiceScope
    {
        public BackendServer Server { get; }

        public BackendScope() : this(new BackendServer(TestPlatform.FreePort())) { }

        BackendScope(BackendServer server) : base(server.Url)
        {
            Server = server;
            server.Start();
        }

        public override void Dispose()
        {
            Server.Dispose();
            base.Dispose();
        }
    }
}
