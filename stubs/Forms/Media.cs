// Stands in for Plugin.Media (package Xam.Plugin.Media). There is no device: the gallery is the
// folder in CrossMedia.GalleryFolder, and the camera writes a small JPEG, or a placeholder .mp4,
// to <Personal>/<Directory>/<Name>.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private static string _galleryFolder;

        public static IMedia Current { get; } = new MediaImplementation();

        /// <summary>
        /// The folder the pickers read. Setting it starts both pickers again from the first file.
        /// </summary>
        public static string GalleryFolder
        {
            get { return _galleryFolder; }
            set
            {
                _galleryFolder = value;
                MediaImplementation.PhotosPicked = 0;
                MediaImplementation.VideosPicked = 0;
            }
        }
    }

    internal class MediaImplementation : IMedia
    {
        internal static int PhotosPicked;
        internal static int VideosPicked;

        private static readonly string[] PhotoExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        private static readonly string[] VideoExtensions = { ".mp4", ".mov", ".3gp" };

        // A 2x2 grey JPEG.
        private static readonly byte[] Jpeg = Convert.FromBase64String(
            "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDABALDA4MChAODQ4SERATGCgaGBYWGDEjJR0oOjM9PDkzODdASFxOQERXRTc4UG1RV19iZ2hnPk1xeXBkeFxlZ2P/2wBDARESEhgVGC8aGi9jQjhCY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2NjY2P/wAARCAACAAIDASIAAhEBAxEB/8QAFAABAAAAAAAAAAAAAAAAAAAAAP/EABQQAQAAAAAAAAAAAAAAAAAAAAD/xAAUAQEAAAAAAAAAAAAAAAAAAAAA/8QAFBEBAAAAAAAAAAAAAAAAAAAAAP/aAAwDAQACEQMRAD8AAA//2Q==");

        // An ftyp box only.
        private static readonly byte[] Mp4 = { 0, 0, 0, 0x14, (byte)'f', (byte)'t', (byte)'y', (byte)'p', (byte)'i', (byte)'s', (byte)'o', (byte)'m', 0, 0, 2, 0, (byte)'i', (byte)'s', (byte)'o', (byte)'m' };

        public bool IsCameraAvailable { get; set; } = true;
        public bool IsTakePhotoSupported { get; set; } = true;
        public bool IsPickPhotoSupported { get; set; } = true;
        public bool IsTakeVideoSupported { get; set; } = true;
        public bool IsPickVideoSupported { get; set; } = true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Plugin.Media throws NotSupportedException here when no camera is available and checks
        /// the options with VerifyOptions. This ignores IsCameraAvailable, skips VerifyOptions, and
        /// ignores quality, size, camera and cropping, so it always writes the same fixed image.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return Task.FromResult(Save(options, ".jpg", Jpeg));
        }

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options)
        {
            return Task.FromResult(Save(options, ".mp4", Mp4));
        }

        /// <summary>
        /// The options are ignored, so the picked photo is never resized or recompressed as
        /// Plugin.Media would do for a smaller PhotoSize or a lower CompressionQuality.
        /// </summary>
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            return Task.FromResult(Pick(PhotoExtensions, ref PhotosPicked));
        }

        public Task<MediaFile> PickVideoAsync()
        {
            return Task.FromResult(Pick(VideoExtensions, ref VideosPicked));
        }

        /// <summary>
        /// When a file of that name already exists, Plugin.Media picks a new unique name. Here the
        /// existing file is overwritten.
        /// </summary>
        private static MediaFile Save(StoreMediaOptions options, string extension, byte[] bytes)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), options.Directory ?? "");
            Directory.CreateDirectory(folder);
            var name = string.IsNullOrEmpty(Path.GetExtension(options.Name)) ? options.Name + extension : options.Name;
            var path = Path.Combine(folder, name);
            File.WriteAllBytes(path, bytes);
            return new MediaFile(path, () => File.OpenRead(path));
        }

        // Returns the next matching file of the gallery in name order, or null (a cancel) when none is left.
        private static MediaFile Pick(string[] extensions, ref int picked)
        {
            var folder = CrossMedia.GalleryFolder;
            if (folder == null || !Directory.Exists(folder))
                return null;

            var path = Directory.GetFiles(folder)
                .Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Skip(picked)
                .FirstOrDefault();
            if (path == null)
                return null;

            picked++;
            return new MediaFile(path, () => File.OpenRead(path));
        }
    }
}

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// The flags are settable here so that a run or test can take a feature away.
    /// </summary>
    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsCameraAvailable { get; set; }
        bool IsTakePhotoSupported { get; set; }
        bool IsPickPhotoSupported { get; set; }
        bool IsTakeVideoSupported { get; set; }
        bool IsPickVideoSupported { get; set; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options);
        Task<MediaFile> PickVideoAsync();
    }

    public class MediaFile : IDisposable
    {
        private readonly Func<Stream> _streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            _streamGetter = streamGetter;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            return _streamGetter();
        }

        /// <summary>
        /// The body is empty, so GetStream keeps opening the file after Dispose. Plugin.Media's
        /// MediaFile throws ObjectDisposedException once it is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public enum CameraDevice
    {
        Rear
    }

    public enum PhotoSize
    {
        Medium,
        Large
    }

    public enum VideoQuality
    {
        Medium
    }

    public class StoreMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;
        public CameraDevice DefaultCamera { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public bool? AllowCropping { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public VideoQuality Quality { get; set; }
    }

    public class PickMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;
        public PhotoSize PhotoSize { get; set; }
    }

    public static class MediaExtensions
    {
        public static void VerifyOptions(this StoreMediaOptions self)
        {
            if (System.IO.Path.IsPathRooted(self.Directory))
                throw new ArgumentException("options.Directory must be a relative path", nameof(self));
            if (System.IO.Path.IsPathRooted(self.Name))
                throw new ArgumentException("options.Name must be a relative path", nameof(self));
        }
    }
}
