/*
 * Tests the data access layer against a local backend or a loopback HTTP server: token-based REST
 * calls and their logout on an expired token, multipart uploads, legacy service calls read in
 * completion callbacks, the password-change page and the courses page. Tokens are stored the way
 * sign-in stores them, encrypted with the device id under the ApiAuthToken setting, and removed
 * again by deleting that setting's file. Servers and scopes are disposed through using
 * declarations, so each endpoint lasts only for its test. Outcomes are checked from the return
 * values, the recorded alerts and the backend's own state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Bravatec.Core.Exceptions.Api;
using Bravatec.Core.Models.Api;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Classes.Interfaces;
using Bravatec.Xamarin.Forms.ContentPages;
using Plugin.DeviceInfo;
using StandIn.Android;
using Tests.Helpers;
using Xamarin.Forms;
using Xunit;
using static Tests.Forms.FormsSupport;
using static Tests.Helpers.Wait;
using AppMenu = Bravatec.Xamarin.Forms.Menu.Menu;

namespace Tests.Forms
{
    public class DataAccessTests
    {
        /// <summary>
        /// Read on each use from the menu's static data manager.
        /// </summary>
        static DataAccess Access => AppMenu.DataManager.DataAccess;

        /// <summary>Plays the app's sign-in: the token is kept encrypted with the device id.</summary>
        static void StoreToken(string token)
        {
            var settings = DependencyService.Get<ISettingsManager>();
            // Saved under the key whose file ForgetToken deletes.
            settings.Save("ApiAuthToken", settings.EncryptToken(token, CrossDeviceInfo.Current.Id));
        }

        static void ForgetToken() => File.Delete(Path.Combine(TestPlatform.Personal, "ApiAuthToken"));

        // J21
        [Fact]
        public async Task TheRestApiRunsOnTheStoredTokenAndAnExpiredTokenLogsOut()
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();
            // Starting without a token makes IsApiEnabled false.
            ForgetToken();
            Assert.False(await Access.IsApiEnabled());

            // A real token is issued by the backend for the test user's credentials.
            var token = DependencyService.Get<IApiAuthenticator>().Authenticate("alice", "Welcome-101").Token;
            StoreToken(token);

            Assert.True(await Access.IsApiEnabled());
            var (ok, ping) = await Access.CallApiAsync<PingResponse>("/v1/account/ping", RequestMethod.GET);
            Assert.True(ok);
            // The ping reply carries the server time, which must fall within a minute of now.
            Assert.InRange(ping.CurrentDateTime.Value, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            Assert.Empty(Records.Alerts);

            // From here the stored token is expired on the server.
            backend.Server.ExpireToken(token);
            var loggedOut = 0;
            Assert.False(await Access.IsApiEnabled());
            // A GET on an unknown path with the expired token returns false with no body.
            Assert.Equal((false, null), await Access.CallApiAsync<PingResponse>("/v1/account/none", RequestMethod.GET));
            // Returning false and throwing TokenException (next call) each run the logout
            // callback, giving two calls.
            Assert.False(await Access.CallApiNoContentAsync("/v1/account/token/validate", RequestMethod.GET, logout: () => loggedOut++));
            await Assert.ThrowsAsync<TokenException>(() => Access.CallApiNoContentAsync("/v1/account/token/validate", RequestMethod.GET, logout: () => loggedOut++, throwExceptions: true));
            Assert.Equal(2, loggedOut);
            // The expired session also raises the session alert with the exact wording.
            Assert.Contains(Records.Alerts, a => a.Title == "Session timed out" && a.Message == "Your session has expired, please login again");
            // The token is removed so later tests start signed out.
            ForgetToken();
        }

        [Fact]
        public async Task AnUploadSendsOneFilePartWithTheTokenAndKeyAndAnExpiredReplyLogsOut()
        {
            var expired = false;
            // The server answers 200 with an empty body until expired is set, then 401 with the
            // Token_Expired header.
            using var server = new LoopbackServer(ctx =>
            {
                if (expired) ctx.Response.Headers.Add("Token_Expired", "true");
                return LoopbackServer.Write(ctx, expired ? 401 : 200, "");
            });
            using var scope = new ServiceScope(server.BaseUrl + "/");
            TestPlatform.StartMainActivity();
            StoreToken("tok-1");
            var loggedOut = 0;

            // A successful upload returns true and an empty message.
            Assert.Equal((true, ""), await Access.ApiUploadFile("/v1/files", RequestMethod.POST, new byte[] { 1, 2, 3 }, "file", "a.bin"));
            expired = true;
            // The expired reply gives the upload failure message and runs the logout callback
            // once.
            Assert.Equal((false, "something went wrong when uploading your file"), await Access.ApiUploadFile("/v1/files", RequestMethod.POST, new byte[] { 4 }, "file", "b.bin", () => loggedOut++));

            Assert.Equal(1, loggedOut);
            Assert.Contains(Records.Alerts, a => a.Title == "Session timed out");
            var requests = server.Requests.ToList();
            // Both uploads carry the bearer token, the application key header and a multipart
            // body.
            Assert.All(requests, r =>
            {
                Assert.Equal(("POST", "/v1/files"), (r.Method, r.PathAndQuery));
                Assert.Equal("Bearer tok-1", r.Headers["Authorization"]);
                Assert.Equal("welmerel-app-key", r.Headers["ApplicationKey"]);
                Assert.StartsWith("multipart/form-data", r.ContentType);
            });
            // The first body names its part "file" with the file name a.bin.
            Assert.Contains("name=file; filename=a.bin", requests[0].Text);
            ForgetToken();
        }

        // J22
        [Fact]
        public void TheLegacyServiceAnswersObjectsAndListsWithEscapesDecoded()
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();

            // The reply is read inside the completion callback; Call waits up to ten seconds for
            // it.
            var url = Call(cb => Access.GetData("GetAzureStorageUrl", new List<Param>
            {
                new Param("Session", "session-alice"), new Param("ContainerName", "docs"), new Param("FileName", "Café menu.pdf"),
            }, cb), Access.GetObject<StringResult>);
            var rows = Call(cb => Access.CallProcedure("session-alice", "GetValidCombinedProducts", new List<Param> { new Param("MultiUserId", 101) }, cb),
                r => Access.GetList<Courses.CombinedProduct>(r));

            // The file name comes back percent-encoded: é as its UTF-8 bytes %C3%A9 and the space
            // as %20.
            Assert.Equal("https://storage.portal.example/docs/Caf%C3%A9%20menu.pdf", url.Value);
            // Escaped characters in the list reply are decoded, so "Café" arrives intact.
            Assert.Equal(new[] { "Food Hygiene Level 2", "Café Health & Safety" }, rows.Select(r => r.Description));
        }

        [Fact]
        public void AServiceFaultBecomesAnExceptionWithItsMessage()
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();
            var session = new List<Param> { new Param("Session", "session-alice") };

            // A service fault is rethrown as a plain Exception by both the object and the list
            // readers; GetResult rethrows it unwrapped.
            var objectError = Assert.Throws<Exception>(() => Call(cb => Access.GetData("NoSuchMethod", session, cb), Access.GetObject<StringResult>));
            var listError = Assert.Throws<Exception>(() => Call(cb => Access.GetData("NoSuchMethod", session, cb), r => Access.GetList<StringResult>(r)));

            Assert.Equal("Unknown method NoSuchMethod", objectError.Message);
            Assert.Equal("Unknown method NoSuchMethod", listError.Message);
        }

        [Fact]
        public void ProcedureAndHpccCallsSendTheirParamsRawInAUtf16Body()
        {
            // The "d" field holds a JSON array encoded as a string, so the ë escape is decoded
            // twice before it reaches the row.
            using var server = new LoopbackServer(LoopbackServer.Reply(200, """{"d":"[{\"c1\":5,\"c2\":\"Zo\\u00eb\"}]"}"""));
            using var scope = new ServiceScope(server.BaseUrl + "/");
            TestPlatform.StartMainActivity();
            List<HPCCMobileHierarchyStatsQueryResult> Read(IAsyncResult r) => Access.GetList<HPCCMobileHierarchyStatsQueryResult>(r);

            var rows = Call(cb => Access.CallHPCC("s-1", "Stats", new List<Param> { new Param("Site", 4) }, cb), Read);
            // The chunk call's rows are not checked; only its request body matters.
            Call(cb => Access.CallHPCCChunk("s-1", "Stats", new List<Param>(), 2, 25, true, "Surname", "", cb), Read);
            Call(cb => Access.CallProcedure("s-1", "Proc", new List<Param> { new Param("Note", null) }, cb), Read);

            Assert.Equal((5, "Zoë"), (rows.Single().MultiUserId, rows.Single().Firstname));
            // Bodies are decoded as UTF-16 little-endian: the value 4 stays a JSON number though
            // typed "string", while a null value is sent as the string "null".
            Assert.Equal(new[]
            {
                ("/service/CallHPCC", """{"Session":"s-1","MethodName":"Stats","Params":[{"Name":"Site","Type":"string","Value":4}]}"""),
                ("/service/CallHPCCChunk", """{"Session":"s-1","MethodName":"Stats","Params":[],"PageIndex":2,"PageSize":25,"CurrentUserAtTop":true,"SortString":"Surname","FilterString":""}"""),
                ("/service/CallProcedure", """{"Session":"s-1","ProcedureName":"Proc","Params":[{"Name":"Note","Type":"string","Value":"null"}]}"""),
            }, server.Requests.Select(r => (r.PathAndQuery, Encoding.Unicode.GetString(r.Body))));
        }

        // J24
        [Theory]
        [InlineData("Welcome-101", "Changed-201", "Changed-201", "Password has been changed successfully!")]
        [InlineData("Wrong-000", "Changed-201", "Changed-201", "Failed to change password, please try again later.")]
        [InlineData("Welcome-101", "Changed-201", "Changed-201", "You need internet connection to change password.", true)]
        [InlineData("", "Changed-201", "Changed-201", "Please enter your current password.")]
        [InlineData("Welcome-101", "Welcome-101", "Welcome-101", "New password cannot be the same as your current password.")]
        [InlineData("Welcome-101", "Changed-201 ", "Changed-201 ", "New passwords cannot start or end with a space.")]
        [InlineData("Welcome-101", "Short", "Short", "New password is too short.\nPlease ensure password is at least 6 characters in length.")]
        [InlineData("Welcome-101", "Changed-201", " ", "Please confirm your new password.")]
        [InlineData("Welcome-101", "Changed-201", "Changed-202", "Password confirmation does not match your new password.\nPlease recheck you've entered the correct password in both fields.")]
        [InlineData("Welcome-101", "Changed-201", "Changed-201", "Failed to change password, please try again later.", false, true)]
        public async Task ChangingThePasswordAlertsTheOutcome(string current, string next, string confirm, string message, bool offline = false, bool noUser = false)
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();
            // Marking Wifi as not connected makes the page report that no connection is available.
            if (offline) DeviceState.Networks[global::Android.Net.ConnectivityType.Wifi] = new global::Android.Net.NetworkInfo { IsConnected = false };
            var dataManager = AppMenu.DataManager;
            dataManager.SessionId = "session-alice";
            // Without a signed-in user the change fails with the generic message.
            dataManager.MultiUser = noUser ? null : Alice;
            var page = new ChangePassword(dataManager, null);
            await ((NavigationPage)Application.Current.MainPage).PushAsync(page);
            var entries = Find<Entry>(page).ToList();
            (entries[0].Text, entries[1].Text, entries[2].Text) = (current, next, confirm);

            // The button's handler replies on another thread, so the alert is awaited below.
            Find<Button>(page).Single().SendClicked();

            Assert.True(WaitFor(() => Records.Alerts.Any(a => a.Page == page)));
            Assert.Equal(message, Records.Alerts.Single(a => a.Page == page).Message);
            // The server password changes only when the success message is shown; otherwise it
            // keeps its original value.
            Assert.Equal(message.StartsWith("Password has been") ? next : "Welcome-101", backend.Server.User("alice").Password);
        }

        [Fact]
        public async Task AVerificationCodeSetsTheNewPasswordOnlyOnce()
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();
            var dataManager = AppMenu.DataManager;
            dataManager.SessionId = "session-alice";
            var navigation = (NavigationPage)Application.Current.MainPage;
            var login = new ContentPage { Title = "Login" };
            await navigation.PushAsync(login);
            var alerts = new List<string>();
            foreach (var next in new[] { "Verified-301", "Verified-302" })
            {
                // With a verification code the page shows two entries, new and confirm, and no
                // current-password entry.
                var page = new ChangePassword(dataManager, Alice, verification: new GenericVerification { Code = "482913" });
                await navigation.PushAsync(page);
                var entries = Find<Entry>(page).ToList();
                Assert.Equal(2, entries.Count);
                (entries[0].Text, entries[1].Text) = (next, next);

                Find<Button>(page).Single().SendClicked();

                Assert.True(WaitFor(() => Records.Alerts.Any(a => a.Page == page)));
                alerts.Add(Records.Alerts.Single(a => a.Page == page).Message);
                // a changed password returns to the login page; a failure stays
                Assert.True(alerts.Count == 1 ? WaitFor(() => navigation.CurrentPage == login) : navigation.CurrentPage == page);
                // after its last pop, Success reads the stack once more on the reply's thread
                await Task.Delay(200);
            }

            // A second change with the same code fails, so the code works once.
            Assert.Equal(new[] { "Password has been changed successfully!", "Failed to change password, please try again later." }, alerts);
            // The password keeps the value set by the first attempt.
            Assert.Equal("Verified-301", backend.Server.User("alice").Password);
        }

        // J42
        [Fact]
        public void CoursesListsTheSignedInUsersProducts()
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();
            AppMenu.DataManager.SessionId = "session-alice";
            AppMenu.DataManager.MultiUser = Alice;

            // The page starts loading the products when built; it is never pushed.
            var page = new Courses();

            var list = (ListView)page.Content;
            // the rows are templated on the reply's thread just after ItemsSource is set
            Assert.True(WaitFor(() => list.TemplatedItems.Count > 0));
            var cells = list.TemplatedItems.Cast<ImageCell>().ToList();
            // Each cell shows a product's name as Text and its description as Detail.
            Assert.Equal(new[] { ("Food Hygiene", "Food Hygiene Level 2"), ("Health & Safety", "Café Health & Safety") }, cells.Select(c => (c.Text, c.Detail)));
        }
    }
}
