using System;
using FFImageLoading.Forms;

namespace Bravatec.Xamarin.Shell
{
    /// <summary>
    /// A cached image that reports a long press.
    /// </summary>
    public class CachedImageExtended : CachedImage
    {
        public event EventHandler LongPress;

        public void OnLongPress(object sender, EventArgs e)
        {
            LongPress?.Invoke(sender, e);
        }
    }
}
