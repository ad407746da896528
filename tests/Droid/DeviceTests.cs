/*
 * Tests of the Android pieces that deal with the device: the media picker, Firebase push messages
 * and token refresh, connectivity broadcasts and image sharing. A picked file is written to the
 * Personal folder and mapped from a content URI in DeviceState.ContentRows, then handed to the
 * activity through Host.ActivityResult, as the picker would. Push tests call the Firebase service
 * methods directly and read Records.Notifications and Records.HubRegistrations. Share tests serve
 * a JPEG from a LoopbackServer and poll with Wait.WaitFor, because the download and the share
 * intent run after OpenShareIntent returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Bravatec.Xamarin.Forms;
using Firebase.Messaging;
using Plugin.DeviceInfo;
using StandIn.Android;
using StandIn.Forms;
using Tests.Helpers;
using WelmeRel.Droid;
using Xamarin.Forms;
using Xunit;
using Application = Xamarin.Forms.Application;

namespace Tests.Droid
{
    public class DeviceTests
    {
        /// <summary>A file the picker returns: written to the Personal folder and given a content URI.</summary>
        static Uri Picked(string name, byte[] content)
        {
            var path = Path.Combine(TestPlatform.Personal, name);
            File.WriteAllBytes(path, content);
            DeviceState.ContentRows["content://media/external/" + name] = path;
            return Uri.Parse("content://media/external/" + name);
        }

        // J37
        [Theory]
        [InlineData(1, 350, 700)]
        [InlineData(3, 350, 700)]
        [InlineData(6, 700, 350)]
        [InlineData(null, 350, 700)]
        public void APickedPhotoArrivesAsAJpegScaledTo700HighAndTurnedByItsExifTag(int? orientation, int width, int height)
        {
            // Source is 800x1600; scaling to 700 high gives factor 0.4375, so 350x700. Exif 1, 3
            // (a half turn) or no tag keep that shape; 6 is a quarter turn, giving 700x350.
            var activity = TestPlatform.StartMainActivity();
            var picker = DependencyService.Get<ISettingsManager>().InitMediaPicker();
            // Opening the picker starts one chooser with request code 1 that wraps a GET_CONTENT
            // intent for images.
            var request = Assert.Single(Records.StartedActivities);
            var chooser = (Intent)request.Intent.Extras[Intent.ExtraIntent];
            Assert.Equal((1, Intent.ActionGetContent, "image/*"), (request.RequestCode, chooser.Action, chooser.Type));
            var selected = 0;
            // The counter checks that ItemSelected fires exactly once per pick.
            picker.ItemSelected += (s, e) => selected++;

            // The result uses request code 1, the one the picker was started with.
            Host.ActivityResult(activity, 1, Result.Ok, new Intent { Data = Picked("photo.jpg", DroidSupport.Jpeg(800, 1600, orientation)) });

            var size = DroidSupport.Size(picker.ImageBytes);
            Assert.Equal((width, height), (size.Width, size.Height));
            Assert.Equal(".jpg", picker.FileExtension);
            Assert.Equal(1, selected);
        }

        // J37
        [Theory]
        [InlineData("clip.3gp", ".3gp")]
        [InlineData("clip", ".mp4")]
        public void APickedVideoArrivesWithItsExtension(string name, string extension)
        {
            var activity = TestPlatform.StartMainActivity();
            var picker = DependencyService.Get<ISettingsManager>().InitMediaPicker_video();
            Assert.Equal("video/*", ((Intent)Assert.Single(Records.StartedActivities).Intent.Extras[Intent.ExtraIntent]).Type);
            var selected = 0;
            picker.ItemSelected += (s, e) => selected++;

            // The bytes must reach VideoBytes unchanged; a name with no extension is expected to
            // get ".mp4".
            Host.ActivityResult(activity, 1, Result.Ok, new Intent { Data = Picked(name, new byte[] { 1, 2, 3 }) });

            Assert.Equal(new byte[] { 1, 2, 3 }, picker.VideoBytes);
            Assert.Equal(extension, picker.FileExtension);
            Assert.Equal(1, selected);
        }

        // J37
        [Fact]
        public void APickedFileThatIsNoImageShowsAnErrorDialog()
        {
            var activity = TestPlatform.StartMainActivity();
            var picker = DependencyService.Get<ISettingsManager>().InitMediaPicker();
            var selected = 0;
            picker.ItemSelected += (s, e) => selected++;

            // A file named ".jpg" whose content is not an image.
            Host.ActivityResult(activity, 1, Result.Ok, new Intent { Data = Picked("notes.jpg", Encoding.ASCII.GetBytes("not an image")) });

            // The only dialog is an alert titled "Error" that cannot be cancelled; no bytes are
            // set and no selection event fires.
            var dialog = Assert.IsAssignableFrom<AlertDialog>(Assert.Single(Records.Dialogs));
            Assert.Equal("Error", dialog.Title);
            Assert.False(dialog.Cancelable);
            Assert.Null(picker.ImageBytes);
            Assert.Equal(0, selected);
        }

        // J43
        [Fact]
        public void APushMessageBecomesANotificationThatOpensTheApp()
        {
            TestPlatform.StartMainActivity();

            // A message with a notification part: title and body, no data.
            new MyFirebaseMessagingService().OnMessageReceived(new RemoteMessage("hub", null, new RemoteMessage.Notification("Course due", "Fire safety is due")));

            // One notification is shown with that title and text, the app's icon and channel, and
            // a tap intent that opens MainActivity.
            var (_, notification, shown) = Assert.Single(Records.Notifications);
            Assert.Equal(("Course due", "Fire safety is due", WelmeRel.Droid.Resource.Drawable.notify, MainActivity.CHANNEL_ID, true),
                (notification.Title, notification.Text, notification.SmallIcon, notification.ChannelId, shown));
            Assert.Equal(typeof(MainActivity), notification.ContentIntent.Intent.Component);
        }

        [Theory]
        [InlineData(25, null, true)]
        [InlineData(33, MainActivity.CHANNEL_ID, false)]
        public void ADataMessageUsesItsFirstValueAndFromApi26ShowsOnlyOnACreatedChannel(int sdk, string channel, bool shown)
        {
            // Only the host is reset and no activity is started; the theory expects the API 33
            // notification to carry the channel id yet not show.
            Host.Reset();
            DeviceState.SdkInt = sdk;

            // The single data value "message" is used as both title and text.
            new MyFirebaseMessagingService().OnMessageReceived(new RemoteMessage("hub", new Dictionary<string, string> { ["message"] = "New course" }));

            var (_, notification, wasShown) = Assert.Single(Records.Notifications);
            Assert.Equal(("New course", "New course", channel, shown), (notification.Title, notification.Text, notification.ChannelId, wasShown));
        }

        // J44
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ARefreshedTokenIsRegisteredUnderTheDeviceIdAndAFailingHubIsSwallowed(bool hubFails)
        {
            TestPlatform.StartMainActivity();
            // The flag decides whether registering with the hub throws.
            DeviceState.HubRegisterFails = hubFails;
            // Deleting the saved token makes the "" check in the failure case meaningful.
            File.Delete(Path.Combine(TestPlatform.Personal, "UserToken"));

            new MyFirebaseIIDService().OnTokenRefresh();

            var settings = DependencyService.Get<ISettingsManager>();
            if (hubFails)
            {
                // When the hub fails, nothing is registered, nothing is saved and no exception
                // leaves OnTokenRefresh.
                Assert.Empty(Records.HubRegistrations);
                Assert.Equal("", settings.Load("UserToken"));
                return;
            }
            // On success the token is registered under that hub path, tagged only with the device
            // id, and the device id is saved as "UserToken".
            var registration = Assert.Single(Records.HubRegistrations);
            Assert.Equal(("welmerel-hub", "fcm-token"), (registration.Path, registration.Handle));
            Assert.Equal(new[] { CrossDeviceInfo.Current.Id }, registration.Tags);
            Assert.Equal(CrossDeviceInfo.Current.Id, settings.Load("UserToken"));
        }

        // J46
        [Fact]
        public void ConnectivityBroadcastsReachTheNetworkManager()
        {
            TestPlatform.StartMainActivity();
            var data = DroidSupport.DataManager;
            var changes = new List<(string Old, string New)>();
            // Each status change is recorded as an (old, new) pair.
            data.NetworkManager.NetworkStatusChanged += (s, e) => changes.Add((e.OldStatus, e.NewStatus));
            void Broadcast(bool wifi, bool mobile)
            {
                DeviceState.Networks[ConnectivityType.Wifi].IsConnected = wifi;
                DeviceState.Networks[ConnectivityType.Mobile].IsConnected = mobile;
                // Each broadcast must reach exactly one receiver.
                Assert.Equal(1, Host.SendBroadcast(new Intent().SetAction("android.net.conn.CONNECTIVITY_CHANGE")));
            }

            // Mobile only reads as "cellular"; changes[0]'s old value depends on the start state,
            // so only its new value is checked.
            Broadcast(false, true);
            Assert.Equal("cellular", changes[0].New);
            // With neither network up, the data access layer must report no network.
            Broadcast(false, false);
            Assert.False(data.DataAccess.hasNetwork);
            Broadcast(true, false);
            Assert.True(data.DataAccess.hasNetwork);

            // The next two changes must be cellular to none, then none to wifi.
            Assert.Equal(new[] { ("cellular", "no connection"), ("no connection", "wifi") }, changes.GetRange(1, 2));
        }

        // J49
        [Fact]
        public void SharingAnImageOffersItToOtherApps()
        {
            var activity = TestPlatform.StartMainActivity();
            var jpeg = DroidSupport.Jpeg(60, 40);
            // The server holds its response until this event is set, for up to 5 seconds.
            using var arrived = new ManualResetEventSlim();
            using var server = new LoopbackServer(ctx =>
            {
                arrived.Wait(5000);
                ctx.Response.ContentLength64 = jpeg.Length;
                return ctx.Response.OutputStream.WriteAsync(jpeg, 0, jpeg.Length);
            });

            DependencyService.Get<IShareable>().OpenShareIntent(server.BaseUrl + "/images/badge.jpg");

            // The tap returns while the image is still on its way.
            Assert.Empty(Records.StartedActivities);
            // Releasing the response only after the empty check shows the share does not block on
            // the download.
            arrived.Set();
            Assert.True(Wait.WaitFor(() => Records.StartedActivities.Count == 1));
            var started = Records.StartedActivities[0];
            // The share chooser is started from the main activity and wraps an ACTION_SEND for
            // "image/jpeg".
            Assert.Same(activity, started.Caller);
            var send = (Intent)started.Intent.Extras[Intent.ExtraIntent];
            Assert.Equal((Intent.ActionSend, "image/jpeg"), (send.Action, send.Type));
            // The stream extra is a content URI; its row leads to the stored file, which must
            // still decode as 60x40.
            var stored = DroidSupport.Size(File.ReadAllBytes(DeviceState.ContentRows[send.Extras[Intent.ExtraStream].ToString()]));
            Assert.Equal((60, 40), (stored.Width, stored.Height));
        }

        [Fact]
        public void AnEmptyDownloadEndsTheShareWithoutTheStorageAlert()
        {
            TestPlatform.StartMainActivity();
            var jpeg = DroidSupport.Jpeg(60, 40);
            // "/empty" returns no body; any other path returns the JPEG.
            using var server = new LoopbackServer(ctx => ctx.Request.RawUrl == "/empty" ? Task.CompletedTask : ctx.Response.OutputStream.WriteAsync(jpeg, 0, jpeg.Length));
            var share = DependencyService.Get<IShareable>();

            share.OpenShareIntent(server.BaseUrl + "/empty");

            // A share is taken only once the one before has ended.
            Assert.True(Wait.WaitFor(() =>
            {
                // The second share is retried on each poll until one is taken, since a share is
                // ignored while the empty one is still running.
                if (Records.StartedActivities.Count == 0) share.OpenShareIntent(server.BaseUrl + "/images/badge.jpg");
                return Records.StartedActivities.Count == 1;
            }));
            // The empty download ends without the storage alert.
            Assert.Empty(Records.Alerts);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void WhenTheImageCannotBeStoredAnAlertOffersTheSettings(bool accept, int settingsOpened)
        {
            TestPlatform.StartMainActivity();
            // Storing the image fails, and the alert's answer is set before the share starts.
            DeviceState.InsertImageFails = true;
            DeviceState.AlertAnswers["Storage Access Denied"] = accept;
            var jpeg = DroidSupport.Jpeg(60, 40);
            using var server = new LoopbackServer(ctx => ctx.Response.OutputStream.WriteAsync(jpeg, 0, jpeg.Length));

            DependencyService.Get<IShareable>().OpenShareIntent(server.BaseUrl + "/images/badge.jpg");

            // Accepting must open the app settings once; "Back" must not open them.
            Assert.True(Wait.WaitFor(() => Records.Alerts.Count == 1 && PermissionsStandIn.OpenAppSettingsCalls == settingsOpened));
            var alert = Records.Alerts[0];
            // The alert is shown on the main page with these exact texts, and no share activity
            // starts.
            Assert.Same(Application.Current.MainPage, alert.Page);
            Assert.Equal(("Storage Access Denied", "Allow Permissions in Settings", "Open Setings", "Back"), (alert.Title, alert.Message, alert.Accept, alert.Cancel));
            Assert.Empty(Records.StartedActivities);
        }
    }
}
