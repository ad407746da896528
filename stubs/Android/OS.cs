// Stands in for the smaller namespaces of Mono.Android (Android root Resource, Android.Locations,
// .Net, .OS, .Provider, .Runtime, .Text, .Util), for Java.Lang and Java.IO, and for
// AndroidX.Core.App.NotificationCompat. Device values come from StandIn.Android.DeviceState.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using StandIn.Android;

namespace Android
{
    public class Resource
    {
        public class Color
        {
            public const int Transparent = 17170445;
        }

        public class Style
        {
            public const int ThemeTranslucentNoTitleBar = 16973839;
        }
    }
}

namespace Android.Locations
{
    public enum Accuracy
    {
        Fine = 1,
        Coarse = 2
    }

    public class Criteria
    {
        public Accuracy Accuracy { get; set; }
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>Providers and their last fixes come from DeviceState.</summary>
    public class LocationManager : Java.Lang.Object
    {
        /// <summary>
        /// The enabledOnly argument is ignored, so every provider in DeviceState comes back; on
        /// Android, passing true returns only the enabled providers.
        /// </summary>
        public IList<string> GetProviders(bool enabledOnly)
        {
            return DeviceState.LocationProviders.ToList();
        }

        public Location GetLastKnownLocation(string provider)
        {
            return DeviceState.LastKnownLocations.TryGetValue(provider, out var location) ? location : null;
        }
    }
}

namespace Android.Net
{
    public class Uri : OS.IParcelable
    {
        readonly string _text;

        Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => _text;
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class NetworkInfo
    {
        public bool IsConnected { get; set; }
    }

    /// <summary>A radio missing from DeviceState.Networks has no NetworkInfo.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
        {
            return DeviceState.Networks.TryGetValue(networkType, out var info) ? info : null;
        }
    }
}

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        N = 24,
        O = 26
    }

    public class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)DeviceState.SdkInt;
        }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(DeviceState.ExternalStorageRoot);
    }
}

namespace Android.Provider
{
    public sealed class MediaStore
    {
        public static class Images
        {
            public static class Media
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }

                /// <summary>
                /// Writes a JPEG under Pictures of the external storage root and returns its new
                /// content URI, or null when denied (DeviceState.InsertImageFails) or given no bitmap.
                /// </summary>
                public static string InsertImage(Content.ContentResolver cr, Graphics.Bitmap source, string title, string description)
                {
                    // The resolver and the description are not used, and the file name comes
                    // straight from the title; the Android method inserts through the given
                    // resolver and stores the description.
                    if (DeviceState.InsertImageFails || source == null)
                        return null;
                    var folder = Path.Combine(DeviceState.ExternalStorageRoot, "Pictures");
                    Directory.CreateDirectory(folder);
                    var path = Path.Combine(folder, title + ".jpg");
                    using (var stream = File.Create(path))
                        source.Compress(Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
                    var uri = "content://media/external/images/media/" + (DeviceState.ContentRows.Count + 1);
                    DeviceState.ContentRows[uri] = path;
                    return uri;
                }
            }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Empty in this stub; in Xamarin.Android this call refreshes the resource ids of
        /// referenced libraries.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Text
{
    public enum FromHtmlOptions
    {
        ModeLegacy = 0
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    /// <summary>Spanned text keeps the HTML; its string is the text without tags. Null source throws, as on a device.</summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source) => new Spanned(source ?? throw new Java.Lang.NullPointerException());
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => new Spanned(source ?? throw new Java.Lang.NullPointerException());

        class Spanned : ISpanned
        {
            readonly string _text;

            public Spanned(string html)
            {
                _text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html ?? "", "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
            }

            public override string ToString() => _text;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Records.LogLines.Add("D/" + tag + ": " + msg);
            // Always returns 0 here, whereas Android's Log.d returns the number of bytes written.
            return 0;
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }

    public interface ICharSequence
    {
    }

    public class OutOfMemoryError : Exception
    {
    }

    public class NullPointerException : Exception
    {
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}

namespace AndroidX.Core.App
{
    public class NotificationCompat
    {
        public class Builder
        {
            readonly Android.App.Notification _notification = new Android.App.Notification();

            public Builder(Android.Content.Context context)
            {
            }

            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetShowWhen(bool show) { _notification.ShowWhen = show; return this; }
            public Builder SetContentIntent(Android.App.PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetChannelId(string channelId) { _notification.ChannelId = channelId; return this; }
            /// <summary>
            /// Every call returns the same Notification instance, so later setter calls change
            /// notifications already built; the AndroidX builder makes a new Notification on each
            /// Build.
            /// </summary>
            public Android.App.Notification Build() => _notification;
        }
    }
}
