using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bravatec.Xamarin.Forms;
using Tests.Helpers;
using Xamarin.Forms;

namespace Tests.Forms
{
    /// <summary>Small waits and lookups shared by the Forms tests.</summary>
    internal static class FormsSupport
    {
        public static IEnumerable<T> Find<T>(Element root) => ((IElementController)root).Descendants().OfType<T>();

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
}
