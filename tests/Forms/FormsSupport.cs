using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bravatec.Xamarin.Forms;
using StandIn.Backend;
using Tests.Helpers;
using Xamarin.Forms;

namespace Tests.Forms
{
    /// <summary>Small waits and lookups shared by the Forms tests.</summary>
    internal static class FormsSupport
    {
        public static IEnumerable<T> Find<T>(Element root) => ((IElementController)root).Descendants().OfType<T>();

        /// <summary>Polls the condition for up to 10 s; a record list changed while read counts as not yet.</summary>
        public static bool WaitFor(Func<bool> condition) => SpinWait.SpinUntil(() =>
        {
            try { return condition(); } catch (InvalidOperationException) { return false; }
        }, 10000);

        /// <summary>Starts a legacy call and reads its reply in the completion callback (another thread).</summary>
        public static T Call<T>(Action<AsyncCallback> start, Func<IAsyncResult, T> read)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            start(r =>
            {
                try { done.SetResult(read(r)); } catch (Exception e) { done.SetException(e); }
            });
            return done.Task.WaitAsync(TimeSpan.FromSeconds(10)).GetAwaiter().GetResult();
        }

        public static MultiUser Alice => new MultiUser { MultiUserId = 101, UserName = "alice" };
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
