// Stands in for the maker's backend: the legacy JSON web service (POST …/{MethodName}, replies
// {"d": …}) and the REST API v1 (ping, authenticate, token validate). State is held in memory,
// seeded from seed.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn.Backend
{
    public class SeedUser
    {
        public string UserName;
        public string Password;
        public int MultiUserId;
        public int? ResetPassword;
    }

    public class Seed
    {
        public string ApplicationKey;
        public string ApplicationSecret;
        public string StorageBaseUrl;
        public List<SeedUser> Users = new List<SeedUser>();
        /// <summary>Session id → user name.</summary>
        public Dictionary<string, string> Sessions = new Dictionary<string, string>();
        /// <summary>Verification code → user name; a code is used up once committed.</summary>
        public Dictionary<string, string> VerificationCodes = new Dictionary<string, string>();
        /// <summary>MultiUserId → GetValidCombinedProducts rows.</summary>
        public Dictionary<int, JArray> CombinedProducts = new Dictionary<int, JArray>();

        public static Seed Load(string path) => JsonConvert.DeserializeObject<Seed>(File.ReadAllText(path));
    }

    public class BackendServer : IDisposable
    {
        const string TokenExceptionType = "Bravatec.Core.Exceptions.Api.TokenException, Bravatec.Core";
        const string AuthorizationExceptionType = "Bravatec.Core.Exceptions.Api.Account.AuthorizationException, Bravatec.Core";
        static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        readonly HttpListener _listener = new HttpListener();
        readonly Dictionary<string, (SeedUser User, DateTime Expires)> _tokens = new Dictionary<string, (SeedUser, DateTime)>();
        readonly object _lock = new object();

        /// <summary>The live state: users' current passwords, sessions and unused codes.</summary>
        public Seed Seed { get; }
        public string Url { get; }

        /// <summary>With no path, seed.json beside the assembly is read.</summary>
        public BackendServer(int port, string seedPath = null)
            : this(port, Seed.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"))) { }

        public BackendServer(int port, Seed seed)
        {
            Seed = seed;
            Url = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(Url);
        }

        public SeedUser User(string userName) { lock (_lock) return Seed.Users.FirstOrDefault(u => u.UserName == userName); }

        /// <summary>Makes a token issued by authenticate read as expired.</summary>
        public void ExpireToken(string token)
        {
            lock (_lock) if (_tokens.TryGetValue(token, out var t)) _tokens[token] = (t.User, DateTime.UtcNow.AddSeconds(-1));
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Loop);
        }

        public void Stop() { if (_listener.IsListening) _listener.Stop(); }

        public void Dispose() { Stop(); _listener.Close(); }

        async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); } catch { return; }
                _ = Task.Run(() => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url.AbsolutePath;
            var rest = path.StartsWith("/v1/", StringComparison.OrdinalIgnoreCase);
            (int, string) reply;
            try { reply = rest ? Rest(ctx.Request, ctx.Response, path.ToLowerInvariant()) : Legacy(ctx.Request, path); }
            catch (Exception ex) { reply = rest ? Error(500, 13, "Failure", null, ex.Message) : Fault(ex.Message); }

            var bytes = Encoding.UTF8.GetBytes(reply.Item2);
            ctx.Response.StatusCode = reply.Item1;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string ReadBody(HttpListenerRequest req)
        {
            using var ms = new MemoryStream();
            req.InputStream.CopyTo(ms);
            var bytes = ms.ToArray();
            // Android sends UTF-16LE without a BOM; other platforms send ASCII.
            return (bytes.Length > 1 && bytes[1] == 0 ? Encoding.Unicode : Encoding.UTF8).GetString(bytes);
        }

        SeedUser SessionUser(string session) =>
            session != null && Seed.Sessions.TryGetValue(session, out var name) ? Seed.Users.FirstOrDefault(u => u.UserName == name) : null;

        static (int, string) D(object value) => (200, JsonConvert.SerializeObject(new { d = value }));

        static (int, string) Fault(string message) => (500, JsonConvert.SerializeObject(new { Message = message }));

        (int, string) Legacy(HttpListenerRequest req, string path)
        {
            // HttpWebRequest sends the verb as "Post".
            if (!req.HttpMethod.Equals("POST", StringComparison.OrdinalIgnoreCase)) return Fault("Method not allowed");

            var p = JObject.Parse(ReadBody(req));
            var method = path.Substring(path.LastIndexOf('/') + 1);
            lock (_lock)
            {
                var user = SessionUser((string)p["Session"]);
                switch (method)
                {
                    case "ChangePassword":
                        var changed = user != null && user.UserName == (string)p["Username"] && user.Password == (string)p["OldPassword"];
                        if (changed) user.Password = (string)p["NewPassword"];
                        return D(changed);

                    case "CommitVerification":
                        var code = (string)p["Code"];
                        var owner = code != null && Seed.VerificationCodes.TryGetValue(code, out var name) ? Seed.Users.FirstOrDefault(u => u.UserName == name) : null;
                        var committed = user != null && owner != null && (int?)p["TypeId"] == 2;
                        if (committed)
                        {
                            owner.Password = (string)p["Action"];
                            Seed.VerificationCodes.Remove(code);
                        }
                        return D(committed);

                    case "GetAzureStorageUrl":
                        return D(user == null ? "" : Seed.StorageBaseUrl.TrimEnd('/') + "/" + (string)p["ContainerName"] + "/" + Uri.EscapeDataString((string)p["FileName"] ?? ""));

                    case "CallProcedure":
                        var procedure = (string)p["ProcedureName"];
                        if (procedure != "GetValidCombinedProducts") return Fault("Unknown procedure " + procedure);
                        var id = (int?)(p["Params"] as JArray)?.FirstOrDefault(x => (string)x["Name"] == "MultiUserId")?["Value"];
                        var rows = user != null && id != null && Seed.CombinedProducts.TryGetValue(id.Value, out var r) ? r : new JArray();
                        // The rows travel as a JSON string inside d, non-ASCII escaped as \uXXXX.
                        return D(JsonConvert.SerializeObject(rows, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

                    default:
                        return Fault("Unknown method " + method);
                }
            }
        }

        (int, string) Rest(HttpListenerRequest req, HttpListenerResponse res, string path)
        {
            switch (req.HttpMethod.ToUpperInvariant() + " " + path)
            {
                case "GET /v1/account/ping":
                    var now = DateTime.UtcNow;
                    now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMillisecond));
                    return (200, JsonConvert.SerializeObject(new { CurrentDateTime = now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture) }));

                case "POST /v1/account/authenticate":
                    return Authenticate(req);

                case "GET /v1/account/token/validate":
                    var auth = req.Headers["Authorization"] ?? "";
                    var token = auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : "";
                    lock (_lock)
                    {
                        if (!_tokens.TryGetValue(token, out var t)) return Error(401, 4, "Invalid", TokenExceptionType, "Supplied token is invalid");
                        if (t.Expires <= DateTime.UtcNow)
                        {
                            res.Headers.Add("Token_Expired", "true");
                            return Error(401, 1, "Expired", TokenExceptionType, "Supplied token has expired");
                        }
                    }
                    return (200, "");

                default:
                    return Error(404, 11, "NotFound", null, "No route " + path);
            }
        }

        class AuthenticateRequest
        {
            public string Username { get; set; }
            public string Password { get; set; }
            public DateTime? Auth_Date { get; set; }
            public string Signature { get; set; }
            public int Expiry_Seconds { get; set; }
        }

        (int, string) Authenticate(HttpListenerRequest req)
        {
            if (req.Headers["ApplicationKey"] != Seed.ApplicationKey) return Error(401, 4, "Invalid", AuthorizationExceptionType, "Invalid application key");

            var r = JsonConvert.DeserializeObject<AuthenticateRequest>(ReadBody(req)) ?? new AuthenticateRequest();
            var date = r.Auth_Date?.Kind == DateTimeKind.Local ? r.Auth_Date.Value.ToUniversalTime() : r.Auth_Date;
            if (date == null || Math.Abs((DateTime.UtcNow - date.Value).TotalMinutes) > 5) return Error(401, 1, "Expired", AuthorizationExceptionType, "Auth_Date is not within 5 minutes of now");

            string expected;
            using (var hmac = new HMACSHA512(Encoding.UTF8.GetBytes(Seed.ApplicationSecret)))
                expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(r.Username + ":" + Convert.ToInt64((date.Value - Epoch).TotalMilliseconds))));
            if (r.Signature != expected) return Error(401, 10, "Mismatch", AuthorizationExceptionType, "Signature does not match");

            lock (_lock)
            {
                var user = Seed.Users.FirstOrDefault(u => u.UserName == r.Username && u.Password == r.Password);
                if (user == null) return Error(401, 5, "InvalidCredentials", AuthorizationExceptionType, "Invalid username or password");

                var token = Guid.NewGuid().ToString();
                _tokens[token] = (user, DateTime.UtcNow.AddSeconds(r.Expiry_Seconds));
                return (200, JsonConvert.SerializeObject(new { Status = 1, Token = token }));
            }
        }

        /// <summary>The ExceptionDetails shape read by the client.</summary>
        static (int, string) Error(int status, int code, string description, string type, string message) =>
            (status, JsonConvert.SerializeObject(new { code, description, message, type, data = (object)null }));
    }
}
