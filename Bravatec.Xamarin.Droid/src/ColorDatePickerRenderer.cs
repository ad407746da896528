/*
 * Registers a date picker renderer that paints the native Android picker text in the TextColor set
 * on the ColorDatePicker element.
 */
using Bravatec.Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ColorDatePicker), typeof(Bravatec.Xamarin.Droid.ColorDatePickerRenderer))]

namespace Bravatec.Xamarin.Droid
{
    public class ColorDatePickerRenderer : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            // Either can be null, as when the element is detached, and then no color is applied.
            if (Element == null || Control == null) return;
            Control.SetTextColor(((ColorDatePicker) Element).TextColor.ToAndroid());
        }
    }
}
