/*
 * Tests of the app's Android platform services. Each test starts the main activity through
 * TestPlatform, fetches a service from the Xamarin.Forms DependencyService, calls it, and checks
 * either its return values or what the host recorded in Records. Inputs the service reads from the
 * device are set on DeviceState before the call. Files written by the settings service land in
 * TestPlatform.Personal, so a test that checks for absence deletes the file first. Tests that talk
 * to the backend hold a BackendScope in a using declaration, so the server is disposed when the
 * method ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Android.Util;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Classes.Interfaces;
using Bravatec.Xamarin.Shell;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.DeviceInfo;
using StandIn.Android;
using Tests.Helpers;
using WelmeRel;
using Xamarin.Forms;
using Xunit;
using Location = Android.Locations.Location;
using ProgressBar = Android.Widget.ProgressBar;
using RelativeLayout = Android.Widget.RelativeLayout;

namespace Tests.Droid
{
    public class AppTests
    {
        // J20
        [Fact]
        public async Task SignInGivesATokenThatTheAppStoresAndTheApiThenAccepts()
        {
            // The services fetched below come from the running app, so the activity is started
            // before anything else.
            TestPlatform.StartMainActivity();
            // The using declaration disposes the backend when the method returns, even if an
            // assertion fails first.
            using var backend = new BackendScope();
            var signIn = DependencyService.Get<IApiAuthenticator>().Authenticate("alice", "Welcome-101");
            // A non-negative status means success; the theory below expects -1 for a wrong
            // password and -2 when the server is down.
            Assert.True(signIn.Status >= 0);
            Assert.False(string.IsNullOrEmpty(signIn.Token));

            var settings = DependencyService.Get<ISettingsManager>();
            // Removing any token left by an earlier test makes the false result on the next line
            // meaningful.
            File.Delete(Path.Combine(TestPlatform.Personal, "ApiAuthToken"));
            Assert.False(await DroidSupport.DataManager.DataAccess.IsApiEnabled());
            // The token is encrypted with the device id as key and saved under the same name that
            // was just deleted, which turns IsApiEnabled to true.
            settings.Save("ApiAuthToken", settings.EncryptToken(signIn.Token, CrossDeviceInfo.Current.Id));
            Assert.True(await DroidSupport.DataManager.DataAccess.IsApiEnabled());
        }

        /// <summary>
        /// One row uses a wrong password against a running server, the other the right password
        /// with the server stopped; both expect an empty token, not null.
        /// </summary>
        [Theory]
        [InlineData("Wrong-password", true, -1)]
        [InlineData("Welcome-101", false, -2)]
        public void AWrongPasswordGivesMinusOneAndAServerThatIsDownMinusTwo(string password, bool serverUp, int status)
        {
            TestPlatform.StartMainActivity();
            using var backend = new BackendScope();
            // Stopping the server inside the scope still leaves disposal to the using declaration.
            if (!serverUp)
                backend.Server.Stop();

            var signIn = DependencyService.Get<IApiAuthenticator>().Authenticate("alice", password);

            // Comparing a tuple checks status and token together and shows both values on failure.
            Assert.Equal((status, ""), (signIn.Status, signIn.Token));
        }

        // J27
        [Theory]
        [InlineData(false, true)]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public async Task BackRunsTheTopCorePagesOwnActionWhenItOverridesIt(bool modal, bool overrides)
        {
            // The rows cover a pushed page with and without the override, and a modal page with
            // it.
            var activity = TestPlatform.StartMainActivity();
            var ran = 0;
            // The counter shows how many times the page's own back action ran.
            var page = new CorePage { EnableBackButtonOverride = overrides, CustomBackButtonAction = () => ran++ };
            var navigation = Application.Current.MainPage.Navigation;
            // Either way the core page ends up on top, on the navigation stack or on the modal
            // stack.
            await (modal ? navigation.PushModalAsync(page) : navigation.PushAsync(page));

            Host.BackPressed(activity);

            // The custom action must run exactly once when overriding and not at all otherwise.
            Assert.Equal(overrides ? 1 : 0, ran);
            // Back must never finish the activity, in any row.
            Assert.Empty(Records.FinishedActivities);
            // Pushed with override: the page stays, so root plus page gives 2. Without override, a
            // normal back pops it to 1. A modal page is not on NavigationStack, so that count is
            // 1.
            Assert.True(Wait.WaitFor(() => navigation.NavigationStack.Count == (overrides && !modal ? 2 : 1)));
        }

        // J45
        [Fact]
        public void CredentialsAndTokensRoundTripThroughThePersonalFolder()
        {
            TestPlatform.StartMainActivity();
            var settings = DependencyService.Get<ISettingsManager>();

            // Save reports success with true, and SaveFiles returns the file's raw UTF-8 bytes.
            Assert.True(settings.Save("j45.txt", "kept"));
            Assert.Equal("kept", settings.Load("j45.txt"));
            Assert.Equal(Encoding.UTF8.GetBytes("kept"), settings.SaveFiles("j45.txt"));
            // The static Save writes where the instance Load reads.
            Assert.True(Bravatec.Xamarin.Droid.SettingsManager.Save("j45-library.txt", "also kept"));
            Assert.Equal("also kept", settings.Load("j45-library.txt"));
            // The user name is saved with spaces and capitals and loaded trimmed and lower-case,
            // so both forms must map to the same entry.
            Assert.True(settings.SavePassword("  J45User ", "Pass-45"));
            Assert.Equal("Pass-45", settings.LoadPassword("j45user"));
            // Encryption is deterministic for one token and key, so a fixed ciphertext is
            // expected, and DecryptToken inverts it.
            Assert.Equal("7BbTUrUk/Wl+A2Y4Tsjv9w==", settings.EncryptToken("token", "device"));
            Assert.Equal("token", settings.DecryptToken("7BbTUrUk/Wl+A2Y4Tsjv9w==", "device"));
        }

        [Fact]
        public void WhatWasNeverSavedReadsAsEmpty()
        {
            TestPlatform.StartMainActivity();
            var settings = DependencyService.Get<ISettingsManager>();

            // Missing entries read as "" rather than null; SaveFiles alone gives null.
            Assert.Equal("", settings.Load("j45-never-saved"));
            Assert.Equal("", settings.LoadPassword("j45-nobody"));
            Assert.Null(settings.SaveFiles("j45-never-saved"));
            // Saving into a folder that does not exist returns false instead of throwing, for both
            // the instance and the static Save.
            Assert.False(settings.Save(Path.Combine("no-such-folder", "file"), "lost"));
            Assert.False(Bravatec.Xamarin.Droid.SettingsManager.Save(Path.Combine("no-such-folder", "file"), "lost"));
            // An empty token stays empty in both directions.
            Assert.Equal("", settings.EncryptToken("", "device"));
            Assert.Equal("", settings.DecryptToken("", "device"));
        }

        // J47
        [Fact]
        public void AFileWrittenToStorageReadsBackTheSame()
        {
            TestPlatform.StartMainActivity();
            var storage = DependencyService.Get<IFileStorage>();

            // The "é" takes two bytes in UTF-8, so the byte comparison below also checks the
            // encoding.
            var path = storage.WriteFile("Café notes");

            // The returned path is directly inside the Personal folder, not in a subfolder.
            Assert.Equal(TestPlatform.Personal, Path.GetDirectoryName(path));
            Assert.Equal(Encoding.UTF8.GetBytes("Café notes"), storage.ReadAllBytes(path));
        }

        // J48
        [Fact]
        public void RotatingByNinetySwapsTheSidesInAQuarterQualityJpeg()
        {
            TestPlatform.StartMainActivity();

            // A 40 by 30 JPEG turned by 90 degrees.
            var rotated = DependencyService.Get<IImageManipulator>().RotateFromBytes(DroidSupport.Jpeg(40, 30), 90);

            var size = DroidSupport.Size(rotated);
            // A quarter turn swaps the sides: 40x30 becomes 30x40.
            Assert.Equal((30, 40), (size.Width, size.Height));
            // 32 is the first quantiser value the helper ties to quality 25.
            Assert.Equal(32, DroidSupport.DcQuantiser(rotated));
        }

        [Fact]
        public void RotatingWithoutMemoryGivesAnEmptyArray()
        {
            TestPlatform.StartMainActivity();
            // This flag makes the codec throw OutOfMemoryException; the rotation must return an
            // empty array, not throw or return null.
            DeviceState.CodecThrowsOutOfMemory = true;

            Assert.Empty(DependencyService.Get<IImageManipulator>().RotateFromBytes(DroidSupport.Jpeg(40, 30), 90));
        }

        // J50
        [Fact]
        public void ClearingCookiesEmptiesTheStore()
        {
            TestPlatform.StartMainActivity();
            // A cookie is seeded so clearing has something to remove.
            Records.Cookies["https://portal.example/"] = "session=1";

            DependencyService.Get<IClearCookies>().Clear();

            Assert.Empty(Records.Cookies);
        }

        // J51
        [Fact]
        public void DeviceInfoGivesTheManifestValuesAndTheScreenInWholeDensityUnits()
        {
            TestPlatform.StartMainActivity();
            var info = DependencyService.Get<IDeviceInfo>();
            // Version name and package id are read from the manifest.
            Assert.Equal(("1.0", "com.welmerel.droid"), (info.GetCurrentVersion(), info.GetBundleIdentifier()));

            // 1000 by 2000 pixels at density 3.
            DeviceState.DisplayMetrics = new DisplayMetrics { WidthPixels = 1000, HeightPixels = 2000, Density = 3 };
            var device = DependencyService.Get<IDevice>();
            // Height is first in the tuple: 2000/3 = 666.67 gives 666 and 1000/3 = 333.33 gives
            // 333, so values are truncated, not rounded.
            Assert.Equal((666d, 333d), (device.GetHeight(), device.GetWidth()));
        }

        // J55
        [Fact]
        public void TheOverlayIsASpinnerDialogThatCannotBeCancelledAndKeepsItsText()
        {
            TestPlatform.StartMainActivity();
            // A new instance, so no dialog from another test is held by the overlay.
            var overlay = DependencyService.Get<ILoadingOverlayControl>(DependencyFetchTarget.NewInstance);
            // Changing the text with no overlay shown returns false.
            Assert.False(overlay.ChangeOverlayText("Loading"));

            Assert.True(overlay.ShowOverlay());
            var dialog = Assert.Single(Records.Dialogs);
            Assert.True(dialog.IsShowing);
            Assert.False(dialog.Cancelable);
            var layout = Assert.IsType<RelativeLayout>(dialog.ContentView);
            // The backdrop is light grey (203, 203, 203) at alpha 242.
            Assert.Equal((203, 203, 203, 242), (layout.BackgroundColor.Value.R, layout.BackgroundColor.Value.G, layout.BackgroundColor.Value.B, layout.BackgroundColor.Value.A));
            var spinner = Assert.IsType<ProgressBar>(layout.GetChildAt(0));
            Assert.True(spinner.Indeterminate);
            // The spinner is indeterminate and fixed at 100 by 100.
            Assert.Equal((100, 100), (spinner.LayoutParameters.Width, spinner.LayoutParameters.Height));
            Assert.True(overlay.ChangeOverlayText("Loading"));
            Assert.True(overlay.IsOverlayVisible());

            Assert.True(overlay.HideOverlay());
            Assert.False(dialog.IsShowing);
            Assert.False(overlay.IsOverlayVisible());
            // Once hidden, text changes are refused again.
            Assert.False(overlay.ChangeOverlayText("Later"));
        }

        [Fact]
        public void HidingTheOverlayAfterTwoShowsLeavesNoDialogShown()
        {
            TestPlatform.StartMainActivity();
            var overlay = DependencyService.Get<ILoadingOverlayControl>(DependencyFetchTarget.NewInstance);

            // Two shows create two dialogs; one hide must close both, not just the latest.
            overlay.ShowOverlay();
            overlay.ShowOverlay();
            overlay.HideOverlay();

            Assert.Equal(2, Records.Dialogs.Count);
            Assert.All(Records.Dialogs, d => Assert.False(d.IsShowing));
        }

        // J56
        [Fact]
        public void TheLocationIsTheFirstProvidersLastFixElseThePreviousOne()
        {
            TestPlatform.StartMainActivity();
            // A new instance, so no earlier remembered location is carried in.
            var settings = DependencyService.Get<ISettingsManager>(DependencyFetchTarget.NewInstance);
            (double, double) Where()
            {
                var p = settings.GetCurrentLocation();
                return (p.Latitude, p.Longitude);
            }

            // With no fix from any provider the location is (0, 0).
            Assert.Equal((0d, 0d), Where());
            // A fix from the network provider alone is ignored, since it is not the first
            // provider.
            DeviceState.LastKnownLocations["network"] = new Location { Latitude = 1, Longitude = 2 };
            Assert.Equal((0d, 0d), Where());
            // A fix from gps, the first provider, is returned.
            DeviceState.LastKnownLocations["gps"] = new Location { Latitude = 51.5, Longitude = -0.12 };
            Assert.Equal((51.5, -0.12), Where());
            // With no fixes and no providers left, the last returned location is kept.
            DeviceState.LastKnownLocations.Clear();
            DeviceState.LocationProviders.Clear();
            Assert.Equal((51.5, -0.12), Where());
        }

        // J57
        [Fact]
        public void TheOfflineDatabaseOpensOnceInThePersonalFolder()
        {
            TestPlatform.StartMainActivity();
            // A new instance, so no connection is cached from another test.
            var settings = DependencyService.Get<ISettingsManager_Prilevio>(DependencyFetchTarget.NewInstance);

            var connection = settings.GetOfflineDBConnection();
            // While the connection is open, asking again with true returns the same object.
            Assert.Same(connection, settings.GetOfflineDBConnection(true));
            Assert.Equal(Path.Combine(TestPlatform.Personal, "OfflineData.db3"), connection.DatabasePath);
            // A table is created and the connection closed before a fresh instance resets the
            // database.
            connection.Execute("create table if not exists Note (Text varchar)");
            connection.Close();

            var reset = DependencyService.Get<ISettingsManager_Prilevio>(DependencyFetchTarget.NewInstance).GetOfflineDBConnection(true);
            // After the reset the table is gone, so its column info is empty.
            Assert.Empty(reset.GetTableInfo("Note"));
            reset.Close();
        }

        // J58
        [Fact]
        public void ExternalStorageListsTheFilesInDownload()
        {
            TestPlatform.StartMainActivity();
            var root = Path.Combine(TestPlatform.Home, "sdcard");
            DeviceState.ExternalStorageRoot = root;
            var settings = DependencyService.Get<ISettingsManager>();
            // Before the Download folder exists, the listing throws DirectoryNotFoundException.
            Assert.Throws<DirectoryNotFoundException>(() => settings.GetExternalStorage());

            // A subfolder and one file go into Download; only the file must be listed.
            Directory.CreateDirectory(Path.Combine(root, "Download", "Folder"));
            File.WriteAllText(Path.Combine(root, "Download", "a.pdf"), "a");

            // Paths are joined with "/" onto the storage root.
            Assert.Equal(new[] { root + "/Download/a.pdf" }, settings.GetExternalStorage());
        }

        // J60
        [Fact]
        public void PermissionResultsReachThePermissionsPlugin()
        {
            var activity = TestPlatform.StartMainActivity();
            var granted = new[] { Android.Content.PM.Permission.Granted };

            // Request code 7 with one granted camera permission goes through the activity's result
            // callback.
            Host.RequestPermissionsResult(activity, 7, new[] { "android.permission.CAMERA" }, granted);

            // The plugin must receive the code, names and results unchanged, exactly once.
            var result = Assert.Single(Records.PermissionResults);
            Assert.Equal(7, result.RequestCode);
            Assert.Equal(new[] { "android.permission.CAMERA" }, result.Permissions);
            Assert.Equal(granted, result.GrantResults);
        }

        // J61
        [Fact]
        public void AfterStartUpACallWithoutASessionIsReportedOnce()
        {
            TestPlatform.StartMainActivity();
            // Start-up must configure App Center with this secret and start Analytics and Crashes,
            // in that order.
            Assert.Equal("00000000-0000-0000-0000-000000000001", AppCenter.AppSecret);
            Assert.Equal(new[] { typeof(Analytics), typeof(Crashes) }, AppCenter.StartedServices);
            var called = false;

            // A null Session parameter makes the call fail before any request; the callback flags
            // whether it ran.
            var started = DroidSupport.DataManager.DataAccess.GetData("GetAzureStorageUrl", new List<Param> { new Param("Session", null) }, r => called = true);

            // GetData returns false, reports one NullReferenceException to Crashes whose message
            // names the method and the package, and never runs the callback.
            Assert.False(started);
            var error = Assert.Single(Crashes.TrackedErrors);
            Assert.IsType<NullReferenceException>(error.Exception);
            Assert.Contains("MethodName: GetAzureStorageUrl", error.Exception.Message);
            Assert.Contains("App: com.welmerel.droid", error.Exception.Message);
            Assert.False(called);
        }
    }
}
