/*
 * Collects photos and videos from the device camera or gallery through the Media and Permissions
 * plugins. Each capture or pick method initializes the media plugin, checks device support,
 * secures runtime permissions through EnsurePermissions, then hands options to the plugin,
 * returning null after showing an alert on any failure. GetMediaFileFromUserAction leads the user
 * through action sheets to choose a media type and a source, dispatches to those methods and tags
 * the result with a ContentType. Every prompt goes through Application.Current.MainPage, so a main
 * page must be set before any call.
 */
using Bravatec.Xamarin.Forms.Enums;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Controllers
{
    public static class MediaController
    {
        /// <summary>
        /// Used as the storage directory and as the file name prefix for captured media.
        /// </summary>
        private static string _appName = "app";

        /// <summary>
        /// Builds the same name pattern that GetDefaultTakePhotoOptions builds inline; only the
        /// date part changes from one day to the next.
        /// </summary>
        private static string _mediaStorageName
        {
            get
            {
                return $"{_appName}-photo-{DateTime.Now.ToString("yyyy-MM-dd")}";
            }
        }

        /// <summary>
        /// Takes a Photo
        /// </summary>
        /// <returns>MediaFile. Null if failed to Take photo or if user <seealso cref="Cancel"/>ed</returns>
        public static async Task<MediaFile> TakePhoto(bool allowCrop = true, StoreCameraMediaOptions customOptions = null)
        {
            await CrossMedia.Current.Initialize();

            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await Application.Current.MainPage.DisplayAlert("Notice", "Taking photos is currently not supported on your device!", "Close");
                return null;
            }

            // If any one of the three is denied, the flow ends here: the user is offered the
            // settings page and null is returned.
            var permissions = await EnsurePermissions(Permission.Camera, Permission.Photos, Permission.Storage);
            if (!permissions.successfull)
            {
                await AlertNonGrantedPermissions(permissions.nonGrantedPermissions);
                return null;
            }

            var options = GetDefaultTakePhotoOptions();
            options.AllowCropping = allowCrop;
            if (customOptions != null)
            {
                // A custom options object replaces the defaults wholesale, so the allowCrop
                // argument is not applied to it.
                options = customOptions;
            }
            options.VerifyOptions();

            return await CrossMedia.Current.TakePhotoAsync(options);
        }

        /// <summary>
        /// Picks a Photo
        /// </summary>
        /// <returns>MediaFile. Null if failed to takephoto or if user <seealso cref="Cancel"/>ed</returns>
        public static async Task<MediaFile> PickPhoto(PickMediaOptions customOptions = null)
        {
            await CrossMedia.Current.Initialize();

            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                await Application.Current.MainPage.DisplayAlert("Notice", "Choosing images from your gallery is currently not supported on your device!", "Close");
                return null;
            }

            var permissions = await EnsurePermissions(Permission.Photos, Permission.Storage);
            if (!permissions.successfull)
            {
                await AlertNonGrantedPermissions(permissions.nonGrantedPermissions);
                return null;
            }

            var options = GetDefaultPickPhotoOptions();
            if (customOptions != null)
            {
                options = customOptions;
            }

            return await CrossMedia.Current.PickPhotoAsync(options);
        }

        public static async Task<MediaFile> TakeVideo(bool allowCrop = true, StoreVideoOptions customOptions = null)
        {
            await CrossMedia.Current.Initialize();

            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakeVideoSupported)
            {
                await Application.Current.MainPage.DisplayAlert("Notice", "Taking videos is currently not supported on your device!", "Close");
                return null;
            }

            // Video capture needs Microphone as well as the three permissions used for photos.
            var permissions = await EnsurePermissions(Permission.Camera, Permission.Microphone, Permission.Photos, Permission.Storage);
            if (!permissions.successfull)
            {
                await AlertNonGrantedPermissions(permissions.nonGrantedPermissions);
                return null;
            }

            var options = GetDefaultTakeVideoOptions();
            options.AllowCropping = allowCrop;
            if (customOptions != null)
            {
                options = customOptions;
            }
            options.VerifyOptions();

            return await CrossMedia.Current.TakeVideoAsync(options);
        }

        public static async Task<MediaFile> PickVideo()
        {
            await CrossMedia.Current.Initialize();

            if (!CrossMedia.Current.IsPickVideoSupported)
            {
                await Application.Current.MainPage.DisplayAlert("Notice", "Choosing videos from your gallery is currently not supported on your device!", "Close");
                return null;
            }

            var permissions = await EnsurePermissions(Permission.Photos, Permission.Storage);
            if (!permissions.successfull)
            {
                await AlertNonGrantedPermissions(permissions.nonGrantedPermissions);
                return null;
            }

            // No options are passed, so the plugin's own defaults apply.
            return await CrossMedia.Current.PickVideoAsync();
        }

        public static StoreCameraMediaOptions GetDefaultTakePhotoOptions()
        {
            // Compression 70, large size, rear camera; Name repeats the _mediaStorageName pattern,
            // so photos and videos taken on the same day get the same base name.
            return new StoreCameraMediaOptions { CompressionQuality = 70, DefaultCamera = CameraDevice.Rear, PhotoSize = PhotoSize.Large, Name = _appName + "-photo-" + DateTime.Now.ToString("yyyy-MM-dd"), Directory = _appName };
        }

        public static PickMediaOptions GetDefaultPickPhotoOptions()
        {
            return new PickMediaOptions { CompressionQuality = 70, PhotoSize = PhotoSize.Large };
        }

        public static StoreVideoOptions GetDefaultTakeVideoOptions()
        {
            return new StoreVideoOptions
            {
                Name = _mediaStorageName,
                Directory = _appName,
                PhotoSize = PhotoSize.Medium,
                CompressionQuality = 50,
                Quality = VideoQuality.Medium,
                DefaultCamera = CameraDevice.Rear,
            };
        }

        /// <summary>
        /// Checks every permission first and asks the user only if any is not granted; the request
        /// then covers the whole list, granted ones included, and its answers overwrite the checked
        /// statuses. The returned array lists what is still not granted and is empty on success.
        /// Example: Camera granted, Storage denied; after the request Storage stays denied, so the
        /// result is (false, [Storage]). An empty list returns (true, []).
        /// </summary>
        public static async Task<(bool successfull, Permission[] nonGrantedPermissions)> EnsurePermissions(params Permission[] permissions)
        {
            Dictionary<Permission, PermissionStatus> results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                // Add throws if the same permission is passed twice, so each must appear only
                // once.
                results.Add(permission, await CrossPermissions.Current.CheckPermissionStatusAsync(permission));
            }

            if (results.Any(p => p.Value != PermissionStatus.Granted))
            {
                var requestResults = await CrossPermissions.Current.RequestPermissionsAsync(permissions);
                // Only keys present in the reply are overwritten; a permission missing from it
                // keeps its checked status.
                foreach (var key in requestResults.Keys)
                {
                    results[key] = requestResults[key];
                }
            }

            results = results.Where(p => p.Value != PermissionStatus.Granted).ToDictionary(p => p.Key, p => p.Value);

            bool successfull = results.Count == 0;
            return (successfull, (successfull ? new Permission[] { } : results.Keys.ToArray()));
        }

        /// <summary>
        /// Wraps the whole photo flow, action sheets included, and turns any exception into an
        /// alert and a None result; the video variant below has no such guard.
        /// </summary>
        public static async Task<(ContentType type, MediaFile data)> GetPhotoFromUserAction()
        {
            try
            {
                return await GetMediaFileFromUserAction("Photo");
            }
            catch (Exception e)
            {
                await Application.Current.MainPage.DisplayAlert("Oops!", "Unable to upload photo from camera roll. Please upload from another folder", "OK");
                e.ToString();
                return (ContentType.None, null);
            }
        }

        public static async Task<(ContentType type, MediaFile data)> GetVideoFromUserAction()
        {
            return await GetMediaFileFromUserAction("Video");
        }
        /// <summary>
        /// Supplying type skips the media-type sheet; leaving it null or blank shows that sheet and
        /// adds a Back button to the source sheet. The crop flag and option objects reach only the
        /// matching capture or pick call, and a type other than Photo or Video (in any case) makes
        /// no call and ends with a None result.
        /// </summary>
        public static async Task<(ContentType type, MediaFile data)> GetMediaFileFromUserAction(string type = null, bool crop = false, PickMediaOptions pickMediaOptions = null, StoreCameraMediaOptions storeCameraMedia = null, StoreVideoOptions storeVideoOptions = null)
        {
            var mediaType = type;
            var fromBack = false;

            if (string.IsNullOrWhiteSpace(mediaType))
            {
                mediaType = await Application.Current.MainPage.DisplayActionSheet("Upload Media", "Cancel", null, "Photo", "Video");
                fromBack = true;
            }

            // DisplayActionSheet returns the cancel button text, so the comparison uses the
            // literal "Cancel"; a sheet dismissed without a button returns null.
            if (mediaType == null || mediaType == "Cancel")
                return (type: ContentType.None, data: null);

            // The title reads "Upload Media - Photo" when the type was asked for, or "Upload
            // Photo" when it was given; Back is offered only in the first case.
            var source = await Application.Current.MainPage.DisplayActionSheet($"Upload{(fromBack ? " Media - " : " ")}{mediaType}", "Cancel", (fromBack ? "Back" : null), "Gallery", "Camera");
            var mediaTypeLower = mediaType.ToLower();

            MediaFile file = null;
            var contentType = ContentType.None;

            // A dismissed sheet returns null, which is mapped to cancel; the lowered text matches
            // the button labels Back, Gallery, Camera and Cancel.
            switch ((source ?? "Cancel").ToLower())
            {
                case "back":
                    // Recurses with the type given at first, so the media type choice shows again;
                    // the crop flag and custom options are passed on.
                    return await GetMediaFileFromUserAction(type, crop, pickMediaOptions, storeCameraMedia, storeVideoOptions);
                case "gallery":
                    if (mediaTypeLower == "photo")
                    {
                        file = await PickPhoto(pickMediaOptions);
                        contentType = ContentType.Image;
                    }
                    if (mediaTypeLower == "video")
                    {
                        file = await PickVideo();
                        contentType = ContentType.Video;
                    }
                    break;
                case "camera":
                    if (mediaTypeLower == "photo")
                    {
                        file = await TakePhoto(crop, storeCameraMedia);
                        contentType = ContentType.Image;
                    }
                    if (mediaTypeLower == "video")
                    {
                        file = await TakeVideo(crop, storeVideoOptions);
                        contentType = ContentType.Video;
                    }
                    break;
                case "cancel":
                    break;
            }

            // Covers cancel, denied permissions, unsupported devices and a cancelled capture or
            // pick, and reports all of them as None.
            if (file == null)
                return (type: ContentType.None, data: null);

            return (type: contentType, data: file);
        }

        /// <summary>
        /// Joins the names with bare commas, e.g. [Camera, Storage] gives "Camera,Storage", then
        /// asks whether to open the app settings. The alert's accept button is labelled Cancel, so
        /// a true result means the user declined and the method returns at once; choosing Yes
        /// returns false and opens settings.
        /// </summary>
        private static async Task AlertNonGrantedPermissions(Permission[] nonGrantedPermissions)
        {
            var permissionMessage = "";
            for(var i = 0; i < nonGrantedPermissions.Count(); i++)
            {
                permissionMessage += $"{nonGrantedPermissions[i]}";
                if(i != nonGrantedPermissions.Count() - 1)
                {
                    permissionMessage += ",";                  
                }
            }
            var iosMessage = "";
            // Only iOS users see the extra camera roll sentence before the permission list.
            if(Device.RuntimePlatform == Device.iOS)
            {
                iosMessage += "Enable us to access your camera roll to upload your photos and save the ones you've taken with the app.\n\n";
            }
            var message = iosMessage + $"NB. Could not take Photos as the following permissions are not granted: {permissionMessage}";
            if (await Application.Current.MainPage.DisplayAlert("Notice", message + $"\n\nWould you like to open your settings to grant these permissions now?", "Cancel", "Yes"))
            {
                return;
            }
            try
            {
                // A failure to open settings is shown as its own alert instead of being thrown.
                CrossPermissions.Current.OpenAppSettings();
            }
            catch(Exception e)
            {
                await Application.Current.MainPage.DisplayAlert("Notice", "Failed to open settings: "+e.Message, "Close");
            }
        }
    }
}
