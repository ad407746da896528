/*
 * Supplies the Android side of IDevice. Screen height and width come from the system display
 * metrics, converted to density-independent units. The other members have empty bodies or return
 * null or false.
 */
using System;
using Android.Content.Res;
using Resources = Android.Content.Res.Resources;
using Bravatec.Xamarin.Droid;
using Bravatec.Xamarin.Forms;
using Xamarin.Forms;
namespace Bravatec.Xamarin.Shell.Droid
{
    public class Device:IDevice
    {
        #region IDevice Members

        public double GetHeight()
        {
            return ConvertPixelsToDp(Resources.System.DisplayMetrics.HeightPixels);
        }

        public double GetWidth()
        {
            return ConvertPixelsToDp(Resources.System.DisplayMetrics.WidthPixels);
        }

        /// <summary>
        /// Divides by the display density and truncates toward zero. For example, 1920 pixels at
        /// density 3.0 gives 640, and 1000 pixels at density 2.625 gives 380 (380.95 truncated).
        /// GetHeight and GetWidth then widen the int to double.
        /// </summary>
        int ConvertPixelsToDp(float pixelValue)
        {
            return (int)(pixelValue / Resources.System.DisplayMetrics.Density);
        }

        public int? GetNotificationBadgeCount()
        {
            return null;
        }

        public void SetNotificationBadgeCount(int? badgeCount)
        {
        }

        public void SaveImageSourceToDevice(ImageSource source){
        }
        public void IntentDocument(int resourceId, string document, Action<DownloadEventArgs > callback, string extention =null){
        }
        public string GetLocalGalleryPath()
        {
            return null;
        }

        public void LinkVideoToPhotos(string path)
        {
        }

        public bool OldAPILevel()
        {
            return false;
        }
        #endregion
    }
}
