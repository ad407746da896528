// Stands in for Android.App of Mono.Android: the application context, activities, dialogs,
// notifications, services and the manifest attributes. What a device would show is recorded in
// StandIn.Android.Records instead.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using StandIn.Android;

namespace Android.App
{
    public class Application : Context
    {
        static Context _context;

        /// <summary>The application context; a plain one is made when the host has set none.</summary>
        public static Context Context
        {
            get { return _context ?? (_context = new Application()); }
            set { _context = value; }
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    public class ActionBar
    {
        public int Icon { get; private set; }

        public void SetIcon(int resId)
        {
            Icon = resId;
        }
    }

    public class Activity : Context
    {
        public ActionBar ActionBar { get; } = new ActionBar();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Content.PM.Permission[] grantResults)
        {
        }

        /// <summary>Unhandled back finishes the activity, which is recorded.</summary>
        public virtual void OnBackPressed()
        {
            Records.FinishedActivities.Add(this);
        }

        internal void PerformCreate(Bundle bundle) => RunOnMainThread(() => OnCreate(bundle));
        internal void PerformResume() => RunOnMainThread(OnResume);

        static List<Action> _posted;

        /// <summary>Runs the action after the running lifecycle call, or at once outside one.</summary>
        internal static void Post(Action action)
        {
            if (_posted != null)
                _posted.Add(action);
            else
                action();
        }

        static void RunOnMainThread(Action lifecycleCall)
        {
            var outer = _posted;
            _posted = new List<Action>();
            try
            {
                lifecycleCall();
            }
            finally
            {
                var posted = _posted;
                _posted = outer;
                posted.ForEach(Post);
            }
        }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            // Only recorded: no activity starts and OnActivityResult is never called, whereas
            // Android launches the activity and later delivers its result to OnActivityResult.
            Records.StartedActivities.Add((this, intent, requestCode));
        }

        public void RunOnUiThread(Action action)
        {
            // Runs the action at once on the calling thread; Android does so only when called on
            // the UI thread and otherwise queues the action to that thread.
            action();
        }

        public Database.ICursor ManagedQuery(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            return ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);
        }
    }

    public class Service : Context
    {
    }

    public class Dialog : IDialogInterface
    {
        public Dialog(Context context, int themeResId)
        {
            Context = context;
            Theme = themeResId;
        }

        public Context Context { get; }
        public int Theme { get; }
        public Views.View ContentView { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }

        public void SetContentView(Views.View view)
        {
            ContentView = view;
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        /// <summary>Each show is recorded.</summary>
        public void Show()
        {
            IsShowing = true;
            Records.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            IsShowing = false;
        }

        public void Cancel()
        {
            Dismiss();
        }

        /// <summary>The host's press of a button.</summary>
        internal virtual void Press(DialogButtonType which)
        {
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        internal readonly Dictionary<DialogButtonType, EventHandler<DialogClickEventArgs>> Handlers = new Dictionary<DialogButtonType, EventHandler<DialogClickEventArgs>>();

        protected AlertDialog(Context context) : base(context, 0)
        {
        }

        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public Dictionary<DialogButtonType, string> ButtonTexts { get; } = new Dictionary<DialogButtonType, string>();

        internal override void Press(DialogButtonType which)
        {
            if (Handlers.TryGetValue(which, out var handler))
                handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
        }

        public class Builder
        {
            readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                _dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog.Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _dialog.SetCancelable(cancelable);
                return this;
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.ButtonTexts[DialogButtonType.Neutral] = text;
                _dialog.Handlers[DialogButtonType.Neutral] = handler;
                return this;
            }

            public AlertDialog Show()
            {
                // Returns the one dialog made in the builder's constructor, so showing twice gives
                // the same object; on Android each Show creates a new dialog.
                _dialog.Show();
                return _dialog;
            }
        }
    }

    /// <summary>
    /// Its picker holds the hour and minute. UpdateTime sets them and calls OnTimeChanged; OK
    /// (OnClick with Positive) reports the picker's values through TimeSet.
    /// </summary>
    public class TimePickerDialog : AlertDialog
    {
        readonly EventHandler<TimeSetEventArgs> _callBack;
        readonly Widget.TimePicker _picker;

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            _callBack = callBack;
            // is24HourView is ignored here; on Android it sets whether the picker shows 24-hour or
            // AM/PM time.
            _picker = new Widget.TimePicker(context) { Hour = hourOfDay, Minute = minute };
        }

        public virtual void UpdateTime(int hourOfDay, int minuteOfHour) => Pick(hourOfDay, minuteOfHour);

        /// <summary>The picker takes h:m, as a user's turn of it does, and reports them to OnTimeChanged.</summary>
        internal void Pick(int hourOfDay, int minuteOfHour)
        {
            _picker.Hour = hourOfDay;
            _picker.Minute = minuteOfHour;
            OnTimeChanged(_picker, hourOfDay, minuteOfHour);
        }

        public virtual void OnTimeChanged(Widget.TimePicker view, int hourOfDay, int minute)
        {
        }

        public virtual void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)DialogButtonType.Positive)
                _callBack?.Invoke(this, new TimeSetEventArgs(_picker.Hour, _picker.Minute));
        }

        internal override void Press(DialogButtonType which)
        {
            OnClick(this, (int)which);
            Dismiss();
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824
    }

    public class PendingIntent
    {
        PendingIntent(Intent intent, PendingIntentFlags flags)
        {
            Intent = intent;
            Flags = flags;
        }

        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // context and requestCode are ignored and each call makes a new object; on Android the
            // same request code with an equal intent gives back the existing pending intent.
            return new PendingIntent(intent, flags);
        }
    }

    /// <summary>Built by NotificationCompat.Builder; the builder's values are readable.</summary>
    public class Notification
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public int SmallIcon { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool ShowWhen { get; internal set; } = true;
        public PendingIntent ContentIntent { get; internal set; }
        public string ChannelId { get; internal set; }
    }

    public enum NotificationImportance
    {
        Default = 3
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public static NotificationManager FromContext(Context context)
        {
            return new NotificationManager();
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            Records.Channels[channel.Id] = channel;
        }

        /// <summary>From API 26 a notification shows only on a channel that was created.</summary>
        public void Notify(int id, Notification notification)
        {
            // Checks only the device level; on Android the channel rule applies when the app also
            // targets API 26 or later.
            var shown = DeviceState.SdkInt < 26 || (notification.ChannelId != null && Records.Channels.ContainsKey(notification.ChannelId));
            // Each call is added as a new entry; on Android a notify with an id that is already
            // showing replaces that notification.
            Records.Notifications.Add((id, notification, shown));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }
}
