/*
 * Tests of the custom Android renderers. Each test attaches a Forms element with
 * Host.AttachRenderer and inspects the native control, read through the reflection helper Control,
 * or drives its WebViewClient callbacks directly. Input colours come from the shared
 * DataManager.Options, and DeviceState.SdkInt selects API-level branches. Web view tests that
 * start asynchronous work, such as opening a link or reading page height, poll with Wait.WaitFor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Bravatec.Xamarin.Droid;
using Bravatec.Xamarin.Droid.Renderers;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.ContentPages;
using Bravatec.Xamarin.Forms.Controls;
using Bravatec.Xamarin.Shell;
using Bravatec.Xamarin.Shell.Droid;
using StandIn.Android;
using Tests.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using AListView = Android.Widget.ListView;
using AWebView = Android.Webkit.WebView;
using EditText = Android.Widget.EditText;
using TextView = Android.Widget.TextView;

namespace Tests.Droid
{
    public class RendererTests
    {
        /// <summary>The native control of the renderer the host attached.</summary>
        static T Control<T>(Android.Views.View renderer) => (T)renderer.GetType().GetProperty("Control").GetValue(renderer);

        // J30
        [Theory]
        [InlineData(33, TextView.BufferType.Spannable)]
        [InlineData(23, TextView.BufferType.Normal)]
        public void AnHtmlLabelShowsTheTextOfItsHtml(int sdk, TextView.BufferType buffer)
        {
            // API 33 expects a Spannable buffer and API 23 Normal.
            TestPlatform.StartMainActivity();
            DeviceState.SdkInt = sdk;

            var renderer = Assert.IsType<HtmlLabelRenderer>(Host.AttachRenderer(new HtmlLabel { Text = "<b>Fish</b> &amp; chips" }));

            // Tags are dropped and "&amp;" decoded, leaving plain text.
            Assert.Equal("Fish & chips", renderer.Control.Text);
            Assert.Equal(buffer, renderer.Control.TextBufferType);
            // A label with no text shows "".
            Assert.Equal("", Control<TextView>(Host.AttachRenderer(new HtmlLabel())).Text);
        }

        // J31
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void InputControlsTakeTheOptionColoursThatTheyDoNotSetThemselvesUnlessForced(bool forced)
        {
            TestPlatform.StartMainActivity();
            // Each control checks all four option colours; ForceInputOptions decides which
            // override.
            var o = DroidSupport.DataManager.Options;
            o.ForceInputOptions = forced;
            o.InputBackgroundColor = Color.FromRgb(10, 20, 30);
            o.InputTextColor = Color.FromRgb(40, 50, 60);
            o.InputPlaceholderColor = Color.FromRgb(70, 80, 90);
            o.PlaceholderTextColour = Color.FromRgb(100, 110, 120);

            foreach (var element in new View[] { new Entry(), new PickerExtended(), new DatePickerExtended(), new TimePickerExtended(), new Editor(), new EditorAutoHeight() })
            {
                // EditorAutoHeight keeps its own white background and black text unless forced.
                var own = element is EditorAutoHeight;
                var control = Control<TextView>(Host.AttachRenderer(element));

                // For an Entry, unforced: background (10,20,30), text (40,50,60), hint
                // (100,110,120), element background (10,20,30).
                Assert.Equal((own && !forced ? Color.White : o.InputBackgroundColor).ToAndroid(), control.BackgroundColor);
                Assert.Equal((own && !forced ? Color.Black : o.InputTextColor).ToAndroid(), control.TextColor);
                // Forced controls use InputPlaceholderColor for the hint; otherwise
                // PlaceholderTextColour.
                Assert.Equal((forced ? o.InputPlaceholderColor : o.PlaceholderTextColour).ToAndroid(), control.HintTextColor);
                // The Forms element's background: white for EditorAutoHeight, Default when forced,
                // else the option colour.
                Assert.Equal(own ? Color.White : forced ? Color.Default : o.InputBackgroundColor, element.BackgroundColor);
            }
        }

        // J31
        [Fact]
        public void TheOtherStyledControlsApplyTheirOwnSettings()
        {
            TestPlatform.StartMainActivity();

            // The date picker text is red, the borderless entry has no background drawable, the
            // list view's selector and cache hint are transparent, and the label's line spacing
            // multiplier is 1.5.
            Assert.Equal(Color.Red.ToAndroid(), Control<EditText>(Host.AttachRenderer(new ColorDatePicker { TextColor = Color.Red })).TextColor);
            Assert.Null(Control<EditText>(Host.AttachRenderer(new BorderlessEntry())).Background);
            var list = Control<AListView>(Host.AttachRenderer(new ListView()));
            Assert.Equal(Android.Resource.Color.Transparent, list.Selector);
            Assert.Equal(Color.Transparent.ToAndroid(), list.CacheColorHint);
            Assert.Equal(1.5f, Control<TextView>(Host.AttachRenderer(new LineSpacingLabel { LineSpacing = 1.5 })).LineSpacingMultiplier);
        }

        // J32
        [Fact]
        public void ARoundImageIsDrawnAsAPlainCachedImage()
        {
            TestPlatform.StartMainActivity();
            var image = new ImageCircle { Source = "avatar.png" };

            // A round image uses FFImageLoading's cached image renderer with the same element, and
            // a long click is not handled.
            var renderer = Assert.IsType<FFImageLoading.Forms.Platform.CachedImageRenderer>(Host.AttachRenderer(image));

            Assert.Same(image, renderer.Element);
            Assert.False(renderer.PerformLongClick());
        }

        // J52
        [Fact]
        public async Task TheConsoleCloseLinkPopsThePageAndReloadsTheCourses()
        {
            TestPlatform.StartMainActivity();
            using var backend = new BackendScope();
            // A session and user id let the course list load from the backend.
            DroidSupport.DataManager.SessionId = "session-alice";
            DroidSupport.DataManager.MultiUser = new MultiUser { MultiUserId = 101 };
            var navigation = Application.Current.MainPage.Navigation;
            var courses = new Courses();
            await navigation.PushAsync(courses);
            var list = (ListView)courses.Content;
            // The first load is kept so the reload can be told apart from it.
            Assert.True(Wait.WaitFor(() => list.ItemsSource != null));
            var firstLoad = list.ItemsSource;
            var web = new MyWebViewFullScreen();
            await navigation.PushAsync(new ContentPage { Content = web });
            var view = Control<AWebView>(Host.AttachRenderer(web));

            // A course link is handled by the client and returns true.
            Assert.True(view.WebViewClient.ShouldOverrideUrlLoading(view, "https://portal.example/course/12"));
            // The console close link returns false, yet the page must be popped and the courses
            // reloaded with two items.
            Assert.False(view.WebViewClient.ShouldOverrideUrlLoading(view, "https://portal.example/xconsole/5Console"));

            Assert.True(Wait.WaitFor(() => navigation.NavigationStack.Last() == courses && list.ItemsSource != firstLoad));
            Assert.Equal(2, ((IList)list.ItemsSource).Count);
        }

        // J52
        [Theory]
        [InlineData(false, "http://portal.example/about", null)]
        [InlineData(true, "http://portal.example/about", "http://portal.example/about")]
        [InlineData(true, "https://portal.example/xconsole/documents/Fire%20Safety.pdf", "https://storage.portal.example/documents/Fire%20Safety.pdf")]
        [InlineData(null, "https://portal.example/xconsole/resources/guide.pdf", "https://storage.portal.example/resources/guide.pdf")]
        [InlineData(null, "about:blank", null)]
        public void WebLinksLeaveOnlyWhenAskedAndDocumentsOpenFromStorage(bool? newTab, string url, string opened)
        {
            TestPlatform.StartMainActivity();
            using var backend = new BackendScope();
            DroidSupport.DataManager.SessionId = "session-alice";
            // A null row uses ExtendedWebView; otherwise MyWebView with the given new-tab setting.
            WebView element = newTab == null ? new ExtendedWebView() : new MyWebView { OpenLinksInNewTab = newTab.Value };
            var view = Control<AWebView>(Host.AttachRenderer(element));

            // Loading is overridden exactly when a link is opened outside: new-tab links as given,
            // console documents from the storage host with the same path, about:blank and links
            // without new tab never.
            Assert.Equal(opened != null, view.WebViewClient.ShouldOverrideUrlLoading(view, url));

            // Opening the URI runs later, so the count is polled.
            Assert.True(Wait.WaitFor(() => Records.OpenedUris.Count == (opened == null ? 0 : 1)));
            Assert.Equal(opened, Records.OpenedUris.SingleOrDefault()?.AbsoluteUri);
        }

        // J53
        [Fact]
        public void AFinishedPageAsksForTheHeightOfItsContent()
        {
            TestPlatform.StartMainActivity();
            var element = new ExtendedWebView();
            var view = Control<AWebView>(Host.AttachRenderer(element));

            // The height is read after the page finishes, so ContentHeight set afterwards still
            // reaches HeightRequest.
            view.WebViewClient.OnPageFinished(view, "https://portal.example/");
            view.ContentHeight = 480;

            Assert.True(Wait.WaitFor(() => element.HeightRequest == 480));
        }

        // J54
        [Fact]
        public void ALongPressReachesTheElement()
        {
            TestPlatform.StartMainActivity();
            var web = new MyWebViewFullScreen();
            var image = new CachedImageExtended();
            var pressed = new List<object>();
            // Each handler records its sender, so the order checks both events.
            web.LongPress += (s, e) => pressed.Add(s);
            image.LongPress += (s, e) => pressed.Add(s);

            // Both renderers report the long click as handled.
            Assert.True(Host.AttachRenderer(web).PerformLongClick());
            Assert.True(Host.AttachRenderer(image).PerformLongClick());

            Assert.Equal(new object[] { web, image }, pressed);
        }

        // J59
        [Theory]
        [InlineData(14, 40, "14:30")]
        [InlineData(10, 59, "10:45")]
        [InlineData(null, null, "09:45")]
        public void TheIntervalPickerSetsTimesOnQuarterHourSteps(int? hour, int? minute, string shown)
        {
            TestPlatform.StartMainActivity();
            var element = new TimePickerInterval { Time = new TimeSpan(9, 50, 0) };
            var text = Control<EditText>(Host.AttachRenderer(element));
            // The starting 09:50 is shown as is, not snapped to a quarter.
            Assert.Equal("09:50", text.Text);

            text.PerformClick();
            // Clicking opens one interval dialog.
            var dialog = Assert.IsType<TimePickerDialogIntervals>(Assert.Single(Records.Dialogs));
            if (hour == null)
                Host.PressDialogButton(dialog, DialogButtonType.Positive);
            else
                Host.SetTime(dialog, hour.Value, minute.Value);

            // Minutes are floored to the quarter: 14:40 gives 14:30, 10:59 gives 10:45, and
            // confirming an unchanged 09:50 gives 09:45.
            Assert.Equal(shown, text.Text);
            Assert.Equal(TimeSpan.Parse(shown), element.Time);
        }

        [Fact]
        public void CancellingTheIntervalPickerKeepsTheOldTime()
        {
            TestPlatform.StartMainActivity();
            var element = new TimePickerInterval { Time = new TimeSpan(9, 50, 0) };
            var text = Control<EditText>(Host.AttachRenderer(element));

            text.PerformClick();
            // Cancelling leaves both the text and the element's time at 09:50.
            Host.PressDialogButton(Assert.Single(Records.Dialogs), DialogButtonType.Negative);

            Assert.Equal("09:50", text.Text);
            Assert.Equal(new TimeSpan(9, 50, 0), element.Time);
        }
    }
}
