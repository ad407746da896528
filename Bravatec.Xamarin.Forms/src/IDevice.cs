/*
 * Declares device services: width and height, a nullable badge count to read and set, a gallery
 * path, saving an ImageSource, opening documents with a DownloadEventArgs callback, linking videos
 * and an API-level check.
 */
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Bravatec.Xamarin.Forms
{
    public interface IDevice
    {
        double GetWidth();
        double GetHeight();
        int? GetNotificationBadgeCount();
        string GetLocalGalleryPath();

        void SetNotificationBadgeCount(int? badgeCount);
        void SaveImageSourceToDevice(ImageSource source);
        void IntentDocument(int resourceId, string document, System.Action<DownloadEventArgs> callback, string extention = null);
        void LinkVideoToPhotos(string path);
        bool OldAPILevel();
    }
}
