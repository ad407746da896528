using System;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// One pick from the platform's image or video chooser. The platform fills the bytes and the
    /// file extension (with the dot), then calls OnItemSelected.
    /// </summary>
    public class MediaPicker
    {
        public bool GotImage { get; set; }
        public byte[] ImageBytes { get; set; }
        public byte[] VideoBytes { get; set; }
        public string FileExtension { get; set; }

        public event EventHandler ItemSelected;

        public void OnItemSelected(EventArgs e)
        {
            ItemSelected?.Invoke(this, e);
        }
    }
}
