/*
 * Builds one list row cell: a three-column grid with a marker bar, a title and a date, a divider
 * line along the bottom and a destructive context action. The constructor only lays out controls.
 * Every text, colour, visibility and command comes from bindings on the cell's BindingContext, so
 * the bound item must expose each named property.
 */
namespace Bravatec.Xamarin.Forms
{
    using global::Xamarin.Forms;
    /// <summary>
    /// Used for when we need to attach the custom objects to a listview, builds a generic list view we can use of the object
    /// </summary>
    public class ListViewAppraisals : ViewCell
    {
        #region Methods
        public ListViewAppraisals()
        {
            // Column 0 is a fixed 30 units for the marker and column 2 sizes itself to the date;
            // column 1 is the only star column, so it takes all the remaining width and its factor
            // of 2 has no effect.
            Grid G_Row = new Grid
            {
                HeightRequest = 50,
                Padding = 0,
                ColumnSpacing = 3,
                ColumnDefinitions =
                {
                    new ColumnDefinition{ Width = new GridLength(30, GridUnitType.Absolute) },
                    new ColumnDefinition{ Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Auto) },
                },
            };
            G_Row.SetBinding(VisualElement.BackgroundColorProperty,"GridBackgroundColour");

            var BoxView_Check = new BoxView
            {
                WidthRequest    = 18,
                HeightRequest   = 50,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
            };
            BoxView_Check.SetBinding(VisualElement.IsVisibleProperty, "OrangeHintOn");
            BoxView_Check.SetBinding(VisualElement.BackgroundColorProperty, "PrimaryBackgroundColour");

            // Added without coordinates, so it lands in column 0, row 0; its 18-unit width and
            // Start option leave the rest of the 30-unit column empty.
            G_Row.Children.Add(BoxView_Check);

            var Label_Title = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 13,
            };
            Label_Title.SetBinding(ClassIdProperty, "AppraisalAssignClassId");
            Label_Title.SetBinding(Label.TextColorProperty, "DarkTextColour");
            Label_Title.SetBinding(Label.TextProperty, "TitleText");
            // Left 1, right 2, top 0, bottom 1: the title occupies column 1 only.
            G_Row.Children.Add(Label_Title, 1, 2, 0, 1);

            var Label_Date = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 13,
                Margin = new Thickness(0, 0, 2, 0),
            };
            Label_Date.SetBinding(Label.TextProperty, "AssignDateText");
            Label_Date.SetBinding(Label.TextColorProperty, "DarkTextColour");

            // Column 2, row 0 is the Auto column, so the date's width decides how much room the
            // title gets.
            G_Row.Children.Add(Label_Date, 2, 0);

            var BoxView_Divider = new BoxView
            {
                BackgroundColor = Color.DarkGray,
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // Spanning all three columns and aligned End, the 1-unit divider runs along the bottom
            // of the 50-unit row, on top of the other children.
            Grid.SetColumnSpan(BoxView_Divider, 3);
            BoxView_Divider.SetBinding(VisualElement.IsVisibleProperty, "LoungersOn");
            G_Row.Children.Add(BoxView_Divider);

            // The menu item binds the same AppraisalAssignClassId as the title, so it identifies the
            // row's item once the binding context is applied.
            var Action_Archive = new MenuItem
            {
                IsDestructive = true
            };
            Action_Archive.SetBinding(ClassIdProperty, "AppraisalAssignClassId");
            Action_Archive.SetBinding(MenuItem.TextProperty, "ArchiveRestore");
            // Tapping the action runs the item's ArchiveItem command; no CommandParameter is
            // bound, so the command receives null.
            Action_Archive.SetBinding(MenuItem.CommandProperty, "ArchiveItem");

            ContextActions.Add(Action_Archive);

            this.View = G_Row;
        }
        #endregion
    }
}
