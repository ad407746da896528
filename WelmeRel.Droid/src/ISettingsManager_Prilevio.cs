using Bravatec.Xamarin.Forms;
using Xamarin.Forms;

namespace WelmeRel
{
    /// <summary>
    /// The app's settings manager: the library's settings plus picker forms that take the calling
    /// page, and the offline database.
    /// </summary>
    public interface ISettingsManager_Prilevio : ISettingsManager
    {
        MediaPicker InitMediaPicker(bool TakePicture = false, Page CallingPage = null);
        MediaPicker InitMediaPicker_video(Page CallingPage = null);
        SQLite.SQLiteConnection GetOfflineDBConnection(bool resetDatabase = false);
        bool iOS9OrLater();
    }
}
