/*
 * Exercises the custom Forms controls: the auto-complete picker's filtering, polling and
 * selection, the checkbox image swap, the HTML view's text and styling, the list-row templates and
 * a map's starting span. Each test starts the main activity first so that Application.Current and
 * its navigation exist. It then builds a control, drives it through properties, bindable
 * properties or gesture recognizers, and finds the inner views with Find. Timers raised by the
 * controls are read back from Records instead of running on a clock, so a test fires a tick by
 * calling the callback and checks the bool it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Controls;
using StandIn.Android;
using Tests.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xunit;
using static Tests.Forms.FormsSupport;

namespace Tests.Forms
{
    public class ControlTests
    {
        // J28
        [Fact]
        public void TypingFiltersTheSuggestionsAndPickingOneSelectsIt()
        {
            TestPlatform.StartMainActivity();
            // The suggestion list is read back as a dictionary keyed by these ids, so the keys are
            // what the assertions compare.
            var picker = new AutoCompletePicker { ItemSource = new Dictionary<int, string> { [1] = "Apple", [2] = "Apricot", [3] = "Banana" } };
            // Pushing the page puts the picker on an open page, which the poll timer depends on
            // (see the next test); the returned task is not awaited.
            Application.Current.MainPage.Navigation.PushModalAsync(new ContentPage { Content = picker });
            var typed = new List<string>();
            var selected = new List<(int, string)>();
            picker.TextChanged += (s, e) => typed.Add(e.NewTextValue);
            picker.ItemSelected += (s, e) => selected.Add((e.Id, e.Text));
            var entry = Find<Entry>(picker).Single();
            var suggestions = Find<ListView>(picker).Single();

            // "AP" matches Apple and Apricot regardless of case but not Banana, so keys 1 and 2
            // are expected.
            entry.Text = "AP";
            Assert.Equal(new[] { 1, 2 }, ((IDictionary<int, string>)suggestions.ItemsSource).Keys);
            Assert.True(suggestions.IsVisible);
            // With these two suggestions the list is expected to request a height of 88.
            Assert.Equal(88, suggestions.HeightRequest);
            var shown = suggestions.ItemsSource;
            // Exactly one one-second timer must have been recorded; a callback returning true
            // keeps it going.
            var timer = Assert.Single(Records.Timers, t => t.Interval == TimeSpan.FromSeconds(1));
            Assert.True(timer.Callback());
            // A tick with unchanged text and items leaves the very same ItemsSource instance, so
            // the list is not rebuilt every second.
            Assert.Same(shown, suggestions.ItemsSource);
            // Removing key 1 from the picker's own dictionary is picked up by the next tick, which
            // narrows the list to key 2.
            picker.ItemSource.Remove(1);
            Assert.True(timer.Callback());
            Assert.Equal(new[] { 2 }, ((IDictionary<int, string>)suggestions.ItemsSource).Keys);
            // Setting SelectedItem plays a user tapping the Apricot row.
            suggestions.SelectedItem = new KeyValuePair<int, string>(2, "Apricot");

            // The pick writes the row's text into the picker, so TextChanged fires a second time,
            // after the typed "AP".
            Assert.Equal(new[] { "AP", "Apricot" }, typed);
            Assert.Equal("Apricot", picker.Text);
            Assert.Equal(new[] { (2, "Apricot") }, selected);
            // The list's selection is reset to null once the pick has been handled.
            Assert.Null(suggestions.SelectedItem);
            Assert.True(timer.Callback());
            // After a pick the next tick hides the list, even though "Apricot" still matches key
            // 2.
            Assert.False(suggestions.IsVisible);
        }

        // The poll hides the list while nothing is typed, stops once the page is closed and starts
        // again when the page is opened again.
        [Fact]
        public async Task ThePollRunsOnlyWhileThePickerIsOnAnOpenPage()
        {
            TestPlatform.StartMainActivity();
            var picker = new AutoCompletePicker { ItemSource = new Dictionary<int, string> { [1] = "Apple" } };
            var page = new ContentPage { Content = picker };
            var navigation = Application.Current.MainPage.Navigation;
            await navigation.PushModalAsync(page);
            // The latest one-second timer is used, because reopening the page records a new one.
            bool Tick() => Records.Timers.Last(t => t.Interval == TimeSpan.FromSeconds(1)).Callback();

            // With nothing typed the tick keeps running and keeps the list hidden.
            Assert.True(Tick());
            Assert.False(Find<ListView>(picker).Single().IsVisible);
            await navigation.PopModalAsync();
            // Once the page is popped the callback returns false, which ends that timer.
            Assert.False(Tick());
            await navigation.PushModalAsync(page);
            // Pushing the page again records a second one-second timer instead of restarting the
            // stopped one.
            Assert.Equal(2, Records.Timers.Count(t => t.Interval == TimeSpan.FromSeconds(1)));
            Assert.True(Tick());
        }

        // Fewer than two characters or no match hide the list; a -1 row is offered only ahead of
        // real matches and cannot be picked.
        [Theory]
        [InlineData("a", null)]
        [InlineData("zz", new[] { -1 })]
        [InlineData("an", new[] { -1, 3 })]
        [InlineData("ap", new[] { 1, 2 })]
        public void SuggestionsFollowTheQueryRules(string query, int[] shown)
        {
            TestPlatform.StartMainActivity();
            // Key -1 is a placeholder row whose pick must not count as a selection.
            var picker = new AutoCompletePicker { ItemSource = new Dictionary<int, string> { [1] = "Apple", [2] = "Apricot", [-1] = "No match yet", [3] = "Banana" } };
            var selected = 0;
            picker.ItemSelected += (s, e) => selected++;
            var suggestions = Find<ListView>(picker).Single();

            // No page is pushed here, so filtering is expected to follow the text change directly
            // rather than wait for a poll.
            Find<Entry>(picker).Single().Text = query;

            // Cases: "a" is too short and hides the list; "zz" shows only -1; "an" shows -1 ahead
            // of Banana (3); "ap" shows 1 and 2 with no -1 row.
            Assert.Equal(shown != null, suggestions.IsVisible);
            if (shown == null) return;
            Assert.Equal(shown, ((IDictionary<int, string>)suggestions.ItemsSource).Keys);
            // Picking the -1 row must raise no ItemSelected, so the counter stays 0.
            suggestions.SelectedItem = new KeyValuePair<int, string>(-1, "No match yet");
            Assert.Equal(0, selected);
        }

        // J29
        [Fact]
        public async Task ATapTogglesTheCheckboxAndEveryValueChangeSwapsTheImage()
        {
            TestPlatform.StartMainActivity();
            var checkbox = new Checkbox();
            var changes = new List<bool>();
            checkbox.OnCheckChanged += (s, e) => changes.Add(((Checkbox.CheckChangedArgs)e).IsChecked);
            // The source before any tap is the unchecked image.
            var uncheckedImage = checkbox.Source;

            ((TapGestureRecognizer)checkbox.GestureRecognizers.Single()).SendTapped(checkbox);
            // The tap toggled the box to checked, so the source is now the checked image.
            var checkedImage = checkbox.Source;
            // Setting the bindable property directly turns the box back to unchecked without a
            // tap.
            checkbox.SetValue(Checkbox.IsCheckedProperty, false);

            // Only the tap raised OnCheckChanged; the direct SetValue swapped the image but raised
            // no event.
            Assert.Equal(new[] { true }, changes);
            Assert.NotSame(uncheckedImage, checkedImage);
            Assert.Same(uncheckedImage, checkbox.Source);
            // A binding that sets IsChecked to true also swaps in the checked image.
            checkbox.SetBinding(Checkbox.IsCheckedProperty, "Done");
            checkbox.BindingContext = new { Done = true };
            Assert.Same(checkedImage, checkbox.Source);
            // Both images are stream sources that must open a non-null stream.
            foreach (var image in new[] { uncheckedImage, checkedImage })
                Assert.NotNull(await ((StreamImageSource)image).Stream(CancellationToken.None));
        }

        // J30
        [Fact]
        public void HtmlTextAndItsBindablePropertyAreOneValue()
        {
            TestPlatform.StartMainActivity();
            var view = new HtmlView("<b>a</b>");
            // Shown returns the HTML after the first closing style tag, which is the body without
            // the style block the view puts in front of it.
            string Shown() => ((HtmlWebViewSource)((WebView)view.Children.Single()).Source).Html.Split(new[] { "</style>" }, 2, StringSplitOptions.None)[1];
            // Text passed to the constructor can be read through the bindable property.
            Assert.Equal("<b>a</b>", view.GetValue(HtmlView.TextProperty));

            view.SetValue(HtmlView.TextProperty, "<i>b</i>");
            Assert.Equal(("<i>b</i>", "<i>b</i>"), (view.Text, Shown()));

            view.SetBinding(HtmlView.TextProperty, "Body");
            view.BindingContext = new { Body = "<p>c\\u000d</p>" };
            Assert.Equal(("<p>c\\u000d</p>", "<p>c</p>"), (view.Text, Shown()));

            // Setting the CLR Text property updates both the bindable property and the shown HTML.
            view.Text = "<p>d</p>";
            Assert.Equal(("<p>d</p>", "<p>d</p>"), ((string)view.GetValue(HtmlView.TextProperty), Shown()));
        }

        // The base HeightRequest and BackgroundColor (as XAML sets them) reach the web view, and the
        // text settings reach the HTML.
        [Fact]
        public void TheHeightTheBackgroundAndTheTextSettingsReachTheWebView()
        {
            TestPlatform.StartMainActivity();
            // Red, serif, size 20, centred and italic each surface as a CSS rule in the style
            // block checked below.
            var view = new HtmlView("<b>a</b>", Color.Red, "serif", 20, horizonalAlign: TextAlignment.Center, fontAttributes: FontAttributes.Italic);
            WebView Web() => (WebView)view.Children.Single();
            // Before any height is set, the web view keeps the Forms default of -1.
            Assert.Equal(-1, Web().HeightRequest);

            // The values are set on the base VisualElement properties, as XAML would, and not
            // through HtmlView setters.
            view.SetValue(VisualElement.HeightRequestProperty, 120d);
            view.SetValue(VisualElement.BackgroundColorProperty, Color.Blue);

            Assert.Equal((120d, Color.Blue), (Web().HeightRequest, Web().BackgroundColor));
            // Red becomes rgba(255,0,0,1), size 20 becomes 20px, Center becomes text-align:center
            // and Italic becomes font-style:italic.
            Assert.Equal("<style>body{text-align:center;color:rgba(255,0,0,1);font-family:serif;font-size:20px;font-style:italic;}</style><b>a</b>",
                ((HtmlWebViewSource)Web().Source).Html);
        }

        /// <summary>
        /// Item bound by every row template; StartText also reads "Title", so the start-and-end row
        /// has a label with that text as well.
        /// </summary>
        public class Row
        {
            public string TitleText => "Title";
            public string StartText => "Title";
            public string DescriptionText => "Description";
        }

        // J33
        [Theory]
        [InlineData(typeof(ListViewRowWithStatus))]
        [InlineData(typeof(ListViewRowWithIcon))]
        [InlineData(typeof(ListViewRowMultiSelect))]
        [InlineData(typeof(ListViewRowIconCommentsNoAction))]
        [InlineData(typeof(ListViewRowTextStartAndEnd))]
        public void AListRowShowsItsBoundItem(Type cellType)
        {
            TestPlatform.StartMainActivity();
            var list = new ListView { ItemTemplate = new DataTemplate(cellType), ItemsSource = new[] { new Row() } };

            // TemplatedItems creates the cell from the template for the single row.
            var cell = (ViewCell)list.TemplatedItems.Single();

            Assert.IsType(cellType, cell);
            // Whatever its layout, each row type must show "Title" in one of its labels.
            Assert.Contains("Title", Find<Label>(cell.View).Select(l => l.Text));
        }

        [Fact]
        public void ANewRightIconTakesThePlaceOfTheOldOne()
        {
            TestPlatform.StartMainActivity();
            var cell = new ListViewRowWithIcon();
            var (first, second) = (new Label(), new Label());

            cell.BindingContext = new { RightIcon = first };
            // Swapping the binding context brings a second icon that must replace the first rather
            // than sit beside it.
            cell.BindingContext = new { RightIcon = second };

            Assert.Equal(second, cell.RowStack.Children.Last());
            // The row stack keeps three children after the swap, with the new icon last.
            Assert.Equal(3, cell.RowStack.Children.Count);
        }

        // J34
        [Fact]
        public void AMapKeepsTheSpanItStartsWith()
        {
            // The position is given as latitude then longitude, with spans of 0.1 degrees each
            // way.
            var span = new MapSpan(new Xamarin.Forms.Maps.Position(51.5, -0.12), 0.1, 0.1);

            // The map must keep the same span instance it was built with.
            Assert.Same(span, new CustomMapTest(span).Span);
        }
    }
}
