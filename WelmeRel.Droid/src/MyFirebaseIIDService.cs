using Android.App;
using Android.Content;
using Android.Media;
using AndroidX.Core.App;
using Android.Util;
using Firebase.Iid;
using Firebase.Messaging;
using System.Linq;
using WindowsAzure.Messaging;
using System.Collections.Generic;
using Bravatec.Xamarin.Shell;

namespace WelmeRel.Droid
{
    /// <summary>
    /// Runs whenever FCM issues a new token, so the hub registration is repeated on every refresh.
    /// </summary>
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = "MyFirebaseIIDService";
        NotificationHub hub;

        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug(TAG, "FCM token: " + refreshedToken);
            SendRegistrationToServer(refreshedToken);
        }
        void SendRegistrationToServer(string token)
        {
            // Register with Notification Hubs
            hub = new NotificationHub(Bravatec.Xamarin.Shell.Droid.Constants.NotificationHubPath,
                                        Bravatec.Xamarin.Shell.Droid.Constants.ConnectionString, this);

            // Register makes a network call. Any exception ends here and does not escape the
            // service.
            try
            {
                //This gives us a unique string, and we may want to store this for any custom code
                //that needs it, or how to allow a user to turn off an notifications coming in.  
                List<string> androidTag = new List<string>();
                // Tagging with the device id lets the server send to this one device.
                androidTag.Add(Plugin.DeviceInfo.CrossDeviceInfo.Current.Id);

                var regID = hub.Register(token, androidTag.ToArray()).RegistrationId;

                Log.Debug(TAG, $"Successful registration of ID {regID}");

                SettingsManager_Prilevio settings = new SettingsManager_Prilevio();
                // Stores the device id, not the FCM token, under "UserToken".
                settings.Save("UserToken", Plugin.DeviceInfo.CrossDeviceInfo.Current.Id);
            }
            catch (System.Exception ex)
            {
                Log.Debug(TAG, $"Failed registration: {ex}");
            }
        }
    }
}
