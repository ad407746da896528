/*
 * Adds PATCH and DELETE-with-body helpers to HttpClient. Every overload passes its arguments on
 * toward the overload that takes a Uri and a CancellationToken. String URIs go through CreateUri,
 * and a missing token becomes CancellationToken.None. That last overload builds an
 * HttpRequestMessage with the method and content and hands it to SendAsync. The class keeps no
 * state between calls.
 */
namespace Bravatec.Core.Extentions
{
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public static class HttpClientExtensions
    {
        // HTTP PATCH
        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content)
        {
            // A null or empty string becomes a null Uri here, via CreateUri.
            return PatchAsync(client, CreateUri(requestUri), content);
        }

        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content)
        {
            // Calling without a token means the send cannot be cancelled from outside.
            return PatchAsync(client, requestUri, content, CancellationToken.None);
        }

        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            return PatchAsync(client, CreateUri(requestUri), content, cancellationToken);
        }

        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            // The method is built from its name with new HttpMethod. The content is attached as
            // given, so null content sends a request with no body.
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
                                             {
                                                 Content = content
                                             };
            return client.SendAsync(request, cancellationToken);
        }

        // HTTP DELETE
        public static Task<HttpResponseMessage> DeleteAsync(this HttpClient client, string requestUri, HttpContent content)
        {
            // Follows the same overload path as PATCH, ending in the Uri-and-token overload.
            return DeleteAsync(client, CreateUri(requestUri), content);
        }

        public static Task<HttpResponseMessage> DeleteAsync(this HttpClient client, Uri requestUri, HttpContent content)
        {
            return DeleteAsync(client, requestUri, content, CancellationToken.None);
        }

        public static Task<HttpResponseMessage> DeleteAsync(this HttpClient client, string requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            return DeleteAsync(client, CreateUri(requestUri), content, cancellationToken);
        }

        public static Task<HttpResponseMessage> DeleteAsync(this HttpClient client, Uri requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            // HttpClient's own DeleteAsync takes no content, so the request is built by hand to
            // let a DELETE carry a body.
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("DELETE"), requestUri)
                                             {
                                                 Content = content
                                             };
            return client.SendAsync(request, cancellationToken);
        }

        #region LOCAL 
        private static Uri CreateUri(string uri)
        {
            // RelativeOrAbsolute accepts text such as "api/items" as a relative Uri, which
            // HttpClient resolves against its BaseAddress. A null result leaves BaseAddress as the
            // whole target. Malformed text still throws UriFormatException from the Uri
            // constructor.
            return string.IsNullOrEmpty(uri) ? null : new Uri(uri, UriKind.RelativeOrAbsolute);
        } 
        #endregion
    }
}
