/*
 * Runs the Android host's start-up once and checks what it leaves behind: MainActivity launched,
 * Xamarin.Forms initialised with that activity as its context, each dependency-service interface
 * resolvable, the connection receiver and notification channel registered, and a navigation page
 * showing the menu. Host.Reset has to run first, because the records it clears are shared across
 * tests.
 */
using System.Linq;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Classes.Interfaces;
using Bravatec.Xamarin.Shell;
using StandIn.Android;
using WelmeRel.Droid;
using Xamarin.Forms;
using Xunit;

namespace Tests.App
{
    public class StartTests
    {
        // J1
        [Fact]
        public void TheHostStartsTheLauncherAndTheMenuIsShown()
        {
            // Clears the recorded activities, receivers and channels, so the Single and Contains
            // checks below see only this start-up.
            Host.Reset();

            StandIn.AndroidHost.Program.Start();

            // Exactly one activity start is expected, and its intent must name MainActivity as the
            // component.
            Assert.Equal(typeof(MainActivity), Records.StartedActivities.Single().Intent.Component);
            Assert.True(Xamarin.Forms.Forms.IsInitialized);
            Assert.IsType<MainActivity>(Xamarin.Forms.Forms.Context);
            // Each Get must return an implementation, so start-up must have registered every one
            // of these interfaces.
            Assert.NotNull(DependencyService.Get<ISettingsManager>());
            Assert.NotNull(DependencyService.Get<IApiAuthenticator>());
            Assert.NotNull(DependencyService.Get<IClearCookies>());
            Assert.NotNull(DependencyService.Get<IDeviceInfo>());
            Assert.NotNull(DependencyService.Get<IShareable>());
            Assert.NotNull(DependencyService.Get<IDevice>());
            Assert.NotNull(DependencyService.Get<ILoadingOverlayControl>());
            Assert.NotNull(DependencyService.Get<IFileStorage>());
            Assert.NotNull(DependencyService.Get<IImageManipulator>());
            Assert.Contains(Records.Receivers, r => r.Receiver is Bravatec.Xamarin.Shell.Droid.ConnectionChangeReceiver);
            Assert.True(Records.Channels.ContainsKey(MainActivity.CHANNEL_ID));
            // the current connectivity reaches the new app's data manager once start-up is done
            Assert.True(Bravatec.Xamarin.Forms.Menu.Menu.DataManager.DataAccess.hasNetwork);
            // The application key is set by start-up, not by this test.
            Assert.Equal("welmerel-app-key", Options.ApplicationKey);
            var navigation = Assert.IsType<NavigationPage>(Application.Current.MainPage);
            Assert.IsType<Bravatec.Xamarin.Forms.Menu.Menu>(navigation.CurrentPage);
        }
    }
}
