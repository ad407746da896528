/*
 * Declares two string-returning queries: a current version and a bundle identifier.
 */
namespace Bravatec.Xamarin.Forms.Classes.Interfaces
{
    public interface IDeviceInfo
    {
        string GetCurrentVersion();
        string GetBundleIdentifier();
    }
}
