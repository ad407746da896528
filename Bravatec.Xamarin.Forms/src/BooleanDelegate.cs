/*
 * Declares a parameterless delegate type whose invocation returns a bool.
 */
namespace Bravatec.Xamarin.Forms
{
    public delegate bool BooleanDelegate();
}
