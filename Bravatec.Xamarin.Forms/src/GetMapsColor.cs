/*
 * Declares a single parameterless SetColor method, returning nothing, for platform implementers to
 * supply.
 */
namespace Bravatec.Xamarin.Forms
{
    public interface GetMapsColor
    {
        void SetColor();            
    }
}
