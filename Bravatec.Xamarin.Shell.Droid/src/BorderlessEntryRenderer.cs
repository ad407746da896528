using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Bravatec.Xamarin.Forms.BorderlessEntry), typeof(Bravatec.Xamarin.Shell.Droid.BorderlessEntryRenderer))]

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// Entry renderer that removes the native background, leaving the entry without a border.
    /// </summary>
    public class BorderlessEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// Raises the element changed event.
        /// </summary>
        /// <param name="e">Parameter e.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // The background is cleared only on first attach; a reused renderer keeps the control
            // it has already stripped.
            if (e.OldElement == null)
            {
                Control.Background = null;
            }
        }
    }
}
