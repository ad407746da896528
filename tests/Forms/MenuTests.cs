using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Forms.Menu;
using StandIn.Android;
using Tests.Helpers;
using Xamarin.Forms;
using Xunit;
using static Tests.Forms.FormsSupport;
using static Tests.Helpers.Wait;
using AppMenu = Bravatec.Xamarin.Forms.Menu.Menu;
using MenuContainerPage = Bravatec.Xamarin.Forms.Menu.MenuContainerPage;

namespace Tests.Forms
{
    public class MenuTests
    {
        /// <summary>
        /// The cast holds only once StartMainActivity has loaded the app; before that it fails.
        /// </summary>
        static NavigationPage Nav => (NavigationPage)Application.Current.MainPage;

        /// <summary>
        /// Reads the options of whichever DataManager is installed at that moment, which is the
        /// app's own until a Menu is constructed with another one.
        /// </summary>
        static Options AppOptions => AppMenu.DataManager.Options;

        /// <summary>
        /// The tile's content is a Grid whose first child is the BoxView that ColourOf reads. The
        /// click handler records the token only when a list is passed; with taps null it does
        /// nothing.
        /// </summary>
        static MenuTile Tile(string token, List<string> taps = null) => new MenuTile
        {
            Token = token,
            IsButton = true,
            Content = new Grid { Children = { new BoxView { ClassId = "colorView" } } },
            ButtonClickEvents = { (s, e) => taps?.Add(token) },
        };

        /// <summary>
        /// The tiles fill these two columns row by row, as the positions asserted in the first test
        /// show.
        /// </summary>
        static MenuData TwoColumns(params MenuTile[] tiles)
        {
            var data = new MenuData { Tiles = tiles.ToList() };
            data.Columns.Add(new ColumnDefinition());
            data.Columns.Add(new ColumnDefinition());
            return data;
        }

        /// <summary>
        /// This works only for tiles built by Tile, whose content is a Grid with the colour view
        /// first.
        /// </summary>
        static Color ColourOf(MenuTile tile) => ((Grid)tile.Content).Children[0].BackgroundColor;

        // J19
        [Fact]
        public void TheMenuLaysOutTheGrantedTilesInColumnsWithThePaletteAndATapFiresTheTile()
        {
            TestPlatform.StartMainActivity();
            var taps = new List<string>();
            var tiles = new[] { Tile("a", taps), Tile("b", taps), Tile("c", taps), Tile("d", taps) };
            // The user has a row for key 5 with value "1", so b stays. There is no row for key 6,
            // so c is dropped. Tiles a and d carry no key and stay.
            tiles[1].GenericConfigKey = 5;
            tiles[2].GenericConfigKey = 6;
            var data = TwoColumns(tiles);
            data.ColorPalette = new[] { Color.Red, Color.Green };
            var dataManager = new DataManager(AppOptions)
            {
                MultiUser = new MultiUser { GenericConfiguration = new List<Generic_Configuration> { new Generic_Configuration { Generic_Configuration_Key_Id = 5, Value = "1" } } },
            };

            // The constructor alone filters the tiles and installs this DataManager as the static
            // one.
            var menu = new AppMenu(data, dataManager);
            Nav.PushAsync(menu);

            Assert.Same(dataManager, AppMenu.DataManager);
            Assert.Equal(new[] { "a", "b", "d" }, data.TilesToRender.Select(t => t.Token));
            var grid = menu.tileGridInner;
            // Three rendered tiles in two columns need two rows.
            Assert.Equal(2, grid.RowDefinitions.Count);
            // Positions follow the index in TilesToRender: a is 0 at (0,0), b is 1 at (1,0), and d
            // is 2 at (0,1), the start of the second row.
            Assert.Equal((0, 0), (Grid.GetColumn(tiles[0].Content), Grid.GetRow(tiles[0].Content)));
            Assert.Equal((1, 0), (Grid.GetColumn(tiles[1].Content), Grid.GetRow(tiles[1].Content)));
            Assert.Equal((0, 1), (Grid.GetColumn(tiles[3].Content), Grid.GetRow(tiles[3].Content)));
            // The palette repeats by rendered index, not by index in Tiles: indices 0, 1 and 2
            // over two colours give Red, Green, Red, and the dropped c shifts nothing.
            Assert.Equal(new[] { Color.Red, Color.Green, Color.Red }, new[] { ColourOf(tiles[0]), ColourOf(tiles[1]), ColourOf(tiles[3]) });

            // The tap target is a BoxView overlay in the grid, found by the AutomationId "Menu
            // Tile - " plus the token, not the tile's own content. Tapping it fires only b's
            // handler.
            var overlay = grid.Children.OfType<BoxView>().Single(b => b.AutomationId == "Menu Tile - b");
            ((TapGestureRecognizer)overlay.GestureRecognizers.Single()).SendTapped(overlay);
            Assert.Equal(new[] { "b" }, taps);
        }

        // B2: the user's rows for GenericConfigKey (value "1", or "coming soon" keeps it), the
        // position's rows for PositionConfigKey; values trimmed and compared ignoring case.
        [Theory]
        [InlineData(false, " 1 ", true)]
        [InlineData(false, "0", false)]
        [InlineData(false, " Coming SOON", true)]
        [InlineData(false, null, false)]
        [InlineData(true, "1 ", true)]
        [InlineData(true, "0", false)]
        [InlineData(true, null, false)]
        public void ConfigKeysDecideWhichTilesStay(bool byPosition, string value, bool kept)
        {
            TestPlatform.StartMainActivity();
            var tile = Tile("t");
            // The same key 7 goes on either property, so only the source of the rows differs
            // between cases.
            if (byPosition) tile.PositionConfigKey = 7; else tile.GenericConfigKey = 7;
            // A null value means the user has no row list at all. The extra row with key 8 shows
            // that rows for other keys are ignored.
            var rows = value == null ? null : new List<Generic_Configuration>
            {
                new Generic_Configuration { Generic_Configuration_Key_Id = 8, Value = "1" },
                new Generic_Configuration { Generic_Configuration_Key_Id = 7, Value = value },
            };
            var user = byPosition ? new MultiUser { GenericConfigurationPosition = rows } : new MultiUser { GenericConfiguration = rows };
            var data = TwoColumns(tile);

            // Constructing the menu is enough to compute TilesToRender; the page is never pushed.
            new AppMenu(data, new DataManager(AppOptions) { MultiUser = user });

            Assert.Equal(kept, data.TilesToRender.Contains(tile));
        }

        // J23
        [Fact]
        public void AUserWhoMustResetGetsTheResetModalOnceWithItsNotice()
        {
            TestPlatform.StartMainActivity();
            var menu = (AppMenu)Nav.CurrentPage;
            // ResetPassword 1 marks a user who must change their password.
            AppMenu.DataManager.MultiUser = new MultiUser { MultiUserId = 102, UserName = "bob", ResetPassword = 1 };

            // Two disappear and appear cycles with only one modal on the stack show that the reset
            // is pushed once, not on every appearance.
            menu.SendDisappearing();
            menu.SendAppearing();
            menu.SendDisappearing();
            menu.SendAppearing();

            var modal = Assert.IsType<ChangePasswordContainer>(Assert.Single(Nav.Navigation.ModalStack));
            Assert.IsType<ChangePassword>(modal.CurrentPage);
            // The notice is raised on the ChangePassword page inside the modal, not on the menu.
            Assert.Contains(Records.Alerts, a => a.Page == modal.CurrentPage && a.Title == "Notice" && a.Message.StartsWith("You are required to change your password"));
        }

        [Fact]
        public void AForcedResetBlocksBackAndClosesOnceThePasswordIsChanged()
        {
            using var backend = new BackendScope();
            TestPlatform.StartMainActivity();
            var bob = new MultiUser { MultiUserId = 102, UserName = "bob", ResetPassword = 1 };
            AppMenu.DataManager.MultiUser = bob;
            AppMenu.DataManager.SessionId = "session-bob";
            var menu = (AppMenu)Nav.CurrentPage;
            menu.SendDisappearing();
            menu.SendAppearing();
            var page = (ChangePassword)((NavigationPage)Nav.Navigation.ModalStack.Single()).CurrentPage;
            // The entries are filled with the temporary password, then the chosen one twice.
            var entries = Find<Entry>(page).ToList();
            (entries[0].Text, entries[1].Text, entries[2].Text) = ("Temporary-102", "Chosen-102", "Chosen-102");

            // Back returns true, meaning it was handled, so a forced reset cannot be left that
            // way.
            Assert.True(page.SendBackButtonPressed());
            Find<Button>(page).Single().SendClicked();

            // The change completes asynchronously, so the test polls for up to 10 s until the
            // modal closes.
            Assert.True(WaitFor(() => !Nav.Navigation.ModalStack.Any()));
            // A successful change clears the flag locally, and the backend stores the new
            // password.
            Assert.Null(bob.ResetPassword);
            Assert.Equal("Chosen-102", backend.Server.User("bob").Password);
        }

        [Theory]
        [InlineData(null, true, false)]
        [InlineData(0, true, true)]
        [InlineData(0, false, false)]
        public void TheResetFollowsResetPasswordAndTheForceOption(int? resetPassword, bool force, bool pushed)
        {
            // With null, no modal appears even when forced. With 0, the modal appears only when
            // ForcePasswordReset is set. Value 1 pushes it in the earlier tests without setting
            // the option.
            TestPlatform.StartMainActivity();
            var menu = (AppMenu)Nav.CurrentPage;
            AppMenu.DataManager.MultiUser = new MultiUser { ResetPassword = resetPassword };
            AppMenu.DataManager.Options.ForcePasswordReset = force;

            menu.SendDisappearing();
            menu.SendAppearing();

            Assert.Equal(pushed, Nav.Navigation.ModalStack.Any());
        }

        // J25
        [Fact]
        public void TheSidebarShowsThePagesFilteredItemsOpensFromTheToolbarAndClosesOnATap()
        {
            TestPlatform.StartMainActivity();
            var events = new List<string>();
            var clicks = new List<string>();
            var data = TwoColumns(Tile("a"), Tile("b"));
            // The user lacks key 9, so tile b is filtered; sidebar item b is also marked not
            // visible.
            data.Tiles[1].GenericConfigKey = 9;
            data.SidebarData = new MenuSidebarData
            {
                Items = new List<MenuSidebarItem>
                {
                    new MenuSidebarItem { Token = "a", Title = "A", ButtonClickEvents = new List<EventHandler> { (s, e) => clicks.Add("a") } },
                    new MenuSidebarItem { Token = "b", Title = "B", IsVisible = false },
                },
                PreRenderEventHandlers = new List<EventHandler<SidebarEventArgs>> { (s, e) => events.Add("pre " + (e.CurrentPage is AppMenu)) },
                RenderCompleteEventHandlers = new List<EventHandler<SidebarEventArgs>> { (s, e) => events.Add("done " + (e.DataManager == AppMenu.DataManager)) },
            };
            // The fresh Options holds a different MenuData, showing that the sidebar comes from
            // the page's own data.
            var options = new Options();
            Assert.NotSame(data, options.MenuData);

            var menu = new AppMenu(data, new DataManager(options) { MultiUser = new MultiUser() });
            Nav.PushAsync(menu);
            var sidebar = Assert.IsType<MenuSidebar>(menu.SlideMenu);
            var list = Find<ListView>(sidebar).Single();

            // Each handler runs once and in order: pre-render sees the menu as the current page,
            // and render-complete gets the installed DataManager.
            Assert.Equal(new[] { "pre True", "done True" }, events);
            Assert.Equal(new[] { "a" }, ((IEnumerable<MenuSidebarItem>)list.ItemsSource).Select(i => i.Token));
            var toolbar = (IMenuItemController)menu.ToolbarItems.Single();
            // The single toolbar item toggles the sidebar open and shut.
            toolbar.Activate();
            Assert.True(sidebar.IsShown);
            toolbar.Activate();
            Assert.False(sidebar.IsShown);

            toolbar.Activate();
            // Tapping a row runs that item's click handlers and closes the sidebar.
            list.NotifyRowTapped(0, null);
            Assert.Equal(new[] { "a" }, clicks);
            Assert.False(sidebar.IsShown);
        }

        [Fact]
        public void APageWithoutSidebarDataIsSetUpWithoutASidebar()
        {
            TestPlatform.StartMainActivity();
            var data = TwoColumns(Tile("a"));
            data.SidebarData = null;

            var menu = new AppMenu(data, new DataManager(AppOptions) { MultiUser = new MultiUser() });

            // Tiles still render when there is no sidebar; SlideMenu simply stays null.
            Assert.Equal(new[] { "a" }, data.TilesToRender.Select(t => t.Token));
            Assert.Null(menu.SlideMenu);
        }

        // J26
        [Fact]
        public async Task ABasePageWrapsItsContentAndAnActiveNoticeAsksBeforeLeaving()
        {
            TestPlatform.StartMainActivity();
            // Header and footer settings live on the app's shared MenuData, not on the page.
            var appData = AppMenu.DataManager.Options.MenuData;
            var header = new Label { Text = "header" };
            var footer = new Label { Text = "footer" };
            appData.HasPageHeader = appData.HasPageFooter = true;
            appData.PageHeaderRow = new RowDefinition { Height = 40 };
            appData.PageFooterRow = new RowDefinition { Height = 30 };
            appData.PageHeaderContentGenerator = () => header;
            appData.PageFooterContentGenerator = () => footer;
            var body = new Label { Text = "body" };
            var page = new MenuContainerPage { Content = body };
            page.PreNavigationNotice.Active = true;
            await Nav.PushAsync(page);

            // The page wraps its content in a Grid with the header in row 0, the body in row 1 and
            // the footer in row 2.
            var wrapper = Assert.IsType<Grid>(page.BaseContent);
            Assert.Equal(new View[] { header, body, footer }, wrapper.Children);
            Assert.Equal(new[] { 0, 1, 2 }, wrapper.Children.Select(Grid.GetRow));
            Assert.Equal(3, wrapper.RowDefinitions.Count);

            // The preset answer confirms the alert titled "Notice", so the page is left.
            DeviceState.AlertAnswers["Notice"] = true;
            // Back is handled (returns true) while the alert is shown; the pop follows only after
            // the confirm, which is why the test then waits for the menu.
            Assert.True(page.SendBackButtonPressed());
            Assert.Contains(Records.Alerts, a => a.Page == page && a.Message == "Are you sure you want to leave this page?" && a.Accept == "Confirm" && a.Cancel == "Cancel");
            Assert.True(WaitFor(() => Nav.CurrentPage is AppMenu));
        }

        [Fact]
        public void ABackButtonHandlerComesBeforeTheNotice()
        {
            TestPlatform.StartMainActivity();
            // A handler that returns true consumes the back press before the notice is checked, so
            // no alert is recorded.
            var page = new MenuContainerPage { BackButtonHandler = () => true };
            page.PreNavigationNotice.Active = true;
            Nav.PushAsync(page);

            Assert.True(page.SendBackButtonPressed());
            Assert.Empty(Records.Alerts);
        }
    }
}
