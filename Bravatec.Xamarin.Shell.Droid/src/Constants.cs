/*
 * Three public, settable static strings that any code can assign and read from one place.
 */
namespace Bravatec.Xamarin.Shell.Droid
{
    public static class Constants
    {
        public static string SenderID { get; set; }
        public static string ConnectionString { get; set; }
        public static string NotificationHubPath { get; set; }
    }
}
