using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Controls
{
    /// <summary>
    /// Search box with a dropdown of suggestions drawn from ItemSource, whose keys are item ids and
    /// whose values are the text to match and show.
    /// </summary>
    public class AutoCompletePicker : ContentView
    {
        //Visual Elements
        StackLayout Main;
        Entry SearchBox;
        /// <summary>
        /// Read once when the constructor builds the Entry, so a value set afterwards does not
        /// reach the placeholder.
        /// </summary>
        public string EntryPlaceHolder { get; set; } = "Search...";

        /// <summary>
        /// Also read only in the constructor; Refresh later sets its own heights and ignores this
        /// value.
        /// </summary>
        public int SuggestionsListHeightRequest { get; set; } = 200;
        ListView Suggestions;

        public Dictionary<int, string> ItemSource { get; set; }
        private readonly int RowHeight;

        public string Text;

        /// <summary>
        /// The text of the last picked suggestion, kept while the box still shows it.
        /// </summary>
        private string PickedText;

        public event EventHandler<AutoCompleteTextChangedEventArgs> TextChanged;
        public event EventHandler<AutoCompleteItemSelectedEventArgs> ItemSelected;

        public AutoCompletePicker()
        {
            Main = new StackLayout();
            Content = new Frame { Content = Main, HasShadow = false };
            var searchGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition {Width = new GridLength(20) }
                },
                Padding = new Thickness(10, 0),
            };

            //SearchBox
            SearchBox = new Entry
            {
                Placeholder = EntryPlaceHolder,
                HeightRequest = 45,
                TextColor = Color.Black,
                BackgroundColor = Color.White,
            };
            var resetImage = new Image { Source = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.whiteOnGreyX.png"), WidthRequest = 20 };
            resetImage.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { SearchBox.Text = ""; Refresh(); }) });
            // Every keystroke, programmatic changes included, mirrors the text into Text and
            // raises TextChanged before filtering.
            SearchBox.TextChanged += (sender, e) => { Text = SearchBox.Text; OnTextChanged(); };
            searchGrid.Children.Add(SearchBox, 0, 0);
            searchGrid.Children.Add(resetImage, 1, 0);

            Suggestions = new ListView
            {
                ItemTemplate = new DataTemplate(typeof(ListViewRow)),
                HeightRequest = SuggestionsListHeightRequest,
                BackgroundColor = Color.White,
            };
            Suggestions.ItemSelected += (sender, e) =>
            {
                // Clearing SelectedItem after a pick raises ItemSelected again with null, and this
                // check ignores that second event.
                if (e?.SelectedItem != null)
                {
                    ItemTapped((KeyValuePair<int, string>)e.SelectedItem);
                }
            };

            Main.Children.Add(searchGrid);
            Main.Children.Add(Suggestions);

            // Polls Refresh every second while the control is on a page of the app. This catches
            // changes to ItemSource that raise no event.
            StartPolling();
        }

        /// <summary>
        /// Off the app's pages (for example once its page is closed) the timer stops, and it starts
        /// again when the part of the tree that was cut off is attached again.
        /// </summary>
        void StartPolling()
        {
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                Element root = this;
                while (root.Parent != null)
                    root = root.Parent;
                if (root is Application)
                {
                    Refresh();
                    return true;
                }
                root.PropertyChanged += ResumePolling;
                return false;
            });
        }

        void ResumePolling(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Parent))
                return;
            ((Element)sender).PropertyChanged -= ResumePolling;
            StartPolling();
        }

        public void Clear()
        {
            SearchBox.Text = "";
            Refresh();
        }

        /// <summary>
        /// Hides the dropdown when there is no source, the query is shorter than two characters, it
        /// is the suggestion just picked, or nothing matches. Any exception is swallowed, so a failed
        /// refresh leaves the dropdown as it was.
        /// </summary>
        internal void Refresh()
        {
            try
            {
                if (SearchBox.Text != PickedText)
                    PickedText = null;
                // A null SearchBox.Text counts as empty.
                if (ItemSource == null || ItemSource.Count == 0 || (SearchBox.Text ?? "").Length < 2 || PickedText != null)
                {
                    Suggestions.IsVisible = false;
                    return;
                }
                var filteredList = FilterItems(ItemSource);
                if (filteredList.Count == 0)
                {
                    Suggestions.IsVisible = false;
                    return;
                }
                // The source is replaced only when the suggestions differ, so the rows and the scroll
                // position stay while nothing changes.
                if (!(Suggestions.ItemsSource is Dictionary<int, string> shown) || !shown.SequenceEqual(filteredList))
                    Suggestions.ItemsSource = filteredList;
                Suggestions.HeightRequest = 200;
                if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android the list is sized to fit all matches, for example 7 matches give
                    // 308. Other platforms keep 200, or 40 per row below five rows, so 3 matches
                    // give 120.
                    Suggestions.HeightRequest = filteredList.Count * 44;
                }
                else
                {
                    if (filteredList.Count < 5)
                    {
                        Suggestions.HeightRequest = (filteredList.Count * 40);
                    }
                }
                Suggestions.IsVisible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the item text. The result keeps the source
        /// dictionary's enumeration order.
        /// </summary>
        private Dictionary<int, string> FilterItems(Dictionary<int, string> items)
        {
            try
            {
                var query = SearchBox.Text;
                var result = new Dictionary<int, string>();
                foreach (var item in items)
                {
                    // An item with key -1 is kept only while no earlier item has matched, so it
                    // can serve as a placeholder row ahead of real matches.
                    if (item.Value.ToLower().Contains(query.ToLower()) || (result.Count == 0 && item.Key == -1))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
                return result;
            }
            catch
            {
                return new Dictionary<int, string>();
            }
        }

        void ItemTapped(KeyValuePair<int, string> tappedObject)
        {
            // Key -1 marks a row that cannot be chosen. Tapping it neither fills the box nor
            // raises ItemSelected.
            if (tappedObject.Key != -1)
            {
                // Setting the text raises TextChanged and refreshes the list, which the picked text
                // now hides, before ItemSelected fires.
                PickedText = tappedObject.Value;
                SearchBox.Text = tappedObject.Value;
                ItemSelected?.Invoke(this, new AutoCompleteItemSelectedEventArgs(tappedObject.Key, tappedObject.Value));
                Suggestions.SelectedItem = null;
            }
        }

        void OnTextChanged()
        {
            TextChanged?.Invoke(this, new AutoCompleteTextChangedEventArgs(SearchBox.Text));
            Refresh();
        }

        private class ListViewRow : ViewCell
        {
            public ListViewRow()
            {
                var title = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(20, 0, 0, 0),
                    TextColor = Color.Black,
                    BackgroundColor = Color.White,
                };
                // Rows bind to "Value" because the list items are KeyValuePair<int, string>
                // entries.
                title.SetBinding(Label.TextProperty, "Value");
                View = title;
            }
        }
    }

    public class AutoCompleteTextChangedEventArgs : EventArgs
    {
        public AutoCompleteTextChangedEventArgs(string newTextValue)
        {
            NewTextValue = newTextValue;
        }

        /// <summary>
        /// Gets a string value representing the new text which has been entered into the AutoCompleteTextView widget.
        /// </summary>
        /// <value>The new text value.</value>
        public string NewTextValue { get; private set; }
    }

    public class AutoCompleteItemSelectedEventArgs : EventArgs
    {
        public AutoCompleteItemSelectedEventArgs(int id, string text)
        {
            Id = id;
            Text = text;
        }

        /// <summary>
        /// Gets an Id value representing the Id of the selected item within the AutoCompleteTextView list.
        /// </summary>
        /// <value>The selected item's id.</value>
        public int Id { get; private set; }

        /// <summary>
        /// Gets a string value representing the text of the selected item within the AutoCompleteTextView list.
        /// </summary>
        /// <value>The selected item's text.</value>
        public string Text { get; private set; }
    }
}
