namespace Bravatec.Xamarin.Shell
{
    /// <summary>
    /// A full-screen loading overlay with an optional text.
    /// </summary>
    public interface ILoadingOverlayControl
    {
        bool ShowOverlay();
        bool HideOverlay();
        bool IsOverlayVisible();
        bool ChangeOverlayText(string text);
    }
}
