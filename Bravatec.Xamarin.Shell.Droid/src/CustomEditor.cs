/*
 * Replaces the renderer for every Editor and colours its native control from the app's input
 * options, falling back to default options when no data manager exists.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Runtime;
using Bravatec.Xamarin.Forms;

[assembly: ExportRenderer(typeof(Editor), typeof(Bravatec.Xamarin.Shell.Droid.CustomEditor))]

namespace Bravatec.Xamarin.Shell.Droid
{
    public class CustomEditor : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (Element == null || Control == null)
                return;

            var options = Forms.Menu.Menu.DataManager != null
                            ? Forms.Menu.Menu.DataManager.Options
                            : new Options();

            // In forced mode the native colours come straight from the options and the Forms
            // element keeps its own values; the hint uses InputPlaceholderColor here, not
            // PlaceholderTextColour as below.
            if (options.ForceInputOptions)
            {
                Control.SetBackgroundColor(options.InputBackgroundColor.ToAndroid());
                Control.SetTextColor(options.InputTextColor.ToAndroid());
                Control.SetHintTextColor(options.InputPlaceholderColor.ToAndroid());
                return;
            }

            // Only colours left at Color.Default are filled in, and they are written back to the
            // element, so an explicitly set colour wins and later reads of the element see the
            // option value.
            if (Element.BackgroundColor == global::Xamarin.Forms.Color.Default)
            {
                Element.BackgroundColor = options.InputBackgroundColor;
            }

            if (Element.TextColor == global::Xamarin.Forms.Color.Default)
            {
                Element.TextColor = options.InputTextColor;
            }

            Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
            Control.SetTextColor(Element.TextColor.ToAndroid());
            Control.SetHintTextColor(options.PlaceholderTextColour.ToAndroid());
        }
    }
}
