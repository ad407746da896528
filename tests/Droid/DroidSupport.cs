using System;
using System.Linq;
using Bravatec.Xamarin.Forms;
using SkiaSharp;
using Tests.Helpers;

namespace Tests.Droid
{
    /// <summary>Waits, test images and the running app's data manager, shared by the Android tests.</summary>
    internal static class DroidSupport
    {
        public static DataManager DataManager => Bravatec.Xamarin.Forms.Menu.Menu.DataManager;

        /// <summary>A JPEG of this size; with an orientation, an APP1 Exif segment holding only that tag comes first.</summary>
        public static byte[] Jpeg(int width, int height, int? orientation = null)
        {
            using var bitmap = new SKBitmap(width, height);
            bitmap.Erase(SKColors.CornflowerBlue);
            using var image = SKImage.FromBitmap(bitmap);
            var jpeg = image.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();
            if (orientation == null)
                return jpeg;
            var exif = new byte[]
            {
                0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, // little-endian TIFF header, IFD at 8
                1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, (byte)orientation, 0, 0, 0, // one entry: 0x0112 SHORT
                0, 0, 0, 0
            };
            return jpeg.Take(2).Concat(exif).Concat(jpeg.Skip(2)).ToArray();
        }

        public static SKImageInfo Size(byte[] image) => SKBitmap.DecodeBounds(image);

        /// <summary>The first luminance quantiser of a JPEG: libjpeg gives 32 at quality 25 and 1 at quality 100.</summary>
        public static int DcQuantiser(byte[] jpeg)
        {
            for (var i = 2; i + 5 < jpeg.Length; i++)
                if (jpeg[i] == 0xFF && jpeg[i + 1] == 0xDB)
                    return jpeg[i + 5];
            return -1;
        }
    }
}
