/*
 * Builds a list row for a dated event: a calendar icon, the day and start date stacked in bold and
 * small text, and a status image. Everything except the icon comes from the binding context. A
 * one-unit divider along the bottom takes its colour from DividerColour.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class ListViewDate : ViewCell
    {
        public ListViewDate()
        {
            Grid MainGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            Grid grid = new Grid
            {
                RowSpacing = 0,

                Padding = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // From left to right, the columns hold the 30-wide calendar icon, the star-sized text
            // stack, a 5-wide gap and the 30-wide status image. Children are placed by column
            // index below, and the gap column stays empty.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Absolute) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) });

            var stackLayout = new StackLayout()
            {
                Margin = 0,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Vertical
            };

            Label DayLabel = new Label()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 13,
                LineBreakMode = LineBreakMode.MiddleTruncation,
                FontAttributes = FontAttributes.Bold

            };

            DayLabel.SetBinding(Label.TextColorProperty, "TextColour");
            DayLabel.SetBinding(Label.TextProperty, "Day");

            Label StartDateLabel = new Label()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 11,
                LineBreakMode = LineBreakMode.MiddleTruncation,
            };

            StartDateLabel.SetBinding(Label.TextColorProperty, "TextColour");
            StartDateLabel.SetBinding(Label.TextProperty, "StartDate");



            stackLayout.Children.Add(DayLabel);
            stackLayout.Children.Add(StartDateLabel);

            Image oImage = new Image()
            {
                HeightRequest = 15,
                WidthRequest = 15
            };
            // The status image source comes from the CurrentEventStatus path and is requested at
            // 15 by 15.
            oImage.SetBinding(Image.SourceProperty, "CurrentEventStatus");

            // The calendar icon is an embedded resource loaded through FFImageLoading and decoded
            // at the view's size rather than at full resolution.
            CachedImage cachedimage = new CachedImage()
            {
                Source = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.calanderEvent.png"),
                DownsampleToViewSize = true,
            };


            grid.Children.Add(oImage, 3, 0);
            grid.Children.Add(stackLayout, 1, 0);
            grid.Children.Add(cachedimage, 0, 0);

            MainGrid.Children.Add(grid);
            var OutlineBox = new BoxView
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End
            };
            OutlineBox.SetBinding(VisualElement.BackgroundColorProperty, "DividerColour");
            // The divider and the grid share MainGrid's single cell, and the divider, added last,
            // draws over the bottom edge of the grid.
            MainGrid.Children.Add(OutlineBox);


            // Only the inner grid gets the bound BackgroundColour, so its padding is coloured but
            // MainGrid itself is not.
            grid.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColour");

            View = MainGrid;
        }
    }
}
