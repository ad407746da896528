// Stands in for FFImageLoading.Forms (package Xamarin.FFImageLoading.Forms): CachedImage is a plain
// Xamarin.Forms Image; the downsampling settings are kept but ignored.
namespace FFImageLoading.Forms
{
    public class CachedImage : global::Xamarin.Forms.Image
    {
        public bool DownsampleToViewSize { get; set; }
        public double DownsampleWidth { get; set; }
        public double DownsampleHeight { get; set; }
    }
}
