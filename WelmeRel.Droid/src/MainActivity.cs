using Android.App;
using Android.Content;
using Android.OS;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Shell.Droid;
using Xamarin.Forms;

namespace WelmeRel.Droid
{
    /// <summary>
    /// The app's main activity: sets the app's keys, its settings manager, the notification channel
    /// and the connectivity receiver, then loads the Forms app.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Icon = "@drawable/icon")]
    public class MainActivity : BRAVATECActivity
    {
        public const string CHANNEL_ID = "welmerel_notifications";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Options.ApplicationKey = Resources.GetString(Resource.String.ApplicationKey);
            Options.ApplicationSecret = Resources.GetString(Resource.String.ApplicationSecret);
            Constants.NotificationHubPath = Resources.GetString(Resource.String.NotificationHubPath);
            Constants.ConnectionString = Resources.GetString(Resource.String.NotificationHubConnectionString);

            DependencyService.Register<SettingsManager_Prilevio>();

            // From Android 8 (API 26), notifications are shown only on a channel that exists.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationManager.FromContext(this).CreateNotificationChannel(new NotificationChannel(CHANNEL_ID, Resources.GetString(Resource.String.ApplicationName), NotificationImportance.Default));
            }

            // Connectivity broadcasts reach only receivers registered at run time.
            RegisterReceiver(new ConnectionChangeReceiver(), new IntentFilter("android.net.conn.CONNECTIVITY_CHANGE"));

            LoadApplication(new App());
        }
    }
}
