/*
 * Declares one method that takes a request URI and a file extension and returns a string.
 */
namespace Bravatec.Xamarin.Forms
{
    public interface DownloadPDFFile
    {
        string RunThis(string requestUri, string fileExtention);

    }
}
