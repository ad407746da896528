/*
 * Copies a PickerExtended element's background, text and placeholder colors onto the native
 * Android picker control when an element is attached.
 */
using Bravatec.Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Bravatec.Xamarin.Droid
{
    public class PickerExtendedRenderer : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            // Skips when the element or native control is absent, as on detach.
            if (Element == null || Control == null) return;

            Control.SetBackgroundColor(((PickerExtended)Element).BackgroundColor.ToAndroid());
            Control.SetTextColor(((PickerExtended)Element).TextColor.ToAndroid());
            // PlaceholderTextColor becomes the hint color shown while nothing is selected.
            Control.SetHintTextColor(((PickerExtended)Element).PlaceholderTextColor.ToAndroid());
        }
    }
}
