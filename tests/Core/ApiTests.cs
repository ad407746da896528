/*
 * Drives the Api client against a LoopbackServer that records each request and answers with a
 * fixed status and body, checking both the request built and how the reply is read. The tests
 * cover GET query strings, headers rebuilt from Authentication and CustomHeaders on every call,
 * and fitting array, object and scalar bodies to the target type. They also cover default results
 * for null, empty and 204 replies, error bodies turned into typed exceptions, multipart upload,
 * and the JSON body sent for the other verbs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Bravatec.Core;
using Bravatec.Core.Enums;
using Bravatec.Core.Enums.Api;
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Exceptions.Api;
using Bravatec.Core.Models.Sql;
using Newtonsoft.Json.Linq;
using Tests.Helpers;
using Xunit;

namespace Tests.Core
{
    public class ApiTests
    {
        // J2
        [Fact]
        public async Task CallSendsVerbQueryAndHeadersAndReadsTheObjectReply()
        {
            // The type value 109 in the body is expected back as TableType.User.
            using var server = new LoopbackServer(LoopbackServer.Reply(200, "{\"id\":7,\"displayName\":\"Seven\",\"type\":109}"));
            var api = new Api(server.BaseUrl, new AuthenticationHeaderValue("Bearer", "tok"), new Dictionary<string, object> { ["ApplicationKey"] = "key" });

            // Query values are escaped and joined in dictionary order: "x y" becomes x%20y, a null
            // value leaves "b=" empty, and 5 is written as text.
            var result = await api.Call<DetailResult>("/v1/items", CallType.GET, new Dictionary<string, object> { ["a"] = "x y", ["b"] = null, ["n"] = 5 });

            Assert.Equal(7, result.Id);
            Assert.Equal("Seven", result.DisplayName);
            Assert.Equal(TableType.User, result.Type);
            // Single also proves the client sent just one request for the call.
            var request = Assert.Single(server.Requests);
            Assert.Equal("GET", request.Method);
            Assert.Equal("/v1/items?a=x%20y&b=&n=5", request.PathAndQuery);
            Assert.Equal("Bearer tok", request.Headers["Authorization"]);
            Assert.Equal("key", request.Headers["ApplicationKey"]);
        }

        [Fact]
        public async Task HeadersAreRebuiltFromThePropertiesOnEachCall()
        {
            using var server = new LoopbackServer(LoopbackServer.Reply(200, "{}"));
            var api = new Api(server.BaseUrl, new AuthenticationHeaderValue("Bearer", "a"), new Dictionary<string, object> { ["X-One"] = 1 });

            // a GET with a data object that is not a Dictionary<string, object> sends no query
            await api.Call("/first", CallType.GET, new { a = 1 });
            // Both properties are changed between calls, and the next request must reflect only
            // the new values.
            api.Authentication = null;
            api.CustomHeaders = new Dictionary<string, object> { ["X-Two"] = 2 };
            await api.Call("/second");

            var requests = server.Requests.ToArray();
            Assert.Equal("/first", requests[0].PathAndQuery);
            Assert.Equal("Bearer a", requests[0].Headers["Authorization"]);
            Assert.Equal("1", requests[0].Headers["X-One"]);
            // A null header means it was absent, so neither the old bearer nor the old custom
            // header carried over to the second call.
            Assert.Null(requests[1].Headers["Authorization"]);
            Assert.Null(requests[1].Headers["X-One"]);
            Assert.Equal("2", requests[1].Headers["X-Two"]);
        }

        /// <summary>
        /// Serves six fixed paths chosen by AbsolutePath; the dictionary indexer throws for any
        /// other path, so tests use only these keys.
        /// </summary>
        private static LoopbackServer Routes() => new LoopbackServer(ctx =>
        {
            var (status, body) = new Dictionary<string, (int, string)>
            {
                // /empty answers 200 with no body and /none answers 204, so both an empty success
                // and a no-content status are covered.
                ["/array"] = (200, "[{\"id\":1},{\"id\":2}]"),
                ["/object"] = (200, "{\"id\":3}"),
                ["/scalar"] = (200, "42"),
                ["/null"] = (200, "null"),
                ["/empty"] = (200, ""),
                ["/none"] = (204, ""),
            }[ctx.Request.Url.AbsolutePath];
            return LoopbackServer.Write(ctx, status, body);
        });

        [Fact]
        public async Task ArrayObjectAndScalarRepliesFitTheTarget()
        {
            using var server = Routes();
            var api = new Api(server.BaseUrl);

            // An array reply read into one object gives its first element (id 1), and an object
            // reply read into a list gives a one-element list.
            Assert.Equal(1, (await api.Call<DetailResult>("/array")).Id);
            Assert.Equal(new long[] { 1, 2 }, (await api.Call<List<DetailResult>>("/array")).Select(d => d.Id));
            Assert.Equal(3, Assert.Single(await api.Call<List<DetailResult>>("/object")).Id);
            Assert.Equal(42, await api.Call<int>("/scalar"));
        }

        [Theory]
        [InlineData("/null")]
        [InlineData("/empty")]
        [InlineData("/none")]
        public async Task EmptyAndNullRepliesGiveDefault(string path)
        {
            using var server = Routes();
            var api = new Api(server.BaseUrl);

            // Null, empty and 204 replies all give default(T), which is null for a class or list
            // and 0 for int, and the untyped Call must not throw.
            Assert.Null(await api.Call<DetailResult>(path));
            Assert.Null(await api.Call<List<DetailResult>>(path));
            Assert.Equal(0, await api.Call<int>(path));
            await api.Call(path);
        }

        // J3
        [Fact]
        public async Task ErrorBodyBecomesTheTypedExceptionWithTheReasonPhraseAsMessage()
        {
            // The body names the exception class by assembly-qualified name and carries data,
            // while the reason phrase comes from the status line.
            const string body = "{\"code\":11,\"message\":\"from body\",\"type\":\"Bravatec.Core.Exceptions.ResourceException, Bravatec.Core\",\"data\":{\"id\":5}}";
            using var server = new LoopbackServer(LoopbackServer.Reply(404, body, "Nothing Here"));
            var api = new Api(server.BaseUrl);

            // The class named in the body decides which exception is thrown.
            var e = await Assert.ThrowsAsync<ResourceException>(() => api.Call<DetailResult>("/v1/items/5"));

            // The message is the HTTP reason phrase, not the body's message field.
            Assert.Equal("Nothing Here", e.Message);
            Assert.Equal(ExceptionCode.NotFound, e.Code);
            Assert.Equal(HttpStatusCode.NotFound, e.StatusCode);
            // The body's data object reaches Related as a JObject.
            Assert.Equal(5, ((JObject)e.Related)["id"].Value<int>());
        }

        [Theory]
        [InlineData("not json")]
        [InlineData("")]
        [InlineData("{\"code\":4}")]
        [InlineData("{\"code\":4,\"type\":\"System.InvalidOperationException\"}")]
        public async Task OtherErrorBodiesGiveApiRequestFailedException(string body)
        {
            using var server = new LoopbackServer(LoopbackServer.Reply(400, body));
            var api = new Api(server.BaseUrl);

            // Unparseable, empty, type-less, and non-library-type bodies all fall back to
            // ApiRequestFailedException with code Failure.
            var e = await Assert.ThrowsAsync<ApiRequestFailedException>(() => api.Call<JToken>("/v1/x", CallType.POST, new { a = 1 }));

            Assert.Equal(ExceptionCode.Failure, e.Code);
            Assert.Equal(HttpStatusCode.BadRequest, e.StatusCode);
            // The message holds the verb, the path, the request data as compact JSON and the raw
            // reply body after "Callback: "; for an empty body it ends right after that label.
            Assert.Equal($"Api POST Request Failed for Method '/v1/x'.\nData Object: {{\"a\":1}}\nCallback: {body}", e.Message);
        }

        // J4
        [Fact]
        public async Task UploadFileSendsOnePartWithTheFieldAndFileName()
        {
            using var server = new LoopbackServer(LoopbackServer.Reply(200, "{\"id\":9}"));
            var api = new Api(server.BaseUrl, new AuthenticationHeaderValue("Bearer", "tok"));

            // CallType.PUT is passed here, yet the request must go out as POST, as checked below.
            var result = await api.UploadFile<DetailResult>("/v1/media", Encoding.UTF8.GetBytes("hello"), "file", "photo.jpg", CallType.PUT);

            Assert.Equal(9, result.Id);
            var request = Assert.Single(server.Requests);
            Assert.Equal("POST", request.Method);
            Assert.Equal("Bearer tok", request.Headers["Authorization"]);
            var type = MediaTypeHeaderValue.Parse(request.ContentType);
            Assert.Equal("multipart/form-data", type.MediaType);
            // The boundary may be quoted in the header, so the quotes are trimmed before the body
            // is split on it.
            var boundary = type.Parameters.Single(p => p.Name == "boundary").Value.Trim('"');
            var parts = request.Text.Split("--" + boundary);
            Assert.Equal(3, parts.Length); // preamble, the one part, closing "--"
            // The quotes around name and filename are optional in the pattern, so either header
            // form passes.
            Assert.Matches(new Regex("Content-Disposition: form-data; name=\"?file\"?; filename=\"?photo\\.jpg\"?"), parts[1]);
            // The part's headers end with a blank line, then the raw bytes follow, closed by CRLF
            // before the next boundary.
            Assert.EndsWith("\r\n\r\nhello\r\n", parts[1]);
        }

        [Fact]
        public async Task UploadFileGivesDefaultOnEmptyReplyAndHttpRequestExceptionOnFailure()
        {
            using var empty = new LoopbackServer(LoopbackServer.Reply(204, ""));
            using var failing = new LoopbackServer(LoopbackServer.Reply(500, "{\"code\":13}"));

            // A 204 gives default, but a 500 raises HttpRequestException instead of a typed
            // exception built from the body as Call does.
            Assert.Null(await new Api(empty.BaseUrl).UploadFile<DetailResult>("/up", new byte[] { 1 }, "f", "a.bin"));
            await Assert.ThrowsAsync<HttpRequestException>(() => new Api(failing.BaseUrl).UploadFile<DetailResult>("/up", new byte[] { 1 }, "f", "a.bin"));
        }

        // J5
        [Theory]
        [InlineData(CallType.PATCH, "PATCH")]
        [InlineData(CallType.DELETE, "DELETE")]
        [InlineData(CallType.PUT, "PUT")]
        [InlineData(CallType.Unknown, "POST")]
        public async Task OtherVerbsSendTheJsonBody(CallType callType, string method)
        {
            using var server = new LoopbackServer(LoopbackServer.Reply(200, "true"));
            var api = new Api(server.BaseUrl);

            // The body "true" is read as a bool, and CallType.Unknown is sent as POST.
            Assert.True(await api.Call<bool>("/v1/items/1", callType, new Dictionary<string, object> { ["name"] = "x" }));

            var request = Assert.Single(server.Requests);
            Assert.Equal(method, request.Method);
            Assert.Equal("/v1/items/1", request.PathAndQuery);
            Assert.StartsWith("application/json", request.ContentType);
            // The dictionary travels as compact JSON in the body, and the path carries no query
            // for these verbs.
            Assert.Equal("{\"name\":\"x\"}", request.Text);
        }
    }
}
