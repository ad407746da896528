/*
 * Sends JSON requests over one HttpClient to paths under a base URL and turns each response into a
 * typed result. Every request method first rewrites the client's default headers from
 * Authentication and CustomHeaders. It then builds the URL and body, sends the request and reads
 * the body as a string. Call throws its own exception on a non-success status, while the
 * UploadFile methods use EnsureSuccessStatusCode. Successful bodies are converted by their JSON
 * shape, so T can be a single object, a list, a JToken or a scalar. Because the headers live on
 * the shared client, they hold the values from the latest call.
 */
using Bravatec.Core.Enums.Api;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Exceptions.Api;
using Bravatec.Core.Extentions;
using Bravatec.Core.Interfaces.Api;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;

namespace Bravatec.Core
{
    public class Api
    {

        #region Private Properties

        /// <summary>
        /// One client per Api instance, created in the constructor; its default headers are cleared
        /// and set again before each request.
        /// </summary>
        private readonly   HttpClient                _client              = null;
        private            string                    _baseApiUrl          = "";
        /// <summary>
        /// Default settings used when neither the constructor nor a call supplies its own;
        /// TypeNameHandling.None means no $type metadata is written or read.
        /// </summary>
        private            JsonSerializerSettings    _serializerSettings  = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };

        #endregion

        #region Properties

        /// <summary>
        /// Joined to each apiMethod by plain concatenation with no separator added, so a base of
        /// "/v1/" and a method of "users" give "/v1/users". The setter is protected, so outside
        /// code sets it only through the constructor.
        /// </summary>
        public string ApiBaseUrl
        {
            get => _baseApiUrl;
            protected set => _baseApiUrl = value;
        }

        /// <summary>
        /// Authentication to be added to each time an http call is made
        /// </summary>
        public AuthenticationHeaderValue Authentication { get; set; }

        /// <summary>
        /// Headers set to be added to each time an http call is made
        /// </summary>
        public Dictionary<string, object> CustomHeaders { get; set; }

        /// <summary>
        /// Applied to request serialization and result conversion when a call passes no settings;
        /// error bodies and the first shape check of a response are parsed without them.
        /// </summary>
        public JsonSerializerSettings SerializerSettings
        {
            get => _serializerSettings;
            set => _serializerSettings = value;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A null serializerSettings keeps the field's default settings instead of storing null.
        /// </summary>
        public Api(string apiBaseUrl, AuthenticationHeaderValue authentication = null, Dictionary<string, object> customHeaders = null, JsonSerializerSettings serializerSettings = null)
        {
            this.ApiBaseUrl = apiBaseUrl;
            this.Authentication = authentication;
            this.CustomHeaders = customHeaders;

            if (serializerSettings != null)
            {
                this.SerializerSettings = serializerSettings;
            }

            this._client = new HttpClient();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears every default header and rebuilds them, so a header dropped from CustomHeaders or
        /// a null Authentication takes effect on the next request. Each custom value is sent as its
        /// ToString text.
        /// </summary>
        private void SetClientDefaultHeaders()
        {
            _client.DefaultRequestHeaders.Clear();
            _client.DefaultRequestHeaders.Authorization = Authentication;

            if (CustomHeaders != null)
            {
                CustomHeaders.Keys.ToList().ForEach(key => {
                    // A key or value the header collection rejects throws here and is skipped, so
                    // the request goes out without that header and no error is reported.
                    try
                    {
                        // HTTP header names are case-insensitive, so a key matching a header
                        // already set, including Authorization or an earlier key differing only in
                        // case, replaces it.
                        if (_client.DefaultRequestHeaders.Contains(key))
                        {
                            _client.DefaultRequestHeaders.Remove(key);
                        }

                        _client.DefaultRequestHeaders.Add(key, CustomHeaders[key]?.ToString());
                    }
                    catch (Exception e) { }
                });
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Same as Call&lt;T&gt; with the body read as JToken and discarded; a non-success status
        /// still throws.
        /// </summary>
        public async Task Call(string apiMethod, CallType callType = CallType.GET, object dataObject = null, HttpContent content = null, JsonSerializerSettings serializerSettings = null)
        {
            await Call<JToken>(apiMethod, callType, dataObject, content, serializerSettings);
        }

        public async Task<T> Call<T>(string apiMethod, CallType callType = CallType.GET, object dataObject = null, HttpContent content = null, JsonSerializerSettings serializerSettings = null)
        {
            SetClientDefaultHeaders();

            if (serializerSettings == null)
            {
                serializerSettings = SerializerSettings;
            }

            // A null dataObject serializes to the text null, so a POST or PUT with no data and no
            // content sends the body null.
            string json_data = JsonConvert.SerializeObject(dataObject, serializerSettings);

            // Supplied content takes precedence over dataObject's JSON; a GET sends neither.
            if (content == null)
            {
                content = new StringContent(json_data, System.Text.Encoding.UTF8, "application/json");
            }

            string combinedApiMethod = ApiBaseUrl + apiMethod;
            // Only a GET whose dataObject is a Dictionary<string, object> gets a query string:
            // values are URI-escaped, keys are not, and a null value becomes empty, so { "q": "a
            // b", "n": null } gives "?q=a%20b&n=". The "?" is appended even when the dictionary is
            // empty.
            if (callType == CallType.GET && dataObject is Dictionary<string, object>)
            {
                combinedApiMethod = combinedApiMethod + "?" + string.Join("&", ((Dictionary<string, object>)dataObject).Select(s => s.Key + "=" + Uri.EscapeDataString(s.Value != null ? s.Value.ToString() : "")));
            }

            // Any CallType other than GET, DELETE, PUT or PATCH is sent as a POST.
            var response = callType == CallType.GET ? await _client.GetAsync(combinedApiMethod) :
                callType == CallType.DELETE ? await _client.DeleteAsync(combinedApiMethod, content) :
                callType == CallType.PUT ? await _client.PutAsync(combinedApiMethod, content) :
                callType == CallType.PATCH ? await _client.PatchAsync(combinedApiMethod, content) :
                await _client.PostAsync(combinedApiMethod, content);

            string response_content = await response?.Content?.ReadAsStringAsync();

            if (response == null || response.IsSuccessStatusCode == false)
            {
                // Default exception carrying the method, call type, data and raw body, kept unless
                // the body yields one below.
                Exception exception = new ApiRequestFailedException(apiMethod, callType, dataObject, response_content);

                // Any exception while reading the body as ExceptionDetails, such as a body that is
                // not JSON or an empty body leaving exceptionDetail null, is replaced by the throw
                // in finally, so the caller gets the request-failed exception.
                try
                {
                    var exceptionDetail = JsonConvert.DeserializeObject<ExceptionDetails>(response_content);

                    // A non-blank HTTP reason phrase replaces the message parsed from the body.
                    if (!string.IsNullOrWhiteSpace(response.ReasonPhrase))
                    {
                        exceptionDetail.Message = response.ReasonPhrase;
                    }

                    Exception model_exception = exceptionDetail.GenerateException();

                    // The generated exception is used only when it implements IException.
                    if (model_exception is IException)
                    {
                        exception = model_exception;
                    }
                }
                finally
                {
                    throw exception;
                }
            }
            else if (typeof(JToken).GetTypeInfo().IsAssignableFrom(typeof(T).GetTypeInfo()))
            {
                return JsonConvert.DeserializeObject<T>(response_content, serializerSettings);
            }

            // An empty body (204 included) or a JSON null gives default.
            JToken token = JsonConvert.DeserializeObject<JToken>(response_content);
            if (token == null || token.Type == JTokenType.Null)
            {
                return default;
            }
            else if (token.Type == JTokenType.Object)
            {
                // A single JSON object asked for as a list is read as the list's one generic
                // argument and wrapped in a new T, so {"id":1} as List<LookupResult> gives a
                // one-item list. This needs T to be a generic list type with a public
                // parameterless constructor.
                if (typeof(IList).GetTypeInfo().IsAssignableFrom(typeof(T).GetTypeInfo()))
                {
                    var _dynamicComplexObject = JsonConvert.DeserializeObject(response_content, typeof(T).GenericTypeArguments.SingleOrDefault(), serializerSettings);

                    if (_dynamicComplexObject == null)
                    {
                        return default;
                    }

                    IList Ilist = (IList)Activator.CreateInstance(typeof(T));
                    Ilist.Add(_dynamicComplexObject);

                    return (T)Ilist;
                }

                // Any other T reads the object directly.
                return JsonConvert.DeserializeObject<T>(response_content, serializerSettings);
            }

            // What remains is a JSON array or a scalar; a scalar is read as T. For a T that is not
            // a collection, the array is read as List<T> and its first item returned, or default
            // when it is empty; for example [{"id":1},{"id":2}] as LookupResult gives the id 1 record.
            return token.Type == JTokenType.Array && !typeof(ICollection).GetTypeInfo().IsAssignableFrom(typeof(T).GetTypeInfo()) ?
                JsonConvert.DeserializeObject<List<T>>(response_content, serializerSettings).FirstOrDefault() :
                JsonConvert.DeserializeObject<T>(response_content, serializerSettings);
        }

        /// <summary>
        /// Blocks the calling thread until Call&lt;T&gt; finishes; failures surface wrapped in an
        /// AggregateException from Task.Result.
        /// </summary>
        public T CallSynchronously<T>(string apiMethod, CallType callType = CallType.GET, object dataObject = null, HttpContent content = null, JsonSerializerSettings serializerSettings = null)
        {
            return Call<T>(apiMethod, callType, dataObject, content, serializerSettings).Result;
        }

        /// <summary>
        /// Posts file_bytes as one multipart form part with the given field name and file name,
        /// then converts the body as Call&lt;T&gt; does.
        /// </summary>
        public async Task<T> UploadFile<T>(string apiMethod, byte[] file_bytes, string name, string filename, CallType callType = CallType.POST, JsonSerializerSettings serializerSettings = null)
        {
            SetClientDefaultHeaders();

            if (serializerSettings == null)
                serializerSettings = SerializerSettings;

            string apiMethodURL = ApiBaseUrl + apiMethod;
            MultipartFormDataContent content = new MultipartFormDataContent
            {
                { new ByteArrayContent(file_bytes, 0, file_bytes.Length), name, filename }
            };

            var response = await _client.PostAsync(apiMethodURL, content);

            // Unlike Call, a non-success status throws HttpRequestException here and the error
            // body is not parsed.
            response.EnsureSuccessStatusCode();

            string response_content = await response?.Content?.ReadAsStringAsync();

            if (serializerSettings == null)
                serializerSettings = SerializerSettings;

            if (typeof(JToken).GetTypeInfo().IsAssignableFrom(typeof(T).GetTypeInfo()))
            {
                return JsonConvert.DeserializeObject<T>(response_content, serializerSettings);
            }

            // From here the shape handling matches Call<T>: empty or null gives default, an object
            // asked for as a list is wrapped, an object otherwise reads as T, and an array asked
            // for as a non-collection yields its first item.
            JToken token = JsonConvert.DeserializeObject<JToken>(response_content);
            if (token == null || token.Type == JTokenType.Null)
            {
                return default;
            }
            else if (token.Type == JTokenType.Object && typeof(IList).GetTypeInfo().IsAssignableFrom(typeof(T).GetTypeInfo()))
            {
                var _dynamicComplexObject = JsonConvert.DeserializeObject(response_content, typeof(T).GenericTypeArguments.SingleOrDefault(), serializerSettings);

                if (_dynamicComplexObject == null)
                {
                    return default;
                }

                IList Ilist = (IList)Activator.CreateInstance(typeof(T));
                Ilist.Add(_dynamicComplexObject);

                return (T)Ilist;
            }
            else if (token.Type == JTokenType.Object)
            {
                return JsonConvert.DeserializeObject<T>(response_content, serializerSettings);
            }

            return token.Type == JTokenType.Array && !typeof(ICollection).GetTypeInfo().IsAssignableFrom(typeof(T).GetTypeInfo()) ?
                JsonConvert.DeserializeObject<List<T>>(response_content, serializerSettings).FirstOrDefault() :
                JsonConvert.DeserializeObject<T>(response_content, serializerSettings);
        }

        /// <summary>
        /// Posts the file as UploadFile&lt;T&gt; does and checks only the status; the response body
        /// is not read.
        /// </summary>
        public async Task UploadFile(string apiMethod, byte[] file_bytes, string name, string filename, CallType callType = CallType.POST, JsonSerializerSettings serializerSettings = null)
        {
            SetClientDefaultHeaders();

            if (serializerSettings == null)
                serializerSettings = SerializerSettings;

            string apiMethodURL = ApiBaseUrl + apiMethod;
            MultipartFormDataContent content = new MultipartFormDataContent
            {
                { new ByteArrayContent(file_bytes, 0, file_bytes.Length), name, filename }
            };

            var response = await _client.PostAsync(apiMethodURL, content);

            response.EnsureSuccessStatusCode();
        }

        #endregion
    }
}
