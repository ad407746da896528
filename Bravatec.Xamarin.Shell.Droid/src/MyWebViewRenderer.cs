/*
 * Renders MyWebView on Android. On first attachment it raises the render priority and installs a
 * MyWebViewClient built from the element's OpenLinksInNewTab flag.
 */
using Android.Webkit;
using Bravatec.Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MyWebView), typeof(Bravatec.Xamarin.Shell.Droid.MyWebViewRenderer))]

namespace Bravatec.Xamarin.Shell.Droid
{
    public class MyWebViewRenderer : WebViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            // Re-attachment and detachment return early, so a renderer moved to a new element
            // keeps the client built from the first element's flag.
            if(e.OldElement != null || e.NewElement == null)
                return;
            if (!(e.NewElement is Bravatec.Xamarin.Forms.MyWebView ))
            {
                return;
            }
            base.Control.Settings.SetRenderPriority(Android.Webkit.WebSettings.RenderPriority.High);
            base.Control.SetWebViewClient(new MyWebViewClient(((Bravatec.Xamarin.Forms.MyWebView)e.NewElement).OpenLinksInNewTab));
        }
    }
}
