/*
 * Applies a LineSpacingLabel's LineSpacing value to the native TextView whenever the renderer
 * receives an element, then refreshes the layout.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Label = Bravatec.Xamarin.Forms.LineSpacingLabel;

[assembly: ExportRenderer(typeof(Label), typeof(Bravatec.Xamarin.Droid.LineSpacingLabelRenderer))]

namespace Bravatec.Xamarin.Droid
{
    public class LineSpacingLabelRenderer : LabelRenderer
    {
        protected Label LineSpacingLabel { get; private set; }

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // The typed cast is cached so later calls and subclasses can use it without
                // recasting.
                LineSpacingLabel = (Label) Element;
            }

            double lineSpacing = LineSpacingLabel.LineSpacing;
            Control.SetLineSpacing(1, (float)lineSpacing);
            // Re-runs layout so the changed line height takes effect.
            UpdateLayout();
        }
    }
}
