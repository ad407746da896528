/*
 * Shows the splash theme briefly at launch and then opens MainActivity. NoHistory keeps this
 * activity off the back stack, so pressing Back in MainActivity does not return here.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Bravatec.Xamarin.Forms;
using WelmeRel;
using WelmeRel.Droid;
using Bravatec.Xamarin.Shell;

namespace WelmeRel.Droid
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Blocks the UI thread for 1.5 seconds, which keeps the splash window on screen before
            // MainActivity starts.
            System.Threading.Thread.Sleep(1500); // Simulate a long loading process on app startup.
            StartActivity(typeof(MainActivity));
        }
    }
}
