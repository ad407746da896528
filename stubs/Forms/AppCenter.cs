// Stands in for Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes
// (packages of the same names). Start is recorded; TrackError records an error once Start has been
// called with Crashes and drops it before that.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>The secret of the last Start, or null.</summary>
        public static string AppSecret { get; set; }

        /// <summary>The services started so far, each once.</summary>
        public static List<Type> StartedServices { get; } = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            foreach (var service in services)
            {
                if (!StartedServices.Contains(service))
                    StartedServices.Add(service);
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        /// <summary>The errors tracked after Start with Crashes, in order.</summary>
        public static List<(Exception Exception, IDictionary<string, string> Properties)> TrackedErrors { get; } = new List<(Exception, IDictionary<string, string>)>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (AppCenter.StartedServices.Contains(typeof(Crashes)))
                TrackedErrors.Add((exception, properties));
        }
    }
}
