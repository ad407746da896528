/*
 * Replaces the renderer for every Xamarin.Forms ListView and removes the native row highlight and
 * the opaque scrolling background.
 */
using Xamarin.Forms.Platform.Android;
using ListView = Xamarin.Forms.ListView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ListView), typeof(Bravatec.Xamarin.Droid.ListViewCustomRenderer))]

namespace Bravatec.Xamarin.Droid
{
    public class ListViewCustomRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // A transparent selector hides the pressed and selected row highlight.
                Control.SetSelector(global::Android.Resource.Color.Transparent);
                // A transparent cache color hint keeps Android from drawing a solid color behind
                // rows while scrolling.
                Control.CacheColorHint = global::Xamarin.Forms.Color.Transparent.ToAndroid();
            }
        }
    }
}
