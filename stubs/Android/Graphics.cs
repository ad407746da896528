// Stands in for Android.Graphics, Android.Graphics.Drawables and Android.Media.ExifInterface of
// Mono.Android. Decoding, sampling, scaling, rotating and JPEG encoding go to SkiaSharp; the EXIF
// orientation is read from the file's APP1 segment.
using System;
using System.IO;
using SkiaSharp;
using StandIn.Android;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
        public override string ToString() => "#" + ToArgb().ToString("X8");
    }

    /// <summary>
    /// No members here, unlike Android's Canvas, which draws onto a bitmap.
    /// </summary>
    public class Canvas
    {
    }

    public class Matrix
    {
        internal SKMatrix Value = SKMatrix.CreateIdentity();

        /// <summary>This matrix times the rotation.</summary>
        public void PreRotate(float degrees)
        {
            Value = Value.PreConcat(Rotation(degrees));
        }

        /// <summary>The rotation times this matrix.</summary>
        public void PostRotate(float degrees)
        {
            Value = Value.PostConcat(Rotation(degrees));
        }

        // Exact at 90° steps.
        static SKMatrix Rotation(float degrees)
        {
            var radians = degrees * Math.PI / 180;
            float sin = (float)Math.Sin(radians), cos = (float)Math.Cos(radians);
            if (degrees % 90 == 0)
            {
                sin = (float)Math.Round(sin);
                cos = (float)Math.Round(cos);
            }
            return new SKMatrix(cos, -sin, 0, sin, cos, 0, 0, 0, 1);
        }
    }

    public class Bitmap
    {
        internal readonly SKBitmap Skia;

        internal Bitmap(SKBitmap skia)
        {
            Skia = skia;
        }

        public int Width => Skia.Width;
        public int Height => Skia.Height;

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(src.Skia.Resize(new SKImageInfo(dstWidth, dstHeight, src.Skia.ColorType, src.Skia.AlphaType), filter ? SKFilterQuality.Medium : SKFilterQuality.None));
        }

        /// <summary>The part (x, y, width, height) of source, transformed by m, in its bounding box.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var matrix = m?.Value ?? SKMatrix.CreateIdentity();
            var bounds = matrix.MapRect(new SKRect(0, 0, width, height));
            var result = new SKBitmap(new SKImageInfo((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), source.Skia.ColorType, source.Skia.AlphaType));
            using (var canvas = new SKCanvas(result))
            using (var paint = new SKPaint { FilterQuality = filter ? SKFilterQuality.Medium : SKFilterQuality.None })
            {
                canvas.Clear(SKColors.Transparent);
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(ref matrix);
                canvas.DrawBitmap(source.Skia, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height), paint);
            }
            return new Bitmap(result);
        }

        public void Recycle()
        {
            Skia.Dispose();
        }

        /// <summary>
        /// Quality is not checked here; Android's compress throws IllegalArgumentException outside
        /// 0 to 100.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var skFormat = format == CompressFormat.Png ? SKEncodedImageFormat.Png : format == CompressFormat.Webp ? SKEncodedImageFormat.Webp : SKEncodedImageFormat.Jpeg;
            using (var image = SKImage.FromBitmap(Skia))
            using (var data = image.Encode(skFormat, quality))
            {
                if (data == null)
                    return false;
                data.SaveTo(stream);
                return true;
            }
        }

        public enum CompressFormat
        {
            Jpeg,
            Png,
            Webp
        }
    }

    /// <summary>
    /// Decoding yields null on failure. With InJustDecodeBounds only the Out sizes are set;
    /// InSampleSize divides the decoded size. DeviceState.CodecThrowsOutOfMemory makes it throw.
    /// </summary>
    public static class BitmapFactory
    {
        public class Options
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            return Decode(() => new MemoryStream(bytes), null);
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            return Decode(() => File.OpenRead(pathName), opts);
        }

        static Bitmap Decode(Func<Stream> open, Options opts)
        {
            if (DeviceState.CodecThrowsOutOfMemory)
                throw new Java.Lang.OutOfMemoryError();
            try
            {
                if (opts != null && opts.InJustDecodeBounds)
                {
                    opts.OutWidth = opts.OutHeight = -1;
                    using (var stream = open())
                    using (var codec = SKCodec.Create(stream))
                    {
                        if (codec != null)
                        {
                            opts.OutWidth = codec.Info.Width;
                            opts.OutHeight = codec.Info.Height;
                        }
                    }
                    return null;
                }
                SKBitmap skia;
                using (var stream = open())
                    skia = SKBitmap.Decode(stream);
                if (skia == null)
                    return null;
                // The exact divisor is used here, so 3 gives a third of the size; Android rounds
                // InSampleSize down to a power of two, so 3 acts as 2.
                var sample = Math.Max(1, opts?.InSampleSize ?? 1);
                if (sample > 1)
                    skia = skia.Resize(new SKImageInfo(Math.Max(1, skia.Width / sample), Math.Max(1, skia.Height / sample), skia.ColorType, skia.AlphaType), SKFilterQuality.Medium);
                if (opts != null)
                {
                    opts.OutWidth = skia.Width;
                    opts.OutHeight = skia.Height;
                }
                return new Bitmap(skia);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }
}

namespace Android.Media
{
    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8
    }

    /// <summary>Reads the orientation tag of a JPEG file; other tags read as the default.</summary>
    public class ExifInterface
    {
        public const string TagOrientation = "Orientation";

        readonly int? _orientation;

        public ExifInterface(string filename)
        {
            _orientation = ReadOrientation(File.ReadAllBytes(filename));
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            // Every tag other than Orientation gives defaultValue here, where Android's
            // ExifInterface reads the stored value.
            return tag == TagOrientation ? _orientation ?? defaultValue : defaultValue;
        }

        /// <summary>
        /// Only a JPEG's first Exif APP1 segment is searched; Android's ExifInterface also reads
        /// other formats, such as PNG, WebP and HEIF.
        /// </summary>
        static int? ReadOrientation(byte[] b)
        {
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
                return null;
            for (var p = 2; p + 4 <= b.Length && b[p] == 0xFF && b[p + 1] != 0xDA;)
            {
                var size = (b[p + 2] << 8) | b[p + 3];
                var t = p + 10;
                if (b[p + 1] == 0xE1 && size >= 16 && t + 8 <= b.Length && b[p + 4] == 'E' && b[p + 5] == 'x' && b[p + 6] == 'i' && b[p + 7] == 'f')
                {
                    var little = b[t] == 'I';
                    int U16(int i) => little ? b[i] | (b[i + 1] << 8) : (b[i] << 8) | b[i + 1];
                    int U32(int i) => little ? U16(i) | (U16(i + 2) << 16) : (U16(i) << 16) | U16(i + 2);
                    var ifd = t + U32(t + 4);
                    for (int n = U16(ifd), e = ifd + 2; n-- > 0 && e + 12 <= b.Length; e += 12)
                    {
                        if (U16(e) == 0x0112)
                            return U16(e + 8);
                    }
                    return null;
                }
                p += 2 + size;
            }
            return null;
        }
    }
}
