/*
 * Rotates an encoded image by decoding it to a bitmap, drawing it through a rotation matrix and
 * re-encoding it, returning an empty array when Android runs out of memory.
 */
using System.IO;
using Android.Graphics;
using Bravatec.Xamarin.Forms.Classes.Interfaces;

namespace Bravatec.Xamarin.Shell.Droid.Dependencies
{
    /// <summary>
    /// Image manipulator.
    /// </summary>
    public class ImageManipulator : IImageManipulator
    {
        /// <summary>
        /// Rotates from bytes.
        /// </summary>
        /// <returns>Rotated bytes.</returns>
        /// <param name="image">Image.</param>
        /// <param name="degrees">Degrees.</param>
        public byte[] RotateFromBytes(byte[] image, float degrees)
        {
            try
            {
                var bmp = BitmapFactory.DecodeByteArray(image, 0, image.Length);

                var matrix = new Matrix();

                matrix.PostRotate(degrees);

                var rotatedImage = Bitmap.CreateBitmap(bmp, 0, 0, bmp.Width, bmp.Height, matrix, true);

                var ms = new MemoryStream();

                // The output is JPEG at quality 25 whatever the input format; the bitmaps are
                // recycled only after compression, which still needs their pixels.
                rotatedImage.Compress(Bitmap.CompressFormat.Jpeg, 25, ms);
                rotatedImage.Recycle();
                bmp.Recycle();

                return ms.ToArray();
            }
            catch (Java.Lang.OutOfMemoryError)
            {
                // Never mind
            }

            // After an out-of-memory failure callers receive a zero-length array, not null.
            return new byte[0];
        }
    }
}
