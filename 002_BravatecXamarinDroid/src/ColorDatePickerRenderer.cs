using Bravatec.Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Bravatec.Xamarin.Droid
{
    public class ColorDatePickerRenderer : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            if (Element == null || Control == null) return;
            Control.SetTextColor(((ColorDatePicker) Element).TextColor.ToAndroid());
        }
    }
}
