// Stands in for ModernHttpClient (package modernhttpclient): NativeMessageHandler is the plain
// HttpClientHandler.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
