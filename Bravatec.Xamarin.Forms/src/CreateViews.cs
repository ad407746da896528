/*
 * Builds Xamarin.Forms views and plain data types used with them. ListViewRowTextStartAndEnd lays
 * out its whole row in the constructor and takes all shown values through bindings, so each row's
 * BindingContext must supply the named paths. HPCCMobileSiteHierarchyStatsQueryResult backs each
 * long-named property with a short-named field. CustomMapTest is a Map that also keeps its
 * starting span and a route list.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Newtonsoft.Json;

namespace Bravatec.Xamarin.Forms
{
    public class ListViewRowTextStartAndEnd : ViewCell
    {
        public ListViewRowTextStartAndEnd()
        {
            // The start label gets the star column, so it takes the width the auto-sized end label
            // leaves and is truncated in the middle when it does not fit.
            Label startLabel = new Label
            {
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 13,
                LineBreakMode = LineBreakMode.MiddleTruncation,
            };
            startLabel.SetBinding(Label.TextProperty, "StartText");
            // Both labels bind TextColor to TextColour, so one value colours both texts; Black is
            // only the starting value.
            startLabel.SetBinding(Label.TextColorProperty, "TextColour");

            Label endLabel = new Label
            {
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 13,
                LineBreakMode = LineBreakMode.MiddleTruncation,
            };
            endLabel.SetBinding(Label.TextProperty, "EndText");
            endLabel.SetBinding(Label.TextColorProperty, "TextColour");



            Grid grid = new Grid();

            grid.HorizontalOptions = LayoutOptions.FillAndExpand;
            grid.VerticalOptions = LayoutOptions.Center;
            grid.RowSpacing = 0;
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });

            grid.Children.Add(startLabel);
            grid.Children.Add(endLabel, 1, 0);

            BoxView LeftBox = new BoxView
            {
                WidthRequest = 10,
                BackgroundColor = Color.Transparent,
            };


            BoxView RightBox = new BoxView
            {
                WidthRequest = 10,
                BackgroundColor = Color.Transparent,
            };



            var stacklayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                     {
                            LeftBox,
                            grid,
                            RightBox
                            }
                };
            stacklayout.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColour");


            var outerGrid = new Grid();
            // Row 0 is a fixed 40 units for the content; row 1 takes its height from the Spacing
            // path, leaving a bound gap below each row's content.
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            var rowdef = new RowDefinition();
            rowdef.SetBinding(RowDefinition.HeightProperty, "Spacing");
            outerGrid.RowDefinitions.Add(rowdef);

            outerGrid.Children.Add(stacklayout);

            // Added with no row, the divider shares row 0 with the content; with height 1 and End
            // alignment it draws as a line along the bottom of the 40-unit row, on top of the
            // stack added before it.
            BoxView divider = new BoxView()
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End


            };

            divider.SetBinding(VisualElement.BackgroundColorProperty, "DividerColour");
            outerGrid.Children.Add(divider);


            View = outerGrid;

        }
    }

    public class CheckCourseHasOnlineCertificateResult
    {
        public int HasOnlineCertificate;
    }

    /// <summary>
    /// Adds nothing to Picker; the empty constructor only runs the base one, as do the constructors
    /// of BackgroundButton and BackgroundButtonLabel below.
    /// </summary>
    public class NewPicker : Picker
    {
        public NewPicker()
        {


        }
    }

    public class BackgroundButton : Button
    {
        public BackgroundButton()
        {

        }
    }

    public class BackgroundButtonLabel : Label
    {
        public BackgroundButtonLabel()
        {

        }
    }




    /// <summary>
    /// Each short field and its long-named property share one storage, so JSON with either key
    /// fills the same value, and Newtonsoft writes each value under both names when serializing.
    /// </summary>
    public class HPCCMobileSiteHierarchyStatsQueryResult
    {

        [JsonProperty("c1")]
        public string c1;

        [JsonProperty("Sitename")]
        public string Sitename
        {
            get
            {

                // A null c1 reads back as an empty string, though the field itself can still hold
                // null.
                if (c1 == null)
                {
                    return "";
                }
                return c1;
            }
            set
            {
                this.c1 = value;
            }
        }


        [JsonProperty("c5")]
        public int c5;

        [JsonProperty("TotalCourses")]
        public int TotalCourses
        {
            get
            {   
                return c5;
            }
            set
            {
                this.c5 = value;
            }
        }

        [JsonProperty("c6")]
        public double c6;

        [JsonProperty("CompletePercentage")]
        public double CompletePercentage
        {
            get
            {
                return c6;
            }
            set
            {
                this.c6 = value;
            }
        }


        [JsonProperty("c7")]
        public double c7;

        [JsonProperty("FailPercentage")]
        public double FailPercentage
        {
            get
            {
                return c7;
            }
            set
            {
                this.c7 = value;
            }
        }

        [JsonProperty("c8")]
        public double c8;

        [JsonProperty("PartCompletePercentage")]
        public double PartCompletePercentage
        {
            get
            {
                return c8;
            }
            set
            {
                this.c8 = value;
            }
        }

        [JsonProperty("c9")]
        public double c9;

        [JsonProperty("NotStartedPercentage")]
        public double NotStartedPercentage
        {
            get
            {
                return c9;
            }
            set
            {
                this.c9 = value;
            }
        }

    }


    public class CustomMapTest : Map
    {
        public List<CustomCoords> RouteCoordinates { get; set; }
        public CustomCoords Coords { get; set; }

        public MapSpan Span;

        public CustomMapTest(MapSpan span)
                : base(span)
        {
            // RouteCoordinates starts empty and Coords starts null; Span keeps the same MapSpan
            // passed to the base constructor.
            RouteCoordinates = new List<CustomCoords>();
            Span = span;
        }
    }

    public class CustomCoords
    {
        public double Lat { get; set; }
        public double Long { get; set; }
    }
}
