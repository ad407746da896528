/*
 * Shows an HtmlLabel's Text on Android as formatted spans parsed from HTML, replacing the text
 * that the base label renderer sets when the element changes.
 */
using Android.Content;

using Android.OS;
using Android.Text;
using Android.Widget;
using Bravatec.Xamarin.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(HtmlLabel), typeof(Bravatec.Xamarin.Droid.Renderers.HtmlLabelRenderer))]

namespace Bravatec.Xamarin.Droid.Renderers
{
    public class HtmlLabelRenderer : LabelRenderer
    {
        public HtmlLabelRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            // The base call must run first so that Control exists and its plain text is set before
            // it is replaced.
            base.OnElementChanged(e);

            var ctl = Element as HtmlLabel;
            // Plain Labels keep the base renderer's text.
            if (ctl == null)
                return;

            // A null Text becomes an empty string, so the parser always gets a string and yields
            // empty text.
            var text = ctl.Text ?? "";
            // From API 24 the overload with flags is used; ModeLegacy keeps the parsing of the
            // older call.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                Control.SetText(Html.FromHtml(text, FromHtmlOptions.ModeLegacy), TextView.BufferType.Spannable);
            }
            else
            {
                Control.SetText(Html.FromHtml(text), TextView.BufferType.Normal);
            }
        }
    }
}
