/*
 * Declares reading a file path's contents as bytes and writing text, which returns a string.
 */
namespace Bravatec.Xamarin.Forms.Classes.Interfaces
{
    public interface IFileStorage
    {
        byte[] ReadAllBytes(string filePath);
        string WriteFile(string text);
    }
}
