/*
 * Reports the running Android app's version name and package name, read from the PackageInfo the
 * package manager returns for the app's own package.
 */
using Android.App;
using Android.Content.PM;
using Bravatec.Xamarin.Forms.Classes.Interfaces;

namespace Bravatec.Xamarin.Forms.Droid.Dependencies
{
    public class DeviceInfo : IDeviceInfo
    {
        public string GetCurrentVersion()
        {
            // Flags 0 requests no optional package details; only VersionName is read.
            return Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Application.Context.ApplicationContext.PackageName, 0).VersionName;
        }

        public string GetBundleIdentifier()
        {
            return Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Application.Context.ApplicationContext.PackageName, 0).PackageName;
        }
    }
}
