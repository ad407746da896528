/*
 * Declares a generic parameterless delegate returning T; MenuContainerPage uses Delegate<bool> for
 * back-button handling.
 */
namespace Bravatec.Xamarin.Forms
{
    public delegate T Delegate<T>();
}
