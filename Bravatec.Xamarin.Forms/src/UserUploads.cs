using Bravatec.Core.Models;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Base of the upload records; BackgroundColour raises its own change.
    /// </summary>
    public class UserUploads : NotifyChangedProperty
    {
        private Color c_BackgroundColour;

        public Color BackgroundColour
        {
            get { return c_BackgroundColour; }
            set
            {
                c_BackgroundColour = value;
                OnPropertyChanged();
            }
        }
    }
}
