// Host side of the Android stand-in (no Android type): the device settings, what the program
// showed or did (records), and the calls a host or test makes in place of the system and the
// user. The program never imports this namespace.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Net;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StandIn.Android
{
    /// <summary>Device settings; Host.Reset restores the defaults.</summary>
    public static class DeviceState
    {
        static string _packageName, _versionName;

        static DeviceState() => Defaults();

        public static int SdkInt { get; set; }

        /// <summary>Holds Resources/values/strings.xml and AndroidManifest.xml; the output folder by default.</summary>
        public static string AppFolder { get; set; }

        /// <summary>From the manifest unless set.</summary>
        public static string PackageName
        {
            get { return _packageName ?? Manifest("package"); }
            set { _packageName = value; }
        }

        /// <summary>From the manifest unless set.</summary>
        public static string VersionName
        {
            get { return _versionName ?? Manifest("{http://schemas.android.com/apk/res/android}versionName"); }
            set { _versionName = value; }
        }

        public static DisplayMetrics DisplayMetrics { get; set; }

        /// <summary>Wi-Fi and mobile; remove an entry to take that radio away.</summary>
        public static Dictionary<ConnectivityType, NetworkInfo> Networks { get; } = new Dictionary<ConnectivityType, NetworkInfo>();

        /// <summary>Enabled location providers, in order, and their last fixes.</summary>
        public static List<string> LocationProviders { get; } = new List<string>();
        public static Dictionary<string, Location> LastKnownLocations { get; } = new Dictionary<string, Location>();

        /// <summary>Content URI ("content://…") to its "_data" file path, which also gives its stream.</summary>
        public static Dictionary<string, string> ContentRows { get; } = new Dictionary<string, string>();

        public static bool InsertImageFails { get; set; }
        public static string ExternalStorageRoot { get; set; }
        public static string FcmToken { get; set; }
        public static bool HubRegisterFails { get; set; }

        /// <summary>Makes BitmapFactory throw Java.Lang.OutOfMemoryError.</summary>
        public static bool CodecThrowsOutOfMemory { get; set; }

        /// <summary>Answers to Forms alerts by title; a missing title answers false (cancel).</summary>
        public static Dictionary<string, bool> AlertAnswers { get; } = new Dictionary<string, bool>();

        /// <summary>Answers to Forms action sheets by title; a missing title answers the cancel text.</summary>
        public static Dictionary<string, string> ActionSheetAnswers { get; } = new Dictionary<string, string>();

        internal static void Defaults()
        {
            SdkInt = 33;
            AppFolder = AppContext.BaseDirectory;
            _packageName = _versionName = null;
            DisplayMetrics = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3 };
            Networks.Clear();
            Networks[ConnectivityType.Wifi] = new NetworkInfo { IsConnected = true };
            Networks[ConnectivityType.Mobile] = new NetworkInfo { IsConnected = false };
            LocationProviders.Clear();
            LocationProviders.AddRange(new[] { "gps", "network" });
            LastKnownLocations.Clear();
            ContentRows.Clear();
            InsertImageFails = false;
            ExternalStorageRoot = Path.Combine(Path.GetTempPath(), "StandIn.Android", "sdcard");
            FcmToken = "fcm-token";
            HubRegisterFails = false;
            CodecThrowsOutOfMemory = false;
            AlertAnswers.Clear();
            ActionSheetAnswers.Clear();
        }

        static string Manifest(string attribute)
        {
            var path = Path.Combine(AppFolder, "AndroidManifest.xml");
            return File.Exists(path) ? (string)XDocument.Load(path).Root.Attribute(attribute) : null;
        }
    }

    /// <summary>What the program did where a device would show or send something.</summary>
    public static class Records
    {
        /// <summary>StartActivity and StartActivityForResult (with its request code).</summary>
        public static List<(Context Caller, Intent Intent, int? RequestCode)> StartedActivities { get; } = new List<(Context, Intent, int?)>();
        public static List<(Activity Activity, int RequestCode, Result Result, Intent Data)> ActivityResults { get; } = new List<(Activity, int, Result, Intent)>();
        public static List<Activity> FinishedActivities { get; } = new List<Activity>();
        public static List<(int Id, Notification Notification, bool Shown)> Notifications { get; } = new List<(int, Notification, bool)>();
        public static Dictionary<string, NotificationChannel> Channels { get; } = new Dictionary<string, NotificationChannel>();

        /// <summary>Each Show of a Dialog, AlertDialog or TimePickerDialog.</summary>
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        public static List<(Page Page, string Title, string Message, string Accept, string Cancel)> Alerts { get; } = new List<(Page, string, string, string, string)>();
        public static List<(Page Page, string Title, string Cancel, string Destruction, string[] Buttons)> ActionSheets { get; } = new List<(Page, string, string, string, string[])>();
        public static List<System.Uri> OpenedUris { get; } = new List<System.Uri>();
        public static List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> Receivers { get; } = new List<(Context, BroadcastReceiver, IntentFilter)>();
        public static List<(string Path, string ConnectionString, string Handle, string[] Tags, string RegistrationId)> HubRegistrations { get; } = new List<(string, string, string, string[], string)>();
        public static List<(int RequestCode, string[] Permissions, global::Android.Content.PM.Permission[] GrantResults)> PermissionResults { get; } = new List<(int, string[], global::Android.Content.PM.Permission[])>();

        /// <summary>Device.StartTimer calls; Host.FireTimers runs them.</summary>
        public static List<(TimeSpan Interval, Func<bool> Callback)> Timers { get; } = new List<(TimeSpan, Func<bool>)>();

        /// <summary>The app-wide cookie store (URL to cookie); CookieManager.RemoveAllCookie empties it.</summary>
        public static Dictionary<string, string> Cookies { get; } = new Dictionary<string, string>();

        /// <summary>Log lines as "D/tag: message".</summary>
        public static List<string> LogLines { get; } = new List<string>();

        internal static void Clear()
        {
            StartedActivities.Clear();
            ActivityResults.Clear();
            FinishedActivities.Clear();
            Notifications.Clear();
            Channels.Clear();
            Dialogs.Clear();
            Alerts.Clear();
            ActionSheets.Clear();
            OpenedUris.Clear();
            Receivers.Clear();
            HubRegistrations.Clear();
            PermissionResults.Clear();
            Timers.Clear();
            Cookies.Clear();
            LogLines.Clear();
        }
    }

    /// <summary>Calls made in place of the system and the user.</summary>
    public static class Host
    {
        public static T CreateActivity<T>() where T : Activity, new() => new T();
        public static Activity CreateActivity(Type type) => (Activity)Activator.CreateInstance(type);

        public static void Create(Activity activity, global::Android.OS.Bundle savedInstanceState = null) => activity.PerformCreate(savedInstanceState);
        public static void Resume(Activity activity) => activity.PerformResume();
        public static void BackPressed(Activity activity) => activity.OnBackPressed();

        public static void ActivityResult(Activity activity, int requestCode, Result resultCode, Intent data)
        {
            Records.ActivityResults.Add((activity, requestCode, resultCode, data));
            activity.PerformActivityResult(requestCode, resultCode, data);
        }

        public static void RequestPermissionsResult(Activity activity, int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
            => activity.OnRequestPermissionsResult(requestCode, permissions, grantResults);

        /// <summary>Delivers to every registered receiver whose filter has the intent's action; returns how many got it.</summary>
        public static int SendBroadcast(Intent intent)
        {
            var targets = Records.Receivers.Where(r => r.Filter.Actions.Contains(intent.Action)).ToList();
            foreach (var r in targets)
                r.Receiver.OnReceive(r.Context, intent);
            return targets.Count;
        }

        /// <summary>
        /// The renderer the Registrar gives for the element's type (or its nearest registered base),
        /// made with (Context) when it has that constructor, else (), then given the element. Null
        /// when none is registered.
        /// </summary>
        public static global::Android.Views.View AttachRenderer(VisualElement element, Context context = null)
        {
            var type = Registrar.Registered.GetHandlerType(element.GetType());
            if (type == null)
                return null;
            var withContext = type.GetConstructor(new[] { typeof(Context) });
            var renderer = withContext != null
                ? withContext.Invoke(new object[] { context ?? global::Xamarin.Forms.Forms.Context })
                : Activator.CreateInstance(type);
            ((global::Xamarin.Forms.Platform.Android.IRenderer)renderer).SetElement(element);
            return (global::Android.Views.View)renderer;
        }

        /// <summary>The user turns the dialog's picker to h:m (real minutes, through OnTimeChanged) and presses OK.</summary>
        public static void SetTime(TimePickerDialog dialog, int hour, int minute)
        {
            dialog.Pick(hour, minute);
            dialog.Press(DialogButtonType.Positive);
        }

        /// <summary>The user presses a dialog button: its handler runs and the dialog closes.</summary>
        public static void PressDialogButton(Dialog dialog, DialogButtonType which) => dialog.Press(which);

        /// <summary>Runs each recorded timer once; those that return false are dropped. Returns how many ran.</summary>
        public static int FireTimers()
        {
            var timers = Records.Timers.ToList();
            foreach (var timer in timers)
            {
                if (!timer.Callback())
                    Records.Timers.Remove(timer);
            }
            return timers.Count;
        }

        /// <summary>
        /// Clears the records and restores the settings, the contexts (Forms.Context,
        /// Application.Context) and the permission and App Center state of stubs/Forms.
        /// </summary>
        public static void Reset()
        {
            Records.Clear();
            DeviceState.Defaults();
            global::Xamarin.Forms.Forms.Context = null;
            global::Android.App.Application.Context = null;
            StandIn.Forms.PermissionsStandIn.Answers.Clear();
            StandIn.Forms.PermissionsStandIn.Statuses.Clear();
            StandIn.Forms.PermissionsStandIn.OpenAppSettingsCalls = 0;
            Microsoft.AppCenter.AppCenter.AppSecret = null;
            Microsoft.AppCenter.AppCenter.StartedServices.Clear();
            Microsoft.AppCenter.Crashes.Crashes.TrackedErrors.Clear();
        }
    }
}
