/*
 * Declares a single parameterless Clear operation that implementers supply; it returns nothing.
 */
namespace Bravatec.Xamarin.Forms.Classes.Interfaces
{
    public interface IClearCookies
    {
        void Clear();
    }
}
