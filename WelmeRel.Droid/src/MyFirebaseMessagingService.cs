/*
 * Turns each incoming Firebase message into a local Android notification. OnMessageReceived takes
 * the text from the notification payload when one is present, otherwise from the data payload.
 * SendNotification then builds a notification that reopens MainActivity when tapped, and puts it
 * on the app's channel on Android 8.0 and later.
 */
using Android.App;
using Android.Content;
using Android.Media;
using AndroidX.Core.App;
using Android.Util;
using Firebase.Iid;
using Firebase.Messaging;
using System.Linq;
using WindowsAzure.Messaging;

namespace WelmeRel.Droid
{
    [Service(Exported = true), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "MyFirebaseMsgService";
        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);
            if (message.GetNotification() != null)
            {
                Log.Debug(TAG, "Notification Message Body: " + message.GetNotification().Body);
                SendNotification(message.GetNotification().Body, message.GetNotification().Title);
            }
            else
            {
                // Data-only messages carry no separate title or body, so the first value in the
                // data dictionary is used for both; First needs the dictionary to hold at least
                // one entry.
                SendNotification(message.Data.Values.First(), message.Data.Values.First());
            }
        }

        void SendNotification(string messageBody, string messageTitle)
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            // OneShot lets the pending intent fire once, and ClearTop on the intent brings an
            // existing MainActivity forward rather than stacking a new one over it.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

            var notificationBuilder = new NotificationCompat.Builder(this)
                .SetContentTitle(messageTitle)
                .SetSmallIcon(Resource.Drawable.notify)
                .SetContentText(messageBody)
                .SetAutoCancel(true)
                .SetShowWhen(false)
                .SetContentIntent(pendingIntent);

            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O)
                notificationBuilder.SetChannelId(MainActivity.CHANNEL_ID);

            var notificationManager = global::Android.App.NotificationManager.FromContext(this);

            // The fixed id of 0 makes each new notification replace the one still shown rather
            // than adding another.
            notificationManager.Notify(0, notificationBuilder.Build());
        }
    }


}
