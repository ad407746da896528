/*
 * Shares an image from a URL through Android's chooser. It downloads the bytes off the calling
 * thread, decodes them into a bitmap, saves it to the device image gallery and sends the resulting
 * content URI in an ACTION_SEND intent. A static flag drops overlapping requests, and every exit
 * path after the flag is set clears it. A failed gallery save is treated as missing storage
 * permission and offers to open app settings; other errors are only written to the console.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using Bravatec.Xamarin.Forms;
using Plugin.Permissions;

namespace Bravatec.Xamarin.Droid
{
    public class ShareIntent : IShareable
    {
        /// <summary>
        /// Shared by all instances: 0 when idle, 1 while a share is running.
        /// </summary>
        static int _isSharing;
        public async void OpenShareIntent(string textToShare)
        {
            // If click more than once before execution complete, ignore
            if (Interlocked.Exchange(ref _isSharing, 1) != 0)
            {
                return;
            }
            try
            {
                // Task.Run keeps the blocking WebClient download off the calling thread.
                var bitmap = await System.Threading.Tasks.Task.Run(() => DownloadImage(textToShare));
                if (bitmap == null)
                    throw new System.IO.InvalidDataException("No image at " + textToShare);
                // Random GUIDs serve as title and description, so each save gets distinct
                // metadata.
                string imageUrl = global::Android.Provider.MediaStore.Images.Media.InsertImage(Application.Context.ContentResolver, bitmap, Guid.NewGuid().ToString(), Guid.NewGuid().ToString());

                if (imageUrl == null)
                {
                    // Cleared before awaiting the alert, so another share can start while the
                    // dialog is open.
                    Interlocked.Exchange(ref _isSharing, 0);
                    if (await global::Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Storage Access Denied", "Allow Permissions in Settings", "Open Setings", "Back"))
                    {
                        try
                        {
                            CrossPermissions.Current.OpenAppSettings();
                        }
                        catch
                        {
                            await global::Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Notice", "Failed to open settings", "Close");
                        }
                    }
                    return;
                }
                global::Android.Net.Uri uri = global::Android.Net.Uri.Parse(imageUrl);

                var sharingIntent = new Intent();
                sharingIntent.SetAction(Intent.ActionSend);

                sharingIntent.SetType("image/jpeg");
                sharingIntent.PutExtra(Intent.ExtraStream, uri);
                // The flag is cleared only after the chooser has been started.
                global::Xamarin.Forms.Forms.Context.StartActivity(Intent.CreateChooser(sharingIntent, "Choose an App"));
                Interlocked.Exchange(ref _isSharing, 0);
            }
            catch (System.Exception ex)
            {
                Interlocked.Exchange(ref _isSharing, 0);
                Console.WriteLine("Error: \n\n" + ex);
            }
        }

        public static global::Android.Graphics.Bitmap DownloadImage(string url)
        {
            global::Android.Graphics.Bitmap imgBitmap = null;

            using (var webClient = new System.Net.WebClient())
            {
                var imageBytes = webClient.DownloadData(url);

                // An empty download leaves the result null; DecodeByteArray also returns null for
                // bytes it cannot decode.
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imgBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }
            return imgBitmap;
        }
    }
}
