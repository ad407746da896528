/*
 * Declares one method that opens a share intent carrying the given text.
 */
namespace Bravatec.Xamarin.Forms
{
    public interface IShareable
    {
        void OpenShareIntent(string textToShare);
    }
}
