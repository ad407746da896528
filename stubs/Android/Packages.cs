// Stands in for the Android-bound packages: Xamarin.Firebase.Iid and .Messaging, Xamarin.Azure
// NotificationHubs (WindowsAzure.Messaging), Plugin.CurrentActivity, the Android part of
// Plugin.Permissions, the Android renderers of FFImageLoading.Forms and SlideOverKit.Droid.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using StandIn.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(FFImageLoading.Forms.CachedImage), typeof(FFImageLoading.Forms.Platform.CachedImageRenderer))]

namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }

    /// <summary>The token is DeviceState.FcmToken.</summary>
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        public string Token => DeviceState.FcmToken;
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    /// <summary>Built by the host.</summary>
    public class RemoteMessage
    {
        readonly Notification _notification;

        public RemoteMessage(string from, IDictionary<string, string> data, Notification notification = null)
        {
            From = from;
            Data = data ?? new Dictionary<string, string>();
            _notification = notification;
        }

        public string From { get; }
        public IDictionary<string, string> Data { get; }
        public Notification GetNotification() => _notification;

        public class Notification
        {
            public Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }
            public string Body { get; }
        }
    }
}

namespace WindowsAzure.Messaging
{
    public class Registration
    {
        public string RegistrationId { get; internal set; }
    }

    /// <summary>Registrations are recorded; DeviceState.HubRegisterFails makes Register throw.</summary>
    public class NotificationHub
    {
        readonly string _path;
        readonly string _connectionString;

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            if (string.IsNullOrEmpty(notificationHubPath))
                throw new ArgumentException("notificationHubPath");
            if (string.IsNullOrEmpty(connectionString))
                throw new ArgumentException("connectionString");
            _path = notificationHubPath;
            _connectionString = connectionString;
        }

        public Registration Register(string pnsHandle, params string[] tags)
        {
            if (DeviceState.HubRegisterFails)
                throw new Exception("Registration failed");
            // The id is a fresh random GUID and nothing is sent to a hub, unlike the Azure client,
            // which gets its registration from the service.
            var registration = new Registration { RegistrationId = Guid.NewGuid().ToString() };
            Records.HubRegistrations.Add((_path, _connectionString, pnsHandle, tags, registration.RegistrationId));
            return registration;
        }
    }
}

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();
        public Activity Activity { get; set; }

        public void Init(Activity activity, Bundle bundle)
        {
            // The bundle is ignored and no lifecycle callbacks are registered, so Activity changes
            // only through Init or its setter; the plugin tracks the current activity through
            // those callbacks.
            Activity = activity;
        }
    }
}

namespace Plugin.Permissions
{
    /// <summary>Answers as stubs/Forms' PermissionsStandIn; results from the activity are recorded.</summary>
    public class PermissionsImplementation : StandIn.Forms.PermissionsStandIn
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Results are only recorded; no pending permission request is completed by them, as
            // the plugin would do.
            Records.PermissionResults.Add((requestCode, permissions, grantResults));
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public class CachedImageRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<CachedImage, Android.Views.View>
    {
        public CachedImageRenderer(Context context) : base(context)
        {
        }

        public CachedImageRenderer()
        {
        }

        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}

namespace FFImageLoading.Forms.Droid
{
    public class CachedImageRenderer : Platform.CachedImageRenderer
    {
        public CachedImageRenderer(Context context) : base(context)
        {
        }

        public CachedImageRenderer()
        {
        }
    }
}

namespace SlideOverKit.Droid
{
    public class SlideOverKitDroidHandler
    {
    }
}
