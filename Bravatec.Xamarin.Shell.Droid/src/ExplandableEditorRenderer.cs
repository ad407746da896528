/*
 * Colours an editor's native control from the app's input options with the same steps as
 * CustomEditor: forced mode sets the native colours only, otherwise colours still at Color.Default
 * on the element are replaced by option values before being copied to the native control.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Runtime;
using Bravatec.Xamarin.Forms;

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// Renderer for exandable editor
    /// </summary>
    public class ExplandableEditorRenderer : EditorRenderer
    {
        /// <summary>
        /// When element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            // Both the Forms element and the native control must exist; when the element is
            // detached and Element becomes null, nothing is styled.
            if (Element == null || Control == null)
                return;

            var options = Forms.Menu.Menu.DataManager != null
                            ? Forms.Menu.Menu.DataManager.Options
                            : new Options();

            if (options.ForceInputOptions)
            {
                Control.SetBackgroundColor(options.InputBackgroundColor.ToAndroid());
                Control.SetTextColor(options.InputTextColor.ToAndroid());
                Control.SetHintTextColor(options.InputPlaceholderColor.ToAndroid());
                return;
            }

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
            // The non-forced path uses PlaceholderTextColour for the hint, unlike the forced
            // path's InputPlaceholderColor.
            Control.SetHintTextColor(options.PlaceholderTextColour.ToAndroid());
        }
    }
}
