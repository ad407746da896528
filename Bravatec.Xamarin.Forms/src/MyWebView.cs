/*
 * Extends WebView with flags for opening links in a new tab and for disabling gestures, plus a
 * LongPress event that OnLongPress raises. Both flags are plain properties, not bindable, and the
 * class itself never reads them.
 */
using System;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class MyWebView : WebView
    {
        private bool _openLinksInNewTab;
        public bool OpenLinksInNewTab
        {
            get
            {
                return _openLinksInNewTab;
            }
            set
            {
                _openLinksInNewTab = value;
            }
        }

        public bool DisableGestures { get; set; }

        public event EventHandler LongPress;

        /// <summary>
        /// Exposes the protected InvalidateMeasure so outside code can force the view to be
        /// measured again.
        /// </summary>
        public void Invalidate()
        {
            this.InvalidateMeasure();
        }

        public void OnLongPress(object sender, EventArgs e)
        {
            // With no subscribers LongPress is null, so this check makes the call do nothing
            // instead of throwing.
            if (LongPress != null)
            {
                this.LongPress(sender, e);
            }
        }
    }
}
