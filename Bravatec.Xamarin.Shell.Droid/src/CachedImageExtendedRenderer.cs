using FFImageLoading.Forms;
using FFImageLoading.Forms.Droid;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(Bravatec.Xamarin.Shell.CachedImageExtended), typeof(Bravatec.Xamarin.Shell.Droid.CachedImageExtendedRenderer))]

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// Cached image extended renderer.
    /// </summary>
    public class CachedImageExtendedRenderer : CachedImageRenderer
    {
        System.EventHandler<LongClickEventArgs> _longClick;

        /// <summary>
        /// Raises the element changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnElementChanged(global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<CachedImage> e)
        {
            base.OnElementChanged(e);
            LongClick -= _longClick;
            
            if (e.NewElement == null)
            {
                return;
            }

            // Plain CachedImage elements get no long-press handling.
            var cachedImageExtended = e.NewElement as CachedImageExtended;

            if (cachedImageExtended == null)
            {
                return;
            }
            
            // The handler captures this element and passes it as the sender; it is removed above
            // when the element changes.
            LongClick += _longClick = (sender, ea) =>
            {
                cachedImageExtended.OnLongPress(cachedImageExtended, ea);
            };
        }
    }
}
