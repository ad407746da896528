/*
 * Declares a single GetVersion method that returns a string to its caller.
 */
namespace Bravatec.Xamarin.Forms
{
    public interface IAssembly
    {
        string GetVersion();
    }
}
