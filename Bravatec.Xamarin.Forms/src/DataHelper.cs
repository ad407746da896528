/*
 * Sends requests to a remote web service in two ways and reads back the results. In the older way,
 * CallProcedure, CallHPCC and CallHPCCChunk wrap the caller's Params and pass them to GetData.
 * GetData builds a JSON body by hand, encodes it and starts an asynchronous HttpWebRequest POST.
 * GetRequestStreamEnd then writes the body and starts the response with the caller's callback,
 * which passes its IAsyncResult to GetObject or GetList to unwrap the result. The newer way sends
 * REST calls through one HttpClient per instance, with a bearer token taken from the settings
 * manager. Both ways share the static debug log, the hasNetwork flag and the client's default
 * headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Bravatec.Xamarin.Forms.Classes;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Bravatec.Core.Interfaces.Api;
using Bravatec.Core.Exceptions;
using Bravatec.Xamarin.Forms.Classes.Interfaces;
using Microsoft.AppCenter.Crashes;
using System.Reflection;
using Bravatec.Core.Exceptions.Api;
using Bravatec.Core.Enums.Api;
using Plugin.DeviceInfo;

namespace Bravatec.Xamarin.Forms
{
    public class IdObj
    {
        public int Id { get; set; }
    }

    public class NewIdObj
    {
        public int NewId { get; set; }
    }

    /// <summary>
    /// Each property reads and writes one of the public fields c1 to c9. Json.NET reads public
    /// fields as well as properties, so a row keyed either by the c names or by the property names
    /// lands in the same storage.
    /// </summary>
    public class HPCCMobileHierarchyStatsQueryResult
    {
        public int MultiUserId { get { return c1; } set { c1 = value; } }
        /// <summary>
        /// The string getters turn a null field into "", so readers never get null from Firstname,
        /// Surname or Position.
        /// </summary>
        public string Firstname { get { return c2 == null ? "" : c2; } set { c2 = value; } }
        public string Surname { get { return c3 == null ? "" : c3; } set { c3 = value; } }
        public string Position { get { return c4 == null ? "" : c4; } set { c4 = value; } }
        public int TotalCourses { get { return c5; } set { c5 = value; } }
        public double CompletePercentage { get { return c6; } set { c6 = value; } }
        public double FailPercentage { get { return c7; } set { c7 = value; } }
        public double PartCompletePercentage { get { return c8; } set { c8 = value; } }
        public double NotStartedPercentage { get { return c9; } set { c9 = value; } }

        public int c1;
        public int c5;
        public string c2;
        public string c3;
        public string c4;
        public double c6;
        public double c7;
        public double c8;
        public double c9;
    }

    /// <summary>
    /// Holds both request paths plus the network flag, the settings manager and the HTTP client
    /// they use. Results of the older path come back only through the caller's AsyncCallback, never
    /// as a return value.
    /// </summary>
    public class DataAccess
    {
        /// <summary>
        /// The base URL is read from Options on each access. GetData appends the method name to it
        /// directly, and GetObject and GetList take the text after the last "/" as the method name,
        /// so the base needs a trailing "/".
        /// </summary>
        public static string WEBSERVICE_URL { get { return Options.WebserviceUrl; } }
        /// <summary>
        /// This field is public so other code can set it back to true. The failure handlers in
        /// GetData and GetRequestStreamEnd read it and clear it on the main thread.
        /// </summary>
        public bool hasNetwork = false;

        /// <summary>
        /// Resolved once when the instance is built. It is used to load the stored API token and
        /// decrypt it.
        /// </summary>
        private readonly ISettingsManager SettingsManager = DependencyService.Get<ISettingsManager>();
        /// <summary>
        /// Every REST call made on this instance goes through this client. GetApiResponse clears
        /// its default headers and ApiUploadFile sets them, so calls running at the same time on
        /// one instance share that header state.
        /// </summary>
        private readonly HttpClient client = new HttpClient();

        public DataAccess()
        {
            // A one-shot timer fires 10 seconds after construction; returning false stops it after
            // that first tick. It needs Application.Current.MainPage to be set by then.
            Device.StartTimer(TimeSpan.FromSeconds(10), () =>
            {
                if (Options.DebugWebserviceCalls)
                {
                    Application.Current.MainPage.DisplayAlert("DataAccess - Debug", "Debug enabled for Data Access. This should NOT be enabled for production apps. If you see this warning please contact BRAVATEC Online.", "Close");
                }
                return false;
            });
        }

        /// <summary>
        /// Returns a new list, so callers can enumerate it while GetData keeps adding entries. The
        /// entries are the same objects, though, and their Pending and Success flags may still
        /// change.
        /// </summary>
        public static List<WebserviceLog> WebserviceLog { get { return new List<WebserviceLog>(_webserviceLog); } }
        /// <summary>
        /// Only GetData adds to this list, and only while Options.DebugWebserviceCalls is on.
        /// Nothing in this class removes entries.
        /// </summary>
        private static List<WebserviceLog> _webserviceLog = new List<WebserviceLog>();

        /// <summary>
        /// Serializes the caller's Params into one JSON array and sends it as a "json" typed Param,
        /// so GetData inserts it without quoting. For example, Session "abc", ProcedureName "P" and
        /// [Param("Id", 5)] give the body
        /// {"Session":"abc","ProcedureName":"P","Params":[{"Name":"Id","Type":"string","Value":5}]}.
        /// </summary>
        public void CallProcedure(string Session, string ProcedureName, List<Param> Params, AsyncCallback CompletedEvent)
        {
            // Webservice will return error if a param is null, so check and convert to string
            foreach (Param p in Params.Where(w => w.Value == null))
            {
                // This changes the caller's Param objects in place. The value goes out as the JSON
                // string "null", not as JSON null.
                p.Value = "null";
            }

            // Serialized after the replacement above, so the array carries the "null" strings.
            string JSON = Newtonsoft.Json.JsonConvert.SerializeObject(Params);

            GetData("CallProcedure", new List<Param>() { 
                new Param("Session", Session),
                new Param("ProcedureName", ProcedureName),
                new Param("Params", "json", JSON)
                }, CompletedEvent);
        }

        /// <summary>
        /// Builds the same wrapping as CallProcedure but without the null replacement, so a null
        /// Value is serialized as JSON null.
        /// </summary>
        public void CallHPCC(string Session, string MethodName, List<Param> Params, AsyncCallback CompletedEvent)
        {
            string JSON = Newtonsoft.Json.JsonConvert.SerializeObject(Params);

            GetData("CallHPCC", new List<Param>() { 
                new Param("Session", Session),
                new Param("MethodName", MethodName),
                new Param("Params", "json", JSON)
                }, CompletedEvent);
        }

        /// <summary>
        /// The paging, sort and filter values go out as ordinary Params that GetData serializes by
        /// their runtime type. PageIndex 2 becomes 2, CurrentUserAtTop true becomes true, and a
        /// null SortString becomes null.
        /// </summary>
        public void CallHPCCChunk(string Session, string MethodName, List<Param> Params,
            int PageIndex, int PageSize, bool CurrentUserAtTop, string SortString, string FilterString,
            AsyncCallback CompletedEvent)
        {
            //call HPCC method with a list of params - returns a chunk of a result set
            //specified page number, sorting, filtering
            //designed for use with a paginated, refreshable listview

            string JSON = Newtonsoft.Json.JsonConvert.SerializeObject(Params);

            GetData("CallHPCCChunk", new List<Param>() { 
                new Param("Session", Session),
                new Param("MethodName", MethodName),
                new Param("Params", "json", JSON),
                new Param("PageIndex", PageIndex),
                new Param("PageSize", PageSize),
                new Param("CurrentUserAtTop", CurrentUserAtTop),
                new Param("SortString", SortString),
                new Param("FilterString", FilterString),
                }, CompletedEvent);
        }

        /// <summary>
        /// Returns false when a Session param is present but null, or when building or starting the
        /// request throws. True only means the request stream was asked for; the result arrives
        /// later through CompletedEvent. When there is no Session param at all, no check is made.
        /// </summary>
        public bool GetData(string MethodName, List<Param> Params, AsyncCallback CompletedEvent)
        {
            if (Params.Any(a => a.Name == "Session") && Params.First(f => f.Name == "Session").Value == null)
            {
                var appInfo = DependencyService.Get<IDeviceInfo>();
                // The call is reported through Crashes.TrackError with the method name and the
                // app's bundle identifier, and no request is made.
                Crashes.TrackError(new NullReferenceException($"DataAccess.GetData called with following arguments\n\tMethodName: {MethodName}\n\tParams: {Params}\n\tApp: {appInfo.GetBundleIdentifier()}"), null);
                return false;
            }

            // A log entry is built for every call. It is stored only in debug mode, but the
            // callbacks still update it.
            var log = new WebserviceLog
            {
                MethodName = MethodName,
                Params = Params,
                WebserviceUrl = WEBSERVICE_URL,
                Platform = Device.RuntimePlatform
            };

            if (Options.DebugWebserviceCalls)
            {
                _webserviceLog.Add(log);
            }

            try
            {
                // For example, a base of "<base>/" and the method "CallHPCC" give
                // "<base>/CallHPCC".
                string RequestUrl = WEBSERVICE_URL + MethodName;
                log.RequestUrl = RequestUrl;
                HttpWebRequest RequestObject = (HttpWebRequest)WebRequest.Create(RequestUrl);
                RequestObject.Method = "Post";
                RequestObject.ContentType = "application/json";

                System.Text.Encoding Encoder = null;
                // Encoding.Unicode is UTF-16 little-endian, two bytes per character. The later
                // byte branch tests the same condition, so Encoder is only used on these two
                // platforms, where it is set.
                if (Device.RuntimePlatform == "Android" || Device.RuntimePlatform == "iOS")
                {
                    Encoder = System.Text.Encoding.Unicode;
                }

                // Each param becomes "name":value followed by a comma. For example, Session "abc"
                // and PageSize 20 give {"Session":"abc","PageSize":20}. Names are written without
                // escaping.
                string sParams = "{";
                foreach (Param p in Params)
                {
                    sParams = sParams + "\"" + p.Name + "\":";
                    // The type test ignores case, so "JSON" also counts. Type must not be null;
                    // Param defaults it to "string".
                    if (p.Type.ToLower() == "json")
                    {
                        // The value is inserted as it stands, so it must already be valid JSON
                        // text.
                        sParams = sParams + p.Value.ToString() + ",";
                    }
                    else
                    {
                        // Everything that is not "json" goes through Json.NET, so strings get
                        // quoted and escaped, numbers and bools stay bare, and DateTime values use
                        // ISO 8601 form.
                        sParams = sParams + JsonConvert.SerializeObject(p.Value, new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.IsoDateFormat }) + ",";
                    }
                }
                // With an empty Params list the text is just "{", so no comma is removed and the
                // body becomes "{}".
                if (sParams.EndsWith(",", StringComparison.Ordinal))
                {
                    //remove trailing comma
                    sParams = sParams.Substring(0, sParams.Length - 1);
                }
                sParams = sParams + "}";
                log.ParamsJSON = sParams;

                byte[] ParametersBytes = null;
                // Android and iOS send UTF-16 bytes. Other platforms send one byte per character,
                // with anything above 127 turned into '?'.
                if (Device.RuntimePlatform == "Android" || Device.RuntimePlatform == "iOS")
                {
                    ParametersBytes = Encoder.GetBytes(sParams);
                }
                else
                {
                    ParametersBytes = GetAsciiBytes(sParams);
                }
                log.ParamsBytes = ParametersBytes;

                // The request, its body and the caller's callback travel as AsyncState, so
                // GetRequestStreamEnd can find them.
                RequestInfo ri = new RequestInfo()
                {
                    RequestObject = RequestObject,
                    ParameterBytes = ParametersBytes,
                    CompletedEvent = CompletedEvent
                };
                log.Pending = true;
                // The lambda captures this call's log entry so the callback can update it. ri is
                // passed as the state the callback reads.
                RequestObject.BeginGetRequestStream(new AsyncCallback((ir) => GetRequestStreamEnd(ir, log)), ri);
            }
            catch (Exception ex)
            {
                log.Pending = false;
                log.Success = false;
                log.Exception = ex;
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The network alert shows only while hasNetwork is true, and it clears the
                    // flag. Repeated failures therefore alert once until the NetworkManager sets
                    // the flag back on the next status change. It starts as false.
                    if (hasNetwork)
                    {
                        hasNetwork = false;
                        Application.Current.MainPage.DisplayAlert("Network Error",
                                                                  "There was a problem accessing the network, please check your connection and try again. Any changes which you've made may not have taken effect",
                                                                  "OK");
                    }
                });
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes exactly one byte per char. For example, "£1" gives 63, 49: the pound sign is
        /// U+00A3, above 127, so it becomes '?'. A character outside the BMP is two chars and so
        /// becomes two '?' bytes.
        /// </summary>
        public static byte[] GetAsciiBytes(string s)
        {
            //returns byte[] of given string, for use in POST operations
            //only valid ascii codes valid, so anything outside 127 becomes '?'

            byte[] bytes = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch <= 127)
                {
                    bytes[i] = (byte)ch;
                }
                else
                {
                    bytes[i] = (byte)'?';
                }
            }

            return bytes;
        }

        /// <summary>
        /// Runs on the callback thread once the request stream is ready. If AsyncState is not a
        /// RequestInfo, nothing happens and the log entry stays Pending.
        /// </summary>
        private void GetRequestStreamEnd(IAsyncResult result, WebserviceLog log)
        {
            try
            {
                if (result.AsyncState != null && result.AsyncState is RequestInfo)
                {
                    RequestInfo ri = (RequestInfo)result.AsyncState;
                    // The using block disposes the stream before BeginGetResponse, so the whole
                    // body is written before the response is requested.
                    using (Stream postStream = ri.RequestObject.EndGetRequestStream(result))
                    {
                        //Write the post data to the request stream
                        if (ri.ParameterBytes != null)
                        {
                            postStream.Write(ri.ParameterBytes, 0, ri.ParameterBytes.Length);
                        }
                    }

                    if (ri.CompletedEvent != null)
                    {
                        // The HttpWebRequest itself is passed as state. GetObject and GetList cast
                        // AsyncState back to HttpWebRequest, so the caller's callback must hand
                        // its IAsyncResult to one of them.
                        ri.RequestObject.BeginGetResponse(new AsyncCallback(ri.CompletedEvent), ri.RequestObject);
                    }

                    if (log != null)
                    {
                        // Success here means the body was sent, not that the service answered
                        // well.
                        log.Success = true;
                        log.Pending = false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.Pending = false;
                    log.Success = false;
                    log.Exception = ex;
                }
                // Raised on the main thread because it shows an alert. It follows the same
                // one-alert rule on hasNetwork as GetData.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (hasNetwork)
                    {
                        hasNetwork = false;
                        Application.Current.MainPage.DisplayAlert("Network Error",
                                                                  "There was a problem accessing the network, please check your connection and try again. Any changes which you've made may not have taken effect",
                                                                  "OK");
                    }
                });
            }
        }

        /// <summary>
        /// Reads the response started in GetRequestStreamEnd. It renames the "&lt;method&gt;Result"
        /// key to "d" and takes d's string form. If that text does not start with "{", it is
        /// wrapped as {"d":"..."}. For example, {"GetNameResult":"Ann"} becomes {"d":"Ann"}, which
        /// fills StringResult.Value with "Ann". A string result that itself holds JSON text
        /// starting with "{" is parsed into T directly.
        /// </summary>
        public T GetObject<T>(IAsyncResult result)
        {
            if (result == null || result.AsyncState == null)
            {
                return default(T);
            }

            HttpWebRequest returnRequest = (HttpWebRequest)result.AsyncState;

            try
            {
                using (HttpWebResponse Result = (HttpWebResponse)returnRequest.EndGetResponse(result))
                {
                    using (StreamReader streamReader = new StreamReader(Result.GetResponseStream()))
                    {
                        string JSONString = streamReader.ReadToEnd();

                        // The method is the last segment of the URL, so ".../CallHPCC" gives
                        // "CallHPCC", and the key "CallHPCCResult" is the one renamed.
                        string method = returnRequest.RequestUri.AbsoluteUri.Substring(returnRequest.RequestUri.AbsoluteUri.LastIndexOf("/") + 1);
                        WebServiceResult wsr = JsonConvert.DeserializeObject<WebServiceResult>(JSONString.Replace("\"" + method + "Result\":", "\"d\":"));

                        string sJSON = wsr.d != null ? wsr.d.ToString() : "";
                        // IndexOf returns -1 when there is no "{" and a higher index when
                        // whitespace comes first; both cases get wrapped. Backslashes are escaped
                        // before quotes, so the added escapes are not doubled.
                        if (sJSON.IndexOf("{") != 0)
                        {
                            // A null d gives "" here, so it becomes {"d":""}.
                            sJSON = "{\"d\":\"" + sJSON.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
                        }

                        return JsonConvert.DeserializeObject<T>(sJSON);
                    }
                }
            }
            catch (WebException WebEx)
            {
                // The error body is read as ExceptionDetailResult, and only its Message goes on,
                // in a plain Exception.
                if (WebEx.Response != null)
                {
                    using (StreamReader stream = new StreamReader(WebEx.Response.GetResponseStream()))
                    {
                        ExceptionDetailResult edr = JsonConvert.DeserializeObject<ExceptionDetailResult>(stream.ReadToEnd());
                        throw new Exception(edr.Message);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(WebEx.Message))
                {
                    throw new Exception(WebEx.Message);
                }
                else
                {
                    throw new Exception("GetObject error");
                }
            }
            finally
            {
                // Runs on returns and throws alike. A request that never got a response is
                // aborted, which releases its connection.
                if (returnRequest != null && !returnRequest.HaveResponse)
                {
                    returnRequest.Abort();
                }
            }
        }

        /// <summary>
        /// Like GetObject, but it unwraps a list. Pass JsonStringData as true when the service
        /// returns the list as a JSON-encoded string inside the result. A page, if given, shows
        /// WebException messages in an alert.
        /// </summary>
        public List<T> GetList<T>(IAsyncResult result, bool JsonStringData = true, Page page = null)
        {
            if (result == null || result.AsyncState == null)
            {
                return new List<T>();
            }

            HttpWebRequest returnRequest = (HttpWebRequest)result.AsyncState;

            try
            {
                using (HttpWebResponse Result = (HttpWebResponse)returnRequest.EndGetResponse(result))
                {
                    using (StreamReader streamReader = new StreamReader(Result.GetResponseStream()))
                    {
                        string JSONString = streamReader.ReadToEnd();
                        if (JSONString == null)
                        {
                            return new List<T>();
                        }

                        string method = returnRequest.RequestUri.AbsoluteUri.Substring(returnRequest.RequestUri.AbsoluteUri.LastIndexOf("/") + 1);
                        JSONString = JSONString.Replace("\"" + method + "Result\":", "\"d\":");

                        // For example, {"GetXResult":"[{\"a\":1}]"} becomes {"d":"[{\"a\":1}]"}
                        // after the rename. The replacements then give {"d":[{"a":1}]"}, and the
                        // ending fix below gives {"d":[{"a":1}]}.
                        if (JsonStringData)
                        {
                            //Replace special characters so escaped properly
                            JSONString = JSONString.Replace("{\"d\":\"[", "{\"d\":[") //string in middle of JSON
                                                   .Replace("\\\"", "\"")
                                                   .Replace("\\\\", "\\")
                                                   .Replace("\\/", "/");//escaped slash's

                            // Check for broken escape characters - replace with escaped backslash
                            // Not quite foolproof - logic here is if a backslash doesn't reference an escaped character
                            // then it must be supposed to be a normal backslash - will break if something like "\x" is meant to be
                            // a string value (which means it should actually be "\\x" - break may be 3 chars instead of 2
                            int currentPos = 0;
                            // After unescaping, a value such as C:\data holds "\d", which is not
                            // in the escape list. A second backslash is inserted, giving C:\\data,
                            // and the scan moves three places. A "\n" is left as it is and the
                            // scan moves two.
                            while (JSONString.IndexOf("\\", currentPos) != -1)
                            {
                                currentPos = JSONString.IndexOf("\\", currentPos);

                                var next = JSONString[currentPos + 1];
                                if (new[] { 'n', 'r', 't', 'v', '\'', '"', '\\', '?' }.Contains(next))
                                {
                                    //is an escaped character - don't need to do anything - move to character after next
                                    currentPos = currentPos + 2; // move two characters - next character is the escaped one - we can skip it
                                }
                                else
                                {
                                    JSONString = JSONString.Insert(currentPos, "\\");
                                    currentPos = currentPos + 3; // slash insert + 2 char move
                                }
                            }

                            // This only fires when the unwrapped list is the last thing in the
                            // body, just before the closing brace.
                            if (JSONString.EndsWith("]\"}"))
                            {
                                //Replace string ending with data ending					
                                JSONString = JSONString.Substring(0, JSONString.Length - 3) + "]}";
                            }
                        }

                        // Each row is turned back into JSON text with ToString and parsed into T.
                        // Null rows are skipped.
                        ListResult lr = JsonConvert.DeserializeObject<ListResult>(JSONString);
                        var rows = new List<T>();
                        if (lr != null && lr.d != null)
                        {
                            foreach (var row in lr.d)
                            {
                                if (row != null)
                                {
                                    rows.Add(JsonConvert.DeserializeObject<T>(row.ToString()));
                                }
                            }
                        }

                        // Every readable, writable string property of each row is passed through
                        // ConvertUnicode before the list is returned.
                        return ConvertUnicodeInStrings(rows);
                    }
                }
            }
            catch (JsonReaderException JsonEx)
            {
                JsonEx.ToString();
                return new List<T>();
            }
            catch (WebException WebEx)
            {
                // The alert is queued before the checks below, so it also shows when the method
                // then returns empty or throws.
                if (page != null)
                {
                    Device.BeginInvokeOnMainThread(() => page.DisplayAlert("Error in GetList()", WebEx.Message, "Close"));
                }

                // && binds tighter than ||, so an empty list is returned either when the message
                // holds the receive-failure text or when there is no response at all.
                if (WebEx.Message != null && WebEx.Message.Contains("Error getting response stream (ReadDone1): ReceiveFailure") || WebEx.Response == null)
                {
                    // Error getting response stream (ReadDone1): ReceiveFailure - Generic WebException on iOS if web service is down/erroring
                    return new List<T>();
                }

                using (StreamReader stream = new StreamReader(WebEx.Response.GetResponseStream()))
                {
                    string exResponse = stream.ReadToEnd();

                    if (exResponse == null)
                    {
                        return new List<T>();
                    }

                    // For example, "...exception message is 'Bad id'. ..." throws "Bad id". start
                    // is where the message begins, and end is its length up to the next single
                    // quote.
                    string errStart = "<p>The server encountered an error processing the request. The exception message is '";
                    string errMessageStart = "\"Message\":\"";
                    if (exResponse.Contains(errStart))
                    {
                        int start = exResponse.IndexOf(errStart, StringComparison.Ordinal) + errStart.Length;
                        int end = exResponse.IndexOf("'", (start + 1), StringComparison.Ordinal) - start;
                        throw new Exception(exResponse.Substring(start, end));
                    }

                    // For example, a JSON body holding "Message":"Bad id" throws "Bad id", taking
                    // the text up to the next double quote.
                    if (exResponse.Contains(errMessageStart))
                    {
                        int start = exResponse.IndexOf(errMessageStart, StringComparison.Ordinal) + errMessageStart.Length;
                        int end = exResponse.IndexOf("\"", (start + 1), StringComparison.Ordinal) - start;
                        throw new Exception(exResponse.Substring(start, end));
                    }

                    throw new Exception("Unknown Error");
                }
            }
        }

        /// <summary>
        /// Uses reflection on each item's runtime type. currentPos keeps the index because
        /// List.ForEach gives only the item, so l_Result[currentPos] is the same object as i. Items
        /// are changed in place and the same list is returned.
        /// </summary>
        private List<T> ConvertUnicodeInStrings<T>(List<T> l_Result)
        {
            //json.net converts escaped unicode characters to themselves when deserializing
            //e.g "and \u00a3 is an escaped pound sign" would cause an error
            // this converts these to just "\\u00a3" to avoid crashes - possibly could break strings depending on use case?
            var currentPos = 0;
            l_Result.ForEach(i =>
            {
                // The inner ForEach is the IEnumerable extension from Xamarin.Forms.Internals.
                // Properties that have only a getter or only a setter are left alone.
                i.GetType().GetProperties().Where(w => w.PropertyType == typeof(string) && w.CanRead && w.CanWrite).ForEach(fe => { fe.SetValue(l_Result[currentPos], ((string)fe.GetValue(l_Result[currentPos])).ConvertUnicode()); });
                currentPos++;
            });

            return l_Result;
        }

        /// <summary>
        /// Builds a fresh request each time and sets its headers on the request itself. Clearing
        /// the client defaults first stops headers left by ApiUploadFile from being sent as well.
        /// </summary>
        private async Task<HttpResponseMessage> GetApiResponse(string path, RequestMethod requestMethod, Action logout, object payload = null, bool throwExceptions = false)
        {
            client.DefaultRequestHeaders.Clear();
            // BravatecApiBaseUrl is a Uri combined with a relative path. A path with a leading
            // "/", as in IsApiEnabled, resolves from the host root and drops any path in the base.
            var uri = new Uri(Options.BravatecApiBaseUrl, path);
            var request = new HttpRequestMessage
            {
                RequestUri = uri
            };

            if (payload != null)
            {
                // The payload is serialized as UTF-8 JSON. With no payload, the request has no
                // body.
                request.Content = new StringContent(JsonConvert.SerializeObject(payload), System.Text.Encoding.UTF8, "application/json");
            }

            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // The stored token is decrypted with the device id. Whatever comes back, even null or
            // empty, is sent as the bearer value.
            var token = SettingsManager.DecryptToken(SettingsManager.Load("ApiAuthToken"), CrossDeviceInfo.Current.Id);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

            request.Headers.Add("ApplicationKey", Options.ApplicationKey);

            // Any value other than POST, PUT, PATCH or DELETE is sent as GET.
            switch (requestMethod)
            {
                case RequestMethod.POST: request.Method = System.Net.Http.HttpMethod.Post; break;
                case RequestMethod.PUT: request.Method = System.Net.Http.HttpMethod.Put; break;
                // PATCH is built from its name rather than taken from a static HttpMethod member.
                case RequestMethod.PATCH: request.Method = new System.Net.Http.HttpMethod("PATCH"); break;
                case RequestMethod.DELETE: request.Method = System.Net.Http.HttpMethod.Delete; break;
                default: request.Method = System.Net.Http.HttpMethod.Get; break;
            }

            var response = await client.SendAsync(request);

            // The alert is awaited before the logout callback runs. The response still goes
            // through the status checks below, so callers still see a failed 401.
            if (response.StatusCode == HttpStatusCode.Unauthorized && response.Headers != null && response.Headers.Contains("Token_Expired") && response.Headers.GetValues("Token_Expired").FirstOrDefault() == "true")
            {
                await Application.Current.MainPage.DisplayAlert("Session timed out", "Your session has expired, please login again", "OK");
                logout?.Invoke();
            }

            // With throwExceptions, a non-success status throws here. The default is
            // ApiRequestFailedException. If the body parses as ExceptionDetails and yields an
            // IException, that exception is thrown instead. The finally throws even when the parse
            // throws, so the parse error is lost. Without it the response is returned as it is.
            if (throwExceptions && !response.IsSuccessStatusCode)
            {
                var content = await response?.Content?.ReadAsStringAsync();
                Exception ex = new ApiRequestFailedException(path, CallType.Unknown, payload, content);
                try
                {
                    var details = JsonConvert.DeserializeObject<ExceptionDetails>(content);
                    if (!string.IsNullOrWhiteSpace(response.ReasonPhrase)) details.Message = response.ReasonPhrase;
                    var e = details.GenerateException();
                    if (e is IException) ex = e;
                }
                finally
                {
                    throw ex;
                }
            }

            return response;
        }

        /// <summary>
        /// Returns (true, parsed body) on success. For example, a 200 with {"id":3} fills T from
        /// that JSON.
        /// </summary>
        public async Task<(bool WasSuccessful, T ResponseObject)> CallApiAsync<T>(string path, RequestMethod requestMethod, object payload = null, Action logout = null, bool throwExceptions = false)
        {
            var response = await GetApiResponse(path, requestMethod, logout, payload, throwExceptions);

            // A failed status returns false here unless throwExceptions made GetApiResponse throw.
            // A body that does not deserialize into T also returns false.
            if (!response.IsSuccessStatusCode)
            {
                return (false, default(T));
            }

            // The body is read only for a success status.
            var content = await response.Content.ReadAsStringAsync();
            try
            {
                return (true, JsonConvert.DeserializeObject<T>(content));
            }
            catch
            {
                return (false, default(T));
            }
        }

        /// <summary>
        /// The body is never read; only the status decides the result.
        /// </summary>
        public async Task<bool> CallApiNoContentAsync(string path, RequestMethod requestMethod, object payload = null, Action logout = null, bool throwExceptions = false)
        {
            return (await GetApiResponse(path, requestMethod, logout, payload, throwExceptions)).IsSuccessStatusCode;
        }

        /// <summary>
        /// Returns false without a request when the decrypted token is null or empty. Otherwise the
        /// validate endpoint's status decides. Exceptions thrown by SendAsync are not caught here
        /// and reach the caller.
        /// </summary>
        public async Task<bool> IsApiEnabled()
        {
            if (string.IsNullOrEmpty(SettingsManager.DecryptToken(SettingsManager.Load("ApiAuthToken"), CrossDeviceInfo.Current.Id))) return false;

            return await CallApiNoContentAsync("/v1/account/token/validate", RequestMethod.GET);
        }

        /// <summary>
        /// Sends one multipart part holding payload under the form name and file name given.
        /// payload must not be null, because its Length is read. Any failed status gives the same
        /// fixed message.
        /// </summary>
        public async Task<(bool WasSuccessful, string ErrorMessage)> ApiUploadFile(string path, RequestMethod requestMethod, byte[] payload, string name, string filename, Action logout = null, bool throwExceptions = false)
        {
            var uri = new Uri(Options.BravatecApiBaseUrl, path);
            var content = new MultipartFormDataContent
            {
                {
                    new ByteArrayContent(payload, 0, payload.Length),
                    name,
                    filename
                }
            };

            // Unlike GetApiResponse, this sets headers on the shared client's defaults. Any left by
            // an upload whose PostAsync threw are cleared first, so no value is added twice.
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            var token = SettingsManager.DecryptToken(SettingsManager.Load("ApiAuthToken"), CrossDeviceInfo.Current.Id);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            client.DefaultRequestHeaders.Add("ApplicationKey", Options.ApplicationKey);

            // No payload is serialized here; the multipart content carries the bytes as they are.
            HttpResponseMessage response = await client.PostAsync(uri, content);

            // Uses the same expired-token handling as GetApiResponse, before the headers are
            // cleared.
            if (response.StatusCode == HttpStatusCode.Unauthorized && 
                response.Headers != null && 
                response.Headers.Contains("Token_Expired") && 
                response.Headers.GetValues("Token_Expired").FirstOrDefault() == "true")
            {
                await Application.Current.MainPage.DisplayAlert("Session timed out", "Your session has expired, please login again", "OK");
                logout?.Invoke();
            }

            // The headers are removed so they are not sent with other requests on this client.
            client.DefaultRequestHeaders.Clear();

            return response.IsSuccessStatusCode
                ? (true, "")
                : (false, "something went wrong when uploading your file");
        }
    }

    /// <summary>
    /// Carried as AsyncState from GetData to GetRequestStreamEnd. CompletedEvent may be null, and
    /// then no response is requested.
    /// </summary>
    public class RequestInfo
    {
        public HttpWebRequest RequestObject;
        public byte[] ParameterBytes;
        public AsyncCallback CompletedEvent;
    }

    /// <summary>
    /// GetObject fills this after the "&lt;method&gt;Result" key is renamed to "d". The field is
    /// object, so it can hold a string, a number or a JSON object.
    /// </summary>
    public class WebServiceResult
    {
        public object d;
    }

    /// <summary>
    /// GetList fills this. Each element is re-serialized and parsed into the caller's row type.
    /// </summary>
    public class ListResult
    {
        public List<object> d;
    }

    /// <summary>
    /// GetObject reads this shape from error bodies. Only Message is used here.
    /// </summary>
    public class ExceptionDetailResult
    {
        public Exception ExceptionDetail;
        public string ExceptionType;
        public string Message;
        public string StackTrace;
    }

    /// <summary>
    /// Fits the {"d":"..."} wrapping that GetObject builds for a result that does not start with
    /// "{".
    /// </summary>
    public class StringResult
    {
        public string d;
        public string Value { get { return d; } }
    }

    public class BoolResult
    {
        public bool d;
        public bool Value { get { return d; } }
    }

    public class IntResult
    {
        public int d;
        public int Value { get { return d; } }
    }

    public class SessionObject
    {
        public int SingleId { get; set; }
        public int MultiUserId { get; set; }
    }

    /// <summary>
    /// Type "json" means Value is raw JSON text that GetData inserts as it is; any other Type gets
    /// Value serialized. When CallProcedure serializes a list of these, Json.NET writes Name, Type
    /// and Value but not the private fields.
    /// </summary>
    public class Param
    {
        public string Name { get { return s_Name; } set { s_Name = value; } }
        public string Type { get { return s_Type; } set { s_Type = value; } }
        public object Value { get { return o_Value; } set { o_Value = value; } }

        private object o_Value = null;
        private string s_Name = "";
        private string s_Type = "string";

        /// <summary>
        /// Type is "string" even for numbers and bools. GetData still serializes by the runtime
        /// value, so Param("PageSize", 20) sends 20, not "20".
        /// </summary>
        public Param(string Name, object Value)
        {
            s_Name = Name;
            o_Value = Value;
            s_Type = "string";
        }

        /// <summary>
        /// Use Type "json" only with a Value whose ToString is valid JSON text.
        /// </summary>
        public Param(string Name, string Type, object Value)
        {
            s_Name = Name;
            o_Value = Value;
            s_Type = Type;
        }
    }
}
