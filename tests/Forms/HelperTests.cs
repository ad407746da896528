/*
 * Tests helper code: the REST data manager against a loopback server, the media controller's
 * action sheets, permission checks and camera checks, redirect following, link opening, date, URL
 * and text helpers, the email pattern, collection extensions, the version label and the webservice
 * address switches. Replies, sheet answers and permission answers are set up before each call, and
 * the outcome is read back from return values and Records. Tests that change static state (gallery
 * folder, camera availability, app version, webservice options) put it back in finally blocks, so
 * later tests see the usual values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Controllers;
using Bravatec.Xamarin.Forms.Enums;
using Plugin.DeviceInfo;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions.Abstractions;
using StandIn.Android;
using StandIn.Forms;
using Tests.Helpers;
using Xamarin.Forms;
using Xunit;

namespace Tests.Forms
{
    public class HelperTests
    {
        /// <summary>
        /// Target type for the JSON replies; Id is a public field.
        /// </summary>
        public class Item
        {
            public int Id;
        }

        /// <summary>
        /// Replies by request path; "broken" is not JSON, so parsing it must fail.
        /// </summary>
        static readonly Dictionary<string, string> Replies = new Dictionary<string, string>
        {
            ["/api/list"] = """[{"Id":1},{"Id":2}]""",
            ["/api/one"] = """{"Id":3}""",
            ["/api/empty"] = "[]",
            ["/api/broken"] = "<html>",
        };

        // J35
        [Theory]
        [InlineData("list", true, new[] { 1, 2 })]
        [InlineData("list", false, new[] { 1 })]
        [InlineData("one", true, new[] { 3 })]
        [InlineData("one", false, new[] { 3 })]
        [InlineData("empty", false, new int[0])]
        [InlineData("broken", true, new int[0])]
        public async Task RestRepliesFillListAndSingleTargets(string path, bool asList, int[] ids)
        {
            TestPlatform.StartMainActivity();
            using var server = new LoopbackServer(ctx => LoopbackServer.Write(ctx, 200, Replies[ctx.Request.Url.AbsolutePath]));
            var rest = new RESTDataManager(server.BaseUrl + "/api/");

            // An array read as a single Item must yield its first element, and a single object
            // read as a list must be wrapped in one.
            var items = asList
                ? await rest.CallAPI<List<Item>>(path, RESTCallType.Get)
                : new List<Item> { await rest.CallAPI<Item>(path, RESTCallType.Get) };

            // Null lists and null items are dropped, so an empty or unparseable reply gives no
            // ids.
            Assert.Equal(ids, (items ?? new List<Item>()).Where(i => i != null).Select(i => i.Id));
        }

        [Fact]
        public async Task TheTokenJoinsTheQueryAndParamsOrObjectsBecomeTheBody()
        {
            TestPlatform.StartMainActivity();
            using var server = new LoopbackServer(LoopbackServer.Reply(200, """{"Id":3}"""));
            // The last argument is a token that is appended to every URL as access_token.
            var rest = new RESTDataManager(server.BaseUrl + "/api/", "key", "tok");

            // Without a call type the Param overload sends a POST whose body is a JSON object
            // built from the name and value.
            await rest.CallAPI<Item>("one", new Param("Name", "z"));
            // The anonymous object is serialized in camel case, and the token joins the existing
            // query with an ampersand.
            await rest.CallAPI<Item>("one?x=1", RESTCallType.Put, new { UserName = "ann" });
            // The byte call returns the raw reply and sends a GET with no body.
            var bytes = await rest.CallAPIBytes("file", RESTCallType.Get);

            Assert.Equal("""{"Id":3}""", Encoding.UTF8.GetString(bytes));
            Assert.Equal(new[]
            {
                ("POST", "/api/one?access_token=tok", """{"Name":"z"}"""),
                ("PUT", "/api/one?x=1&access_token=tok", """{"userName":"ann"}"""),
                ("GET", "/api/file?access_token=tok", ""),
            }, server.Requests.Select(r => (r.Method, r.PathAndQuery, r.Text)));
        }

        // J36
        [Fact]
        public async Task PhotosComeFromTheGalleryAndVideosFromTheCamera()
        {
            TestPlatform.StartMainActivity();
            // A unique folder keeps this gallery apart from other runs.
            var gallery = Directory.CreateDirectory(Path.Combine(TestPlatform.Home, "gallery-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllBytes(Path.Combine(gallery, "a.jpg"), new byte[] { 1 });
            CrossMedia.GalleryFolder = gallery;
            // Sheet answers are keyed by title: Photo, then Gallery for photos, and Camera for
            // video.
            DeviceState.ActionSheetAnswers["Upload Media"] = "Photo";
            DeviceState.ActionSheetAnswers["Upload Media - Photo"] = "Gallery";
            DeviceState.ActionSheetAnswers["Upload Video"] = "Camera";
            try
            {
                var photo = await MediaController.GetMediaFileFromUserAction();
                var video = await MediaController.GetVideoFromUserAction();

                // The gallery pick returns the single file placed there.
                Assert.Equal((ContentType.Image, Path.Combine(gallery, "a.jpg")), (photo.type, photo.data.Path));
                Assert.Equal(ContentType.Video, video.type);
                // A camera video is saved as an .mp4 in the app folder under the personal folder.
                Assert.Equal(Path.Combine(TestPlatform.Personal, "app"), Path.GetDirectoryName(video.data.Path));
                Assert.EndsWith(".mp4", video.data.Path);
                // Only the nested photo sheet offers Back as its destructive button.
                Assert.Equal(new[] { ("Upload Media", null), ("Upload Media - Photo", "Back"), ("Upload Video", null) }, Records.ActionSheets.Select(s => (s.Title, s.Destruction)));
                Assert.Empty(Records.Alerts);
            }
            finally
            {
                CrossMedia.GalleryFolder = null;
            }
        }

        [Theory]
        [InlineData(null, "Upload Media")]
        [InlineData("Photo", "Upload Photo")]
        public async Task ADismissedSheetCountsAsCancel(string type, string sheet)
        {
            TestPlatform.StartMainActivity();
            // A null answer plays a dismissed sheet.
            DeviceState.ActionSheetAnswers[sheet] = null;

            // With no type the first sheet is "Upload Media"; with "Photo" the photo sheet opens
            // directly; both give None and no file.
            Assert.Equal((ContentType.None, (MediaFile)null), await MediaController.GetMediaFileFromUserAction(type));
        }

        [Theory]
        [InlineData("TakePhoto", "Camera,Storage")]
        [InlineData("TakeVideo", "Microphone")]
        [InlineData("PickPhoto", "Photos")]
        [InlineData("PickVideo", "Storage")]
        public async Task EachDeniedPermissionIsNamedAndSettingsAreOffered(string action, string denied)
        {
            TestPlatform.StartMainActivity();
            // Each listed permission is answered as denied.
            foreach (var permission in denied.Split(','))
                PermissionsStandIn.Answers[Enum.Parse<Permission>(permission)] = PermissionStatus.Denied;

            var file = action switch
            {
                "TakePhoto" => await MediaController.TakePhoto(),
                "TakeVideo" => await MediaController.TakeVideo(),
                "PickPhoto" => await MediaController.PickPhoto(),
                _ => await MediaController.PickVideo(),
            };

            Assert.Null(file);
            var alert = Assert.Single(Records.Alerts);
            // The alert lists the denied permissions joined by commas, in the order shown in the
            // test data.
            Assert.Equal(($"NB. Could not take Photos as the following permissions are not granted: {denied}\n\nWould you like to open your settings to grant these permissions now?", "Cancel", "Yes"),
                (alert.Message, alert.Accept, alert.Cancel));
            // The settings page is expected to be opened exactly once.
            Assert.Equal(1, PermissionsStandIn.OpenAppSettingsCalls);
        }

        [Fact]
        public async Task AMissingCameraIsAlertedAndGivesNoFile()
        {
            TestPlatform.StartMainActivity();
            // With no camera, photos and videos are refused before any permission is asked.
            CrossMedia.Current.IsCameraAvailable = false;
            try
            {
                Assert.Null(await MediaController.TakePhoto());
                Assert.Null(await MediaController.TakeVideo());
            }
            finally
            {
                CrossMedia.Current.IsCameraAvailable = true;
            }

            Assert.Equal(new[] { "Taking photos is currently not supported on your device!", "Taking videos is currently not supported on your device!" }, Records.Alerts.Select(a => a.Message));
            // No permission status was requested at all.
            Assert.Empty(PermissionsStandIn.Statuses);
        }

        // J38
        [Fact]
        public async Task RedirectsAreFollowedAndAFailingOrUnreachableAddressGivesEmpty()
        {
            using var server = new LoopbackServer(ctx =>
            {
                // The start path redirects to the end path with a 302.
                if (ctx.Request.Url.AbsolutePath == "/start") ctx.Response.RedirectLocation = "/end";
                return LoopbackServer.Write(ctx, ctx.Request.Url.AbsolutePath switch { "/start" => 302, "/end" => 200, _ => 404 }, "ok");
            });

            // The result is the address reached after following the redirect.
            Assert.Equal(server.BaseUrl + "/end", await HelperMethods.GetFinalRedirect(server.BaseUrl + "/start"));
            // A 404 gives an empty string.
            Assert.Equal("", await HelperMethods.GetFinalRedirect(server.BaseUrl + "/missing"));
            // A free port has nothing listening, and the failed connection also gives an empty
            // string.
            Assert.Equal("", await HelperMethods.GetFinalRedirect($"http://127.0.0.1:{TestPlatform.FreePort()}/"));
        }

        [Fact]
        public void ALinkOpensThroughTheDevice()
        {
            TestPlatform.StartMainActivity();

            HelperMethods.OpenLinkInNewPage("https://example.org/a b");

            // The space in the link is escaped to %20 before the device opens it.
            Assert.Equal("https://example.org/a%20b", Records.OpenedUris.Single().AbsoluteUri);
        }

        /// <summary>
        /// 1900 and 2100 are divisible by 100 but not by 400, so February has 28 days; 2000 is
        /// divisible by 400 and has 29.
        /// </summary>
        [Theory]
        [InlineData(2, 1900, 28)]
        [InlineData(2, 2000, 29)]
        [InlineData(2, 2100, 28)]
        [InlineData(4, 2023, 30)]
        [InlineData(1, 2023, 31)]
        public void DaysInMonthFollowTheGregorianRules(int month, int year, int days) => Assert.Equal(days, HelperMethods.GetDaysInMonth(month, year));

        /// <summary>
        /// ProductMedia paths move to the media container and CustomCourseCreator media paths to
        /// custommedia; spaces are escaped in the path but not in the query; other hosts are
        /// unchanged and null stays null.
        /// </summary>
        [Theory]
        [InlineData("http://www.learningsite.example/ProductMedia/a b.mp4", "https://resourcestorage.example/media/a%20b.mp4")]
        [InlineData("http://www.learningsite.example/CustomCourseCreator/media/c.mp4", "https://resourcestorage.example/custommedia/c.mp4")]
        [InlineData("https://resourcestorage.example/media/a b.mp4?sig=x y", "https://resourcestorage.example/media/a%20b.mp4?sig=x y")]
        [InlineData("https://mediaservicestorage.example/a b.mp4", "https://mediaservicestorage.example/a b.mp4")]
        [InlineData("https://other.example/a b?q=1", "https://other.example/a b?q=1")]
        [InlineData(null, null)]
        public void MediaLinksMoveToResourceStorageAndAreEscaped(string url, string expected) => Assert.Equal(expected, HelperMethods.GetUrl(url));

        /// <summary>
        /// Input is yyyyMMdd with an optional time part; seven digits or whitespace give null.
        /// </summary>
        [Theory]
        [InlineData("20240131", "2024-01-31 00:00:00")]
        [InlineData("20240131 14:05:09", "2024-01-31 14:05:09")]
        [InlineData("2024013", null)]
        [InlineData(" ", null)]
        public void HpccDatesAreRead(string input, string expected) => Assert.Equal(expected, HelperMethods.GetHpccDateTime(input)?.ToString("yyyy-MM-dd HH:mm:ss"));

        [Fact]
        public void TextHelpers()
        {
            TestPlatform.StartMainActivity();

            Assert.Equal("Hi there", HelperMethods.StripHTMLXamlFromString("<p>Hi <b>there</b></p>"));
            // 21 gives st, 112 gives th because it ends in 12, 2 gives nd, 23 gives rd, 4 gives
            // th, and non-numeric text gives an empty string.
            Assert.Equal(new[] { "st", "th", "nd", "rd", "th", "" }, new[] { "21", "112", "2", "23", "4", "1=2" }.Select(HelperMethods.ReturnAbbreviation));
            Assert.Equal("rgb(128,0,255)", HelperMethods.GetCssRgbString(Color.FromRgb(128, 0, 255)));
            Assert.Equal("Weds", HelperMethods.ShortenDayMonthText("Wednesday"));
            // The Android value is chosen because the tests run on the Android platform.
            Assert.Equal("android", HelperMethods.OnPlatform("ios", "android", "windows"));
            Assert.Equal(("<b>£5", null), ("\\u003cb\\u003e\\u00a35".ConvertUnicode(), ((string)null).ConvertUnicode()));
        }

        // J39
        [Theory]
        [InlineData("Ann.Lee@Example.COM", true)]
        [InlineData("ann@[10.0.0.1]", true)]
        [InlineData("\"a b\"@example.org", true)]
        [InlineData("ann..lee@example.org", false)]
        [InlineData("ann@example", false)]
        [InlineData("ann.example.org", false)]
        public void TheEmailPatternAcceptsOnlyAddresses(string text, bool match) => Assert.Equal(match, Regex.IsMatch(text, RegexDefaults.EMAIL, RegexOptions.IgnoreCase));

        [Fact]
        public void CollectionHelpers()
        {
            var items = new[] { (Id: 1, Name: "a"), (Id: 2, Name: "b"), (Id: 3, Name: "c") };
            ICollection<int> list = new List<int> { 1 };
            ICollection<int> set = new HashSet<int> { 1 };

            // AddRange on a list keeps duplicates, while the set's own Add drops the repeated 1.
            list.AddRange(new[] { 1, 2 });
            set.AddRange(new[] { 1, 2 });

            // Items follow the key order, repeat for the repeated 3 and skip 9, which has no item.
            Assert.Equal(new[] { "c", "a", "c" }, items.SortBy(new[] { 3, 1, 9, 3 }, i => i.Id).Select(i => i.Name));
            Assert.Equal(new[] { 1, 1, 2 }, list);
            Assert.Equal(new[] { 1, 2 }, set);
            Assert.Equal((true, false), (2.In(1, 2), "x".In("a")));
            // No arguments and two nulls both count as all equal.
            Assert.Equal((true, true, false), (CollectionExtentions.AllEqual<int>(), CollectionExtentions.AllEqual<string>(null, null), CollectionExtentions.AllEqual(1, 1, 2)));
        }

        // J40
        [Fact]
        public void TheVersionLabelShowsTheAppVersionElseItsOwnText()
        {
            TestPlatform.StartMainActivity();
            var options = new Options { VersionLabelTextPrefix = "v", VersionLabelText = "fallback" };
            var version = CrossDeviceInfo.Current.AppVersion;

            // With an app version available the label shows the prefix plus that version.
            Assert.Equal("v" + DeviceState.VersionName, options.VersionLabelText);
            // Without an app version the label falls back to its own text.
            CrossDeviceInfo.Current.AppVersion = null;
            try
            {
                Assert.Equal("vfallback", options.VersionLabelText);
            }
            finally
            {
                CrossDeviceInfo.Current.AppVersion = version;
            }
            // Turning off the app version also falls back to the label's own text.
            options.UseAppVersionForLabel = false;
            Assert.Equal("vfallback", options.VersionLabelText);
        }

        [Fact]
        public void TheCustomWebserviceIsUsedOnlyWhenForced()
        {
            const string live = "https://services.portal.example/MobileDataAccess/Service1.svc/";
            const string test = "https://servicesdev.portal.example/MobileDataAccess/Service1.svc/";
            var debug = Options.DebugWebserviceCalls;
            // Debug is switched off so that the change made by forcing can be observed.
            Options.DebugWebserviceCalls = false;
            try
            {
                // Without forcing, a custom address is ignored and the live address is used.
                Options.WebserviceUrl = "http://custom.example/";
                Assert.Equal((live, false), (Options.WebserviceUrl, Options.UseTestWebservice));
                // Turning on the test flag alone still leaves the live address.
                Options.UseTestWebservice = true;
                Assert.Equal((live, true), (Options.WebserviceUrl, Options.UseTestWebservice));
                // Forcing with the test flag on gives the test address and turns debug on.
                Options.ForceCustomWebserviceInProduction = true;
                Assert.Equal((test, true), (Options.WebserviceUrl, Options.DebugWebserviceCalls));
                // When forced, a custom address is used and the test flag is cleared.
                Options.WebserviceUrl = "http://custom.example/";
                Assert.Equal(("http://custom.example/", false), (Options.WebserviceUrl, Options.UseTestWebservice));
                // Once the test flag is turned off, the live address comes back.
                Options.UseTestWebservice = false;
                Assert.Equal(live, Options.WebserviceUrl);
                Options.ForceCustomWebserviceInProduction = false;
                // Turning forcing off leaves debug on.
                Assert.True(Options.DebugWebserviceCalls);
            }
            finally
            {
                // Restores the static options for later tests.
                Options.ForceCustomWebserviceInProduction = false;
                Options.WebserviceUrl = null;
                Options.DebugWebserviceCalls = debug;
            }
        }
    }
}
