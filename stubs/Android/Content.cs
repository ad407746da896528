// Stands in for Android.Content, Android.Content.PM, Android.Content.Res and Android.Database of
// Mono.Android: contexts, intents, receivers, the content resolver, the package manager and
// resources. Strings and the manifest are read from the app folder (StandIn.Android.DeviceState).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using StandIn.Android;

namespace Android.Content
{
    public class Context
    {
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";

        public Context ApplicationContext => App.Application.Context;
        public PM.PackageManager PackageManager { get; } = new PM.PackageManager();
        public string PackageName => DeviceState.PackageName;
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Res.Resources Resources { get; } = new Res.Resources();

        public Java.Lang.Object GetSystemService(string name)
        {
            if (name == ConnectivityService)
                return new Net.ConnectivityManager();
            if (name == LocationService)
                return new Locations.LocationManager();
            return null;
        }

        public void StartActivity(Intent intent)
        {
            // Only recorded; no activity is launched as it would be on Android.
            Records.StartedActivities.Add((this, intent, null));
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        /// <summary>
        /// Recorded. A filter for CONNECTIVITY_CHANGE gets the current state as the sticky broadcast
        /// does on a device: once the main thread is free, that is, after the running lifecycle
        /// call, or at once outside one.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Records.Receivers.Add((this, receiver, filter));
            if (!filter.Actions.Contains(Net.ConnectivityManager.ConnectivityAction))
                return null;
            // The intent carries only the action, with none of the extras that a device's
            // connectivity broadcast includes.
            var intent = new Intent().SetAction(Net.ConnectivityManager.ConnectivityAction);
            App.Activity.Post(() => receiver.OnReceive(this, intent));
            return intent;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>The activity class this intent names, or null.</summary>
        public Type Component { get; }
        public string Action { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Net.Uri Data { get; set; }

        /// <summary>The extras by key; a chooser holds its inner intent under ExtraIntent.</summary>
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, OS.IParcelable value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent().SetAction(ActionChooser);
            chooser.Extras[ExtraIntent] = target;
            chooser.Extras[ExtraTitle] = title;
            return chooser;
        }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }

    public class IntentFilter
    {
        public IntentFilter(string action)
        {
            Actions.Add(action);
        }

        public List<string> Actions { get; } = new List<string>();
    }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    /// <summary>
    /// A content URI resolves through DeviceState.ContentRows to its "_data" path; file:// URIs
    /// open the file itself.
    /// </summary>
    public class ContentResolver
    {
        public Database.ICursor Query(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // projection, selection and sort order are ignored, and the cursor always has just the
            // "_data" column, where Android returns the columns asked for.
            return DeviceState.ContentRows.TryGetValue(uri.ToString(), out var path) ? new Database.Cursor(path) : null;
        }

        public Stream OpenInputStream(Net.Uri uri)
        {
            var text = uri.ToString();
            if (text.StartsWith("file://"))
                return File.OpenRead(text.Substring("file://".Length));
            if (DeviceState.ContentRows.TryGetValue(text, out var path))
                return File.OpenRead(path);
            throw new FileNotFoundException(text);
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public enum LaunchMode
    {
        SingleTop = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public class PackageInfo
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Any package name gets the app's own version; Android throws NameNotFoundException
            // for a package that is not installed.
            return new PackageInfo { PackageName = packageName, VersionName = DeviceState.VersionName };
        }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public static Resources System { get; } = new Resources();

        public Util.DisplayMetrics DisplayMetrics => DeviceState.DisplayMetrics;

        /// <summary>
        /// Finds the name of the String field with this id in any loaded Resource class and returns
        /// the string of that name from Resources/values/strings.xml in the app folder.
        /// </summary>
        public string GetString(int id)
        {
            var name = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !a.FullName.StartsWith("System") && !a.FullName.StartsWith("Microsoft"))
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => t.Name == "String" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;
            var value = XDocument.Load(global::System.IO.Path.Combine(DeviceState.AppFolder, "Resources", "values", "strings.xml"))
                .Root.Elements("string").FirstOrDefault(e => name != null && (string)e.Attribute("name") == name)?.Value;
            // Android throws Resources.NotFoundException for an unknown id, not
            // KeyNotFoundException.
            if (value == null)
                throw new KeyNotFoundException("No string resource 0x" + id.ToString("x"));
            return value.Replace("\\'", "'").Replace("\\\"", "\"");
        }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        void Close();
    }

    /// <summary>One row with the single column "_data".</summary>
    internal class Cursor : ICursor
    {
        readonly string _data;
        int _position = -1;

        public Cursor(string data)
        {
            _data = data;
        }

        public bool MoveToFirst() => (_position = 0) == 0;
        public bool MoveToNext() => ++_position == 0;
        public int GetColumnIndex(string columnName) => columnName == "_data" ? 0 : -1;

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = GetColumnIndex(columnName);
            if (index < 0)
                throw new ArgumentException("column '" + columnName + "' does not exist");
            return index;
        }

        public string GetString(int columnIndex)
        {
            // Reading before the first row throws CursorIndexOutOfBoundsException on Android, not
            // IndexOutOfRangeException.
            if (_position != 0 || columnIndex != 0)
                throw new IndexOutOfRangeException();
            return _data;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
