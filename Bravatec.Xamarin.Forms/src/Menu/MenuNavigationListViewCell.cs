/*
 * Builds a sidebar row as a two-row Grid: a star-sized row holding a background box with the title
 * label over it, and a divider row holding a line. The text, colours, font size, divider height
 * and row spacing are all bound by name to the cell's BindingContext. The item therefore needs
 * Title, TextColor, FontSize, BackgroundColor, DividerColor, DividerRow and RowSpacing, as
 * MenuSidebarItem provides; that class's Margin and IsVisible are not bound here.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuNavigationListViewCell : ViewCell
    {
        public MenuNavigationListViewCell()
        {
            // 2 units here is only the starting height. The binding set below replaces it with
            // the item's DividerRow.
            RowDefinition divider = new RowDefinition() { Height = new GridLength(2, GridUnitType.Absolute) } ;
            Grid grid = new Grid()
            {
                RowDefinitions =
                        {
                            new RowDefinition(){Height = new GridLength(1, GridUnitType.Star)},
                            divider
                        },
            };

            // RowSpacing sets the gap between the content row and the divider row.
            grid.SetBinding(Grid.RowSpacingProperty, new Binding("RowSpacing"));

            divider.SetBinding(RowDefinition.HeightProperty, new Binding("DividerRow"));

            var dividerSpace = new BoxView() { BackgroundColor = Color.Transparent };
            var labelTitle = new Label()
            {
                Text = "",
                TextColor = Color.White,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 13
            };

            var dividerLine = new BoxView() { BackgroundColor = Color.White };

            labelTitle.SetBinding(Label.TextProperty, new Binding("Title"));
            labelTitle.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            labelTitle.SetBinding(Label.FontSizeProperty, new Binding("FontSize"));
            labelTitle.SetBinding(Label.BackgroundColorProperty, new Binding("BackgroundColor"));

            dividerSpace.SetBinding(BoxView.BackgroundColorProperty, new Binding("BackgroundColor"));
            dividerLine.SetBinding(BoxView.BackgroundColorProperty, new Binding("DividerColor"));

            // The box and the label share cell (0,0). The label is added second, so it draws over
            // the box, which fills the row with the item's background colour.
            grid.Children.Add(dividerSpace, 0, 0);
            grid.Children.Add(labelTitle, 0, 0);
            grid.Children.Add(dividerLine, 0, 1);

            View = grid;
        }
    }
}
