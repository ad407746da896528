using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using StandIn.Android;
using WelmeRel.Droid;
using Xunit;

// The Forms, Android and Options statics are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Helpers
{
    /// <summary>
    /// Starts the app on the Android stand-in the way the host does, with HOME in a temp folder.
    /// </summary>
    public static class TestPlatform
    {
        public static string Home { get; private set; }

        [ModuleInitializer]
        internal static void UseTempHome()
        {
            Home = Path.Combine(Path.GetTempPath(), "bravatec-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOME", Home);
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
        }

        public static string Personal => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Resets the stand-in's records and settings, then creates and resumes the app's
        /// MainActivity, which initialises Forms and loads the app.
        /// </summary>
        public static MainActivity StartMainActivity()
        {
            Host.Reset();
            var activity = new MainActivity();
            Host.Create(activity);
            Host.Resume(activity);
            return activity;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
