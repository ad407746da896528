/*
 * Like MyWebView without the new-tab flag: a WebView with a DisableGestures property, a LongPress
 * event raised by OnLongPress, and WebClientReturnDefault, which starts true.
 */
using System;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class MyWebViewFullScreen : WebView
    {
        public bool DisableGestures { get; set; }

        public event EventHandler LongPress;

        public void OnLongPress(object sender, EventArgs e)
        {
            if (LongPress != null)
            {
                this.LongPress(sender, e);
            }
        }

        public bool WebClientReturnDefault { get; set; } = true;
    }
}
