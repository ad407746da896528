/*
 * Obtains an authentication token from a remote API in three steps: Authenticate calls PingApi to
 * fetch the server's current UTC time, GenerateSignature hashes the username and that time with
 * the application secret, and Authenticate then posts the username, password, time and signature
 * as JSON. All HTTP calls share one HttpClient and run on the thread pool while the caller waits,
 * so every public method blocks. Failures come back as tokens with a negative Status rather than
 * as exceptions.
 */
using Bravatec.Core.Models.Api;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Classes.Interfaces;

namespace Bravatec.Xamarin.Droid
{
    public class ApiAuthenticator : IApiAuthenticator
    {
        /// <summary>
        /// Unix epoch; GenerateSignature counts milliseconds from it so that the signed time is a
        /// JavaScript-style timestamp.
        /// </summary>
        private static readonly DateTime _javascriptUtcStartDate = new DateTime(1970, 1, 1);

        HttpClient client = new HttpClient();

        public ApiAuthenticator() { }

        /// <summary>
        /// Returns Status -2 when the ping fails, and -1 when the authenticate call is not
        /// successful or returns an empty body. A non-blank expiredToken must parse as a Guid, or
        /// Guid.Parse throws.
        /// </summary>
        public AuthenticationToken Authenticate(string username, string password, string expiredToken = null)
        {
            //Ping the server - get back the date time (in UTC)
            var (isSuccess, timeResult) = PingApi();
            if (!isSuccess || !timeResult.HasValue) { return new AuthenticationToken { Status = -2, Token = "" }; }

            //Generate the signature (base64String of a HMACSHA512 hash).
            string signature = GenerateSignature(username, timeResult.Value);

            //Make the authentication request with the signature & auth date as part of the JSON.
            AuthenticateRequest authRequest = new AuthenticateRequest
            {
                Username = username,
                Password = password,
                Expired_Token_Guid = string.IsNullOrWhiteSpace(expiredToken) ? default(Guid?) : Guid.Parse(expiredToken),
                Auth_Date = timeResult.Value,
                Signature = signature,
                Expiry_Seconds = 3600
            };

            // Runs the request on the thread pool and blocks on Result, so that this method stays
            // synchronous.
            string result = Task.Run(async () =>
            {
                var content = new StringContent(JsonConvert.SerializeObject(authRequest), Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(HttpMethod.Post, new Uri(Options.BravatecApiBaseUrl, "/v1/account/authenticate")) { Content = content };
                request.Headers.Add("ApplicationKey", Options.ApplicationKey);
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var response = await client.SendAsync(request);

                // An empty string marks the failure for the check after the request.
                if (!response.IsSuccessStatusCode) { return string.Empty; }
                return await response.Content.ReadAsStringAsync();
            }).Result;

            if (result == string.Empty) { return new AuthenticationToken { Status = -1, Token = "" }; }

            return JsonConvert.DeserializeObject<AuthenticationToken>(result);
        }

        public string GenerateSignature(string username, DateTime authDate)
        {
            string stringBase64 = null;
            // Any exception leaves stringBase64 null, and null is returned.
            try
            {
                // For example, an authDate of 1970-01-01 00:00:01 gives 1000 ms, so "user:1000" is
                // hashed.
                var stringToHash = string.Format("{0}:{1}", username, Convert.ToInt64((authDate - _javascriptUtcStartDate).TotalMilliseconds));
                using (var hmac = new HMACSHA512(Encoding.UTF8.GetBytes(Options.ApplicationSecret)))
                {
                    stringBase64 = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(stringToHash)));
                }
            }
            catch { }

            return stringBase64;
        }

        public (bool, DateTime?) PingApi()
        {
            try
            {
                var uri = new Uri(Options.BravatecApiBaseUrl, "/v1/account/ping");
                var result = Task.Run(async () =>
                {
                    var response = await client.GetAsync(uri);
                    return await response.Content.ReadAsStringAsync();
                }).Result;

                // A failure to reach the server, or to read CurrentDateTime from the JSON, ends in
                // the catch and returns (false, null).
                return (true, JsonConvert.DeserializeObject<PingResponse>(result).CurrentDateTime);
            }
            catch
            {
                return (false, null);
            }
        }
    }
}
