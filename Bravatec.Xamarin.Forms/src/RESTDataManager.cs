/*
 * Sends HTTP calls to a REST API whose base URL is fixed at construction and turns the replies
 * into typed results. A single HttpClient is created lazily and reused, with ModernHttpClient's
 * native handler on iOS. Every CallAPI overload ends in the full overload. That overload builds a
 * JSON body from name/value params unless raw JSON is given, appends the access token as a query
 * parameter, and picks GET, DELETE, PUT or POST. CallAPIBytes makes the same request but returns
 * the raw reply bytes.
 */
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;
using Xamarin.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using Newtonsoft.Json.Serialization;
using System.Linq;
using System;
using System.Reflection;
using ModernHttpClient;

namespace Bravatec.Xamarin.Forms
{
    public class RESTDataManager
		{
			string _apiUrl;
			string _apiKey;
			string _apiAccessToken;
			string _apiAccessTokenKey;

			/// <summary>
			/// One client is shared by all calls on this instance; EnsureClient creates it on first
			/// need.
			/// </summary>
			HttpClient client;

			public string ApiUrl {
				get { return _apiUrl; }
				private set { _apiUrl = value; }
			}

			public string ApiKey {
				get { return _apiKey; }
				private set { _apiKey = value; }
			}

			public string ApiAccessToken {
				get { return _apiAccessToken; }
				set { _apiAccessToken = value; }
			}

			public string ApiAccessTokenKey {
				get { return _apiAccessTokenKey; }
				set { _apiAccessTokenKey = value; }
			}

			public RESTDataManager (string apiUrl, 
				string apiAccessTokenKey = null,
				string apiAccessToken = null) {

				ApiUrl = apiUrl;

				ApiAccessToken = apiAccessToken;
				ApiAccessTokenKey = apiAccessTokenKey;

				EnsureClient ();
			}

			void EnsureClient ()
			{
				if (client == null) {
					client = Device.OS == TargetPlatform.iOS ? new HttpClient (new NativeMessageHandler ()) : new HttpClient ();
					// Reading a reply larger than 25,600,000 bytes makes HttpClient throw; in
					// CallAPI that exception is caught and gives default(T).
					client.MaxResponseContentBufferSize = 25600000;
				}
			}

			/// <summary>
			/// Sends a GET with no params. A JSON body is still built, but GetAsync does not send
			/// it.
			/// </summary>
			public async Task<T> CallAPI<T> (string apiCall) 
			{
				return await CallAPI<T> (apiCall, RESTCallType.Get);
			}

			public async Task<T> CallAPI<T> (string apiCall,
				RESTCallType callType) 
			{
				return await CallAPI<T> (apiCall, null, callType);
			}

			public async Task<T> CallAPI<T> (string apiCall, 
				RESTCallType callType,
				Param paramater) {

				return await CallAPI<T> (apiCall, new List<Param> { paramater }, callType);
			}

			/// <summary>
			/// With no call type given, this overload sends a POST.
			/// </summary>
			public async Task<T> CallAPI<T> (string apiCall, 
				Param paramater) {

				return await CallAPI<T> (apiCall, new List<Param> { paramater });
			}

			/// <summary>
			/// The object is serialised with camelCase names, so a property UserName becomes
			/// "userName". The result is passed as raw JSON, so no params are used.
			/// </summary>
			public async Task<T> CallAPI<T> (string apiCall, 
				RESTCallType callType,
				object dataObject) {

				var settings=new JsonSerializerSettings();
				settings.ContractResolver = new CamelCasePropertyNamesContractResolver();

				return await CallAPI<T> (apiCall, null, callType, null, JsonConvert.SerializeObject (dataObject,Formatting.None,settings));
			}

			/// <summary>
			/// Unlike CallAPI, this method does not check the status code and does not catch
			/// exceptions, so network errors reach the caller.
			/// </summary>
			public async Task<byte[]> CallAPIBytes (
				string apiCall,
				RESTCallType callType = RESTCallType.Post,
				HttpContent content = null) 
			{
				EnsureClient ();

				// The token is appended only when both the token and the key are set, and only the
				// token's value goes into the URL. For example, "users" becomes
				// "users?access_token=T" and "users?id=3" becomes "users?id=3&access_token=T".
				string url = ApiUrl + apiCall + (ApiAccessToken != null && ApiAccessTokenKey != null 
					? (!apiCall.Contains ("?") ? "?" : "&") + "access_token=" + ApiAccessToken 
					: "");

				// Any call type other than Get, Delete or Put falls through to POST.
				HttpResponseMessage response = callType == RESTCallType.Get
					? await client.GetAsync (url)
					: (callType == RESTCallType.Delete
						? await client.DeleteAsync (url)
						: (callType == RESTCallType.Put
							? await client.PutAsync (url, content)
							: await client.PostAsync (url, content)));

				if (response == null || response.Content == null)
					return null;

				return await response.Content.ReadAsByteArrayAsync ();
			}

			public async Task<T> CallAPI<T> (string apiCall, 
				List<Param> paramaters = null, 
				RESTCallType callType = RESTCallType.Post, 
				HttpContent content = null,
				string json = null,
				T defaultOne = default(T)) 
			{
				try { 
					EnsureClient ();

					// Raw JSON, when given, wins over params, which are then ignored.
					if (json == null) {

						if (paramaters == null) {
							paramaters = new List<Param> ();
						}

						Dictionary<string, object> dict = new Dictionary<string, object> { };

						// Dictionary.Add throws on a repeated param name; the catch below turns
						// that into default(T).
						foreach (Param param in paramaters) {
							dict.Add (param.Name, param.Value);
						}

						json = JsonConvert.SerializeObject (dict);
					}

					// Content supplied by the caller wins over the JSON built here; GET and DELETE
					// send no body either way.
					if (content == null)
						content = new StringContent (json, Encoding.UTF8, "application/json");

					string url = ApiUrl + apiCall + (ApiAccessToken != null && ApiAccessTokenKey != null 
						? (!apiCall.Contains ("?") ? "?" : "&") + "access_token=" + ApiAccessToken 
						: "");

					HttpResponseMessage response = callType == RESTCallType.Get
						? await client.GetAsync (url)
						: (callType == RESTCallType.Delete
							? await client.DeleteAsync (url)
							: (callType == RESTCallType.Put
								? await client.PutAsync (url, content)
								: await client.PostAsync (url, content)));

					// A missing reply or a non-success status gives default(T) without the body
					// being read.
					if (response == null || response.Content == null || !response.IsSuccessStatusCode)
						return default(T);
				
					var stringContent = await response.Content.ReadAsStringAsync ();

					// JToken targets such as JObject or JArray get the parsed reply as it is.
					if (typeof(JToken).GetTypeInfo ().IsAssignableFrom (typeof(T).GetTypeInfo ())) 
						return JsonConvert.DeserializeObject<T> (stringContent);

					bool isList = typeof(IList).GetTypeInfo ().IsAssignableFrom (typeof(T).GetTypeInfo ());

					if (JsonConvert.DeserializeObject<JToken> (stringContent).Type == JTokenType.Array) {

						// An array reply is deserialised directly into a list target.
						if (isList)
							return JsonConvert.DeserializeObject<T> (stringContent);

						// Any other target takes the array's first item, so an empty array gives
						// default(T).
						return JsonConvert.DeserializeObject<List<T>> (stringContent).FirstOrDefault ();
					}	

					// wrap in iList
					if (isList) {
						// A list target is filled with a single element: the reply read as the
						// list's element type.
						object convertedObject = JsonConvert.DeserializeObject (stringContent, typeof(T).GenericTypeArguments.SingleOrDefault ());

						if (convertedObject != null) {
							// T must have a parameterless constructor. For example, with T =
							// List<Foo> and the reply {"id":1}, the result is a list holding one
							// Foo.
							var container = (IList)Activator.CreateInstance(typeof(T));
							container.Add (convertedObject);
						
							return (T)(object)container;
						}
						return default(T);
					}

					// A non-list target reads the JSON object reply directly.
					return JsonConvert.DeserializeObject<T> (stringContent);

				} catch (Exception) {
					// Any exception, whether from the network or from parsing, gives default(T),
					// so a caller cannot tell a failure from an empty result.
					return default(T);
				}
			}
		}
}
