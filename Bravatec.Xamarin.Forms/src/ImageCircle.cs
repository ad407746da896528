/*
 * A cached image that carries a border colour and width. They default to white and 3 and raise no
 * change notification when set.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class ImageCircle : CachedImage
    {
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        private Color _borderColor = Color.White;
        private int _borderWidth = 3;
    }
}
