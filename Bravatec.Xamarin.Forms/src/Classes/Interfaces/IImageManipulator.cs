/*
 * Declares rotating an image given as bytes by a float degree count, returning bytes.
 */
namespace Bravatec.Xamarin.Forms.Classes.Interfaces
{
    public interface IImageManipulator
    {
        byte[] RotateFromBytes(byte[] image, float degrees);
    }
}
