/*
 * Builds a list row cell with a checkbox in a fixed 40-unit column and, beside it, a horizontal
 * stack holding a spacer and a grid with the title label. Text, colours and the checkbox tap
 * command come from bindings on the cell's BindingContext. The bound item therefore supplies
 * TitleText, TextColour, BackgroundColour, DividerColour and an OnCheck command. RowStack stays
 * reachable through a public property after construction.
 */
namespace Bravatec.Xamarin.Forms
{
    using global::Xamarin.Forms;
    using Bravatec.Xamarin.Forms.Controls;

    /// <summary>
    /// ViewCell for multi select which includes a checkbox for display within a list view
    /// </summary>
    public class ListViewRowMultiSelect : ViewCell
    {
        #region Binding Properties
        public Command OnCheck { get; set; }

        public Command OnUncheck { get; set; }

        /// <summary>
        /// Exposed so code holding the cell can reach the row's text stack; its background colour
        /// is bound to BackgroundColour in the constructor.
        /// </summary>
        public StackLayout RowStack { get; set; }
        #endregion

        #region Methods
        public ListViewRowMultiSelect()
        {
            // Its colour is also bound to TextColour below, and TailTruncation keeps long titles
            // on one line with an ellipsis.
            var Label_Title = new Label
            {
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 13,
                LineBreakMode = LineBreakMode.TailTruncation
            };

            Label_Title.SetBinding(Label.TextProperty, "TitleText");
            Label_Title.SetBinding(Label.TextColorProperty, "TextColour");

            var Label_Description = new Label
            {
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 10,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // On Android the description is one point smaller: 9 instead of 10.
            if (Device.RuntimePlatform == Device.Android)
            {
                Label_Description.FontSize = 9;
            }
            Label_Description.SetBinding(Label.TextProperty, "DescriptionText");
            Label_Description.SetBinding(Label.TextColorProperty, "TextColour");

            // A single Auto row, so the grid is as tall as its tallest child.
            var Grid_Texts = new Grid
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                RowSpacing = 0,
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                }
            };

            // Added without coordinates, so the title sits in column 0, row 0.
            Grid_Texts.Children.Add(Label_Title);

            // A 10-unit transparent spacer that indents the text from the checkbox column.
            var BoxView_Padding = new BoxView
            {
                WidthRequest = 10,
                BackgroundColor = Color.Transparent,
            };

            RowStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    BoxView_Padding,
                    Grid_Texts
                }
            };

            RowStack.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColour");

            // 30 by 30, which fits inside the 40-unit first column with 10 units to spare.
            var Checkbox_Main = new Checkbox { HeightRequest = 30, WidthRequest = 30, IsEnabled = true };

            // Column 0 is a fixed 40 units for the checkbox and column 1 takes the rest of the
            // width for RowStack.
            var G_Main = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(40, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                }
            };

            G_Main.Children.Add(Checkbox_Main, 0, 0);
            G_Main.Children.Add(RowStack, 1, 0);

            var BoxView_Divider = new BoxView
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
            };
            BoxView_Divider.SetBinding(BoxView.BackgroundColorProperty, "DividerColour");
            // Added without a position, so it sits in column 0, row 0, under the checkbox, and is
            // aligned to the bottom edge.
            G_Main.Children.Add(BoxView_Divider);

            this.View = G_Main;

            TapGestureRecognizer Tap_Check = new TapGestureRecognizer();
            Checkbox_Main.GestureRecognizers.Add(Tap_Check);
            // Tapping the checkbox runs the command that the binding context exposes as OnCheck,
            // and no parameter is bound.
            Tap_Check.SetBinding(TapGestureRecognizer.CommandProperty, "OnCheck");
        }
        #endregion
    }
}
