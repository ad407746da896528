/*
 * Builds a tile menu page from a MenuData description and shares the latest page and DataManager
 * through static properties. The constructor copies MenuData's handler lists onto the page's
 * events and raises PreRender. It then either lays the page out at once or shows a loading view
 * until CreateMenuLayout is called. CreateMenuLayout puts a container grid over a background
 * image, then adds the header, tiles and footer in that order, so each takes the next row of the
 * grid it targets. Tiles are coloured from a token table in Options or from a rotating palette,
 * and RenderComplete fires once Content is set.
 */
using Xamarin.Forms;
using System;
using System.Linq;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class Menu : MenuContainerPage
    {
        private Options _options;
        private MenuData _menuData;
        private Grid _menuGrid;
        /// <summary>
        /// Position in Colors for the next palette colour. It is never reset by CreateTiles, so a
        /// second layout continues the cycle where the previous one stopped.
        /// </summary>
        private int currentColor;
        private bool _intialLoad = true;

        //Contains the full list of tiles
        public Grid tileGrid { get { return _menuGrid; } private set { _menuGrid = value; } }
        private Grid menuContainer;

        //Contains the rendered grid for the tiles
        public Grid tileGridInner;

        public Options Options { get { return _options; } }
        public MenuData MenuData { get { return _menuData; } set { _menuData = value; } }

        /// <summary>
        /// Static and overwritten by every constructed Menu, so all menus share the DataManager of
        /// the one built most recently.
        /// </summary>
        public static DataManager DataManager { get; private set; }
        public bool NetworkChanging { get; set; } = false;

        public static Menu Instance { get; private set; }
        public static Menu MostRecentMenu { get; set; }

        public Menu(MenuData menuData, DataManager dataManager) : base(true)
        {
            // The first menu built becomes Instance. A later one replaces it only when its
            // MenuData sets ForceMainInstance.
            if (Instance == null || (menuData != null && menuData.ForceMainInstance))
                Instance = this;

            DataManager = dataManager;
            _options = dataManager.Options;


            // A null menuData is swapped for a default MenuData so the rest of the constructor can
            // dereference it freely.
            _menuData = menuData == null ? new MenuData() : menuData;
            _menuData.MenuInstance = this;
            // Handlers must be attached before RaisePreRender below, or the PreRender handlers
            // supplied in MenuData would miss the event.
            RegisterEventHandlers();

            Title = _menuData.Title;

            //Set up the page's navigation hierarchy
            SetupPage(this, _options, _menuData, DataManager);
            NavigationPage.SetHasNavigationBar(this, this.MenuData.HasNavigationBar);
            RaisePreRender();

            // With RenderOnCreation off, the loading view stays as Content until a caller invokes
            // CreateMenuLayout.
            if (_menuData.RenderOnCreation)
                CreateMenuLayout();
            else
                Content = _menuData.LoadingViewGenerator();
        }

        ~Menu()
        {
            if (MostRecentMenu == this)
                MostRecentMenu = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Records this page as the most recent one before raising Appear through
            // HandleAppearing.
            MostRecentMenu = this;
            HandleAppearing();
        }

        #region Events
        public event EventHandler<MenuEventArgs> Appear;
        public event EventHandler<MenuEventArgs> PreRender;
        public event EventHandler<MenuEventArgs> RenderComplete;

        public void HandleAppearing()
        {
            OnMenuAppearing(new MenuEventArgs() { DataManager = DataManager, Menu = this, Options = Options });
            
        }

        /// <summary>
        /// Each non-null handler list is added in list order, so its handlers run in that order
        /// when the event fires.
        /// </summary>
        private void RegisterEventHandlers()
        {
            if (MenuData == null)
                return;

            if (MenuData.AppearEventHandlers != null)
            {
                foreach (EventHandler<MenuEventArgs> ev in MenuData.AppearEventHandlers)
                    Appear += ev;
            }
            if (MenuData.PreRenderEventHandlers != null)
            {
                foreach (EventHandler<MenuEventArgs> ev in MenuData.PreRenderEventHandlers)
                    PreRender += ev;
            }
            if (MenuData.RenderCompleteEventHandlers != null)
            {
                foreach (EventHandler<MenuEventArgs> ev in MenuData.RenderCompleteEventHandlers)
                    RenderComplete += ev;
            }
        }

        private void RaisePreRender()
        {
            OnPreRender(MenuEventArgs);
        }

        #endregion
        #region Create Menu

        /// <summary>
        /// Each call builds fresh grids and replaces Content, discarding the previous layout.
        /// </summary>
        public void CreateMenuLayout()
        {
            Grid grid = new Grid { RowSpacing = 0, ColumnSpacing = 0, BackgroundColor = MenuData.BackgroundColor };
            // Both the image and menuContainer sit in cell 0,0 of the outer grid, so the container
            // is drawn over the background.
            grid.Children.Add(new Image { Aspect = Aspect.AspectFill, Source = MenuData.BackgroundImage }, 0, 0);

            menuContainer = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            tileGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = 0, Margin = 0 };

            // Order matters: the header row must exist before CreateTiles adds the tile row, and
            // the footer must come last.
            CreateHeader();
            CreateTiles();
            CreateFooter();

            ScrollView sView = new ScrollView { Content = tileGrid, IsClippedToBounds = true };

            // The tile area goes to row 1 only when CreateHeader really placed a fixed header in
            // menuContainer. For example, FixedHeader true with a null Header leaves only the star
            // row, so row 0 is used.
            menuContainer.Children.Add(MenuData.CanScroll ? sView : tileGrid, 0, MenuData.FixedHeader && MenuData.HasHeader && MenuData.Header != null && MenuData.HeaderRow != null ? 1 : 0);
            grid.Children.Add(menuContainer);

            Content = grid;

            OnRender(MenuEventArgs);
        }

        #region CreateMenuLayout Sub Logic

        private void CreateHeader()
        {
            if (!MenuData.HasHeader || MenuData.Header == null || MenuData.HeaderRow == null)
                return;

            // A fixed header sits in menuContainer outside the scrolling area; otherwise it lives
            // in tileGrid and scrolls with the tiles.
            Grid parent = MenuData.FixedHeader ? menuContainer : tileGrid;
            parent.RowDefinitions.Add(MenuData.HeaderRow);
            parent.Children.Add(MenuData.Header, 0, parent.RowDefinitions.Count - 1);
            // Spans every column, or 1 when the grid defines no columns.
            Grid.SetColumnSpan(MenuData.Header, parent.ColumnDefinitions.Count == 0 ? 1 : parent.ColumnDefinitions.Count);
        }

        private Color[] Colors { get; set; }
        /// <summary>
        /// Cycles the palette: with three colours, successive reads return indexes 0, 1, 2, 0. The
        /// wrap check runs before the read, so a shorter palette on a later layout still lands in
        /// range.
        /// </summary>
        public Color NextColor
        {
            get
            {
                if (currentColor >= Colors.Count())
                    currentColor = 0;

                return Colors[currentColor++];
            }
        }

        private void CreateTiles()
        {
            // menuContainer's star row holds the tile area. tileGrid's auto row is the last row
            // when RenderContentWithinPage runs, because the footer is added afterwards.
            menuContainer.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            tileGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            // A custom View replaces the whole tile grid, so the tiles, palette and tile header
            // and footer are all skipped.
            if (MenuData.View != null)
            {
                RenderContentWithinPage(MenuData.View);
                return;
            }

            tileGridInner = new Grid()
            {
                RowSpacing = MenuData.RowSpacing,
                ColumnSpacing = MenuData.ColumnSpacing,
                Padding = MenuData.Padding,
                Margin = MenuData.Margin,
                ColumnDefinitions = MenuData.Columns,
            };

            int numViews = MenuData.TilesToRender.Count;
            int rowElements = MenuData.Columns.Count;

            // Ceiling division, e.g. 7 tiles in 3 columns gives 2 + 1 = 3 rows.
            int rows = numViews / rowElements;
            rows += numViews % rowElements == 0 ? 0 : 1;

            // The tile header takes row 0 of the inner grid, so the loop below starts at row 1 and
            // the total grows by one to keep every tile row. It is there only when all three are set.
            bool hasTileHeader = MenuData.HasTileHeader && MenuData.TileHeader != null && MenuData.TileHeaderRow != null;
            rows = hasTileHeader ? rows + 1 : rows;
            Colors = MenuData.ColorPalette;
            int renderedTiles = 0;

            AddTileGridHeader(tileGridInner);

            // Each row consumes exactly one tile per column, whatever the tiles' spans. With 7
            // tiles and 3 columns the rows hold 3, 3 and 1 tiles.
            for (int rowIndex = (hasTileHeader ? 1 : 0); rowIndex < rows; rowIndex++)
            {
                //Safe guard against overflow as it can happen when adding a blank row for the footer
                if (renderedTiles >= numViews)
                    break;

                // The same RowTemplate object is added once for every tile row.
                tileGridInner.RowDefinitions.Add(MenuData.RowTemplate);

                for (int colIndex = 0; colIndex < rowElements; colIndex++)
                {

                    MenuTile tile = MenuData.TilesToRender[renderedTiles++];
                    View view = tile.Content;

                    // This flag picks which token-to-hex table is used. Tokens are lowercased
                    // before matching, and a blank or empty match falls back to the palette.
                    if (_options.SocialMediaColorsBlue)
                    {
                        // Only Grid tiles are coloured, and only when a palette is set. This
                        // branch does not pass BespokeColor.
                        if (view is Grid && Colors != null)
                        {
                            var tokenColour = _options.kvp_SocialMediaColoursBlue.Where(f => f.Key == tile.Token.ToLower()).FirstOrDefault().Value;
                            if (!string.IsNullOrWhiteSpace(tokenColour))
                            {
                                SetColor(view, Color.FromHex(tokenColour));
                            }
                            else
                            {
                                // The palette advances only for tiles without a token colour.
                                SetColor(view, NextColor);
                            }
                            

                        }
                    }
                    else
                    {
                        if (view is Grid && Colors != null)
                        {
                            var tokenColour = _options.kvp_SocialMediaColours.Where(f => f.Key == tile.Token.ToLower()).FirstOrDefault().Value;
                            if (!string.IsNullOrWhiteSpace(tokenColour))
                            {
                                SetColor(view, Color.FromHex(tokenColour));
                            }
                            else
                            {
                                // A BespokeColor overrides the palette colour inside SetColor, but
                                // NextColor has already been read, so the cycle still advances.
                                SetColor(view, NextColor, tile.BespokeColor); 
                            }


                        }
                    }

                    if (tile.CanScroll)
                    {
                        // From here on, view is the ScrollView wrapper, so the tap recognizer and
                        // spans below apply to the wrapper.
                        view = new ScrollView { Content = view, IsClippedToBounds = true };
                    }
                    tileGridInner.Children.Add(view, colIndex, rowIndex);

                    //Add extra layer to handle button taps
                    if (tile.IsButton)
                    {
                        TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                        foreach (var clickEvent in tile.ButtonClickEvents)
                            tapGestureRecognizer.Tapped += clickEvent;

                        // Added after the tile in the same cell, so it is drawn on top and
                        // receives taps. The token makes the AutomationId unique per tile for UI
                        // automation lookup.
                        BoxView button = new BoxView { BackgroundColor = Color.Transparent, AutomationId = "Menu Tile - " + tile.Token };
                        button.GestureRecognizers.Add(tapGestureRecognizer);
                        view.GestureRecognizers.Add(tapGestureRecognizer);

                        tileGridInner.Children.Add(button, colIndex, rowIndex);
                    }
                    // The spans are set on the tile view only; the tap overlay keeps its
                    // single-cell placement.
                    Grid.SetColumnSpan(view, tile.Width);
                    Grid.SetRowSpan(view, tile.Height);

                    //Don't add any extra columns if there are no more tiles
                    if (renderedTiles >= numViews)
                        break;
                }
            }

            // Added after the loop so the tile footer takes the row after the last tile row.
            AddTileGridFooter(tileGridInner);

            RenderContentWithinPage(tileGridInner);
        }

        /// <summary>
        /// The parameter hides the tileGrid property and receives the inner grid. Because it runs
        /// before any tile row is added, the header lands in row 0.
        /// </summary>
        private void AddTileGridHeader(Grid tileGrid)
        {
            if (!MenuData.HasTileHeader || MenuData.TileHeader == null || MenuData.TileHeaderRow == null)
                return;

            tileGrid.RowDefinitions.Add(MenuData.TileHeaderRow);
            tileGrid.Children.Add(MenuData.TileHeader, 0, tileGrid.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(MenuData.TileHeader, tileGrid.ColumnDefinitions.Count);
        }

        private void AddTileGridFooter(Grid tileGrid)
        {
            if (!MenuData.HasTileFooter || MenuData.TileFooter == null || MenuData.TileFooterRow == null)
                return;

            tileGrid.RowDefinitions.Add(MenuData.TileFooterRow);
            tileGrid.Children.Add(MenuData.TileFooter, 0, tileGrid.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(MenuData.TileFooter, tileGrid.ColumnDefinitions.Count);
        }

        /// <summary>
        /// Targets tileGrid's last row, which at this point is the auto row added at the start of
        /// CreateTiles.
        /// </summary>
        private void RenderContentWithinPage(View toAdd)
        {
            View content = MenuData.CanScroll ? NonClippingScrollView(toAdd) : toAdd;

            tileGrid.Children.Add(content, 0, tileGrid.RowDefinitions.Count - 1);
        }

        private void CreateFooter()
        {
            if (!MenuData.HasFooter || MenuData.Footer == null || MenuData.FooterRow == null)
                return;

            // A fixed footer is added to menuContainer after its star row, so it stays below the
            // tile area and does not scroll.
            Grid parent = MenuData.FixedFooter ? menuContainer : tileGrid;

            parent.RowDefinitions.Add(MenuData.FooterRow);
            parent.Children.Add(MenuData.Footer, 0, parent.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(MenuData.Footer, parent.ColumnDefinitions.Count == 0 ? 1 : parent.ColumnDefinitions.Count);
        }
        #endregion
        #endregion
        #region Set Colours

        /// <summary>
        /// Walks Grid children recursively without colouring the grids themselves. A leaf is
        /// coloured only when its ClassId is listed in ColorIdentifiers, and a bespoke colour wins
        /// over the palette colour.
        /// </summary>
        private void SetColor(View view, Color color, Color? bespokeColor = null)
        {

            if (view == null)
                return;

            if (view is Grid)
            {
                foreach (View child in ((Grid)view).Children)
                    SetColor(child, color, bespokeColor);

                return;
            }


            if (!MenuData.ColorIdentifiers.Contains(view.ClassId))
                return;

            if (bespokeColor != null)
            {
                view.BackgroundColor = (Color)bespokeColor;
                return;
            }

            view.BackgroundColor = color;
        }
        #endregion
        #region Public Events

        protected virtual void OnMenuAppearing(MenuEventArgs args)
        {
            // Copying the delegate first keeps the null check and the call on the same subscriber
            // list, even if handlers change in between.
            EventHandler<MenuEventArgs> handler = Appear;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnPreRender(MenuEventArgs args)
        {
            EventHandler<MenuEventArgs> handler = PreRender;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnRender(MenuEventArgs args)
        {
            EventHandler<MenuEventArgs> handler = RenderComplete;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds a new args object on every read, so each event raise gets its own instance.
        /// </summary>
        private MenuEventArgs MenuEventArgs
        {
            get
            {
                return new MenuEventArgs()
                {
                    Menu = this,
                    DataManager = DataManager,
                    Options = Options
                };
            }
        }

        /// <summary>
        /// Turns off clipping so tile content can draw beyond the scroll view's bounds.
        /// </summary>
        private static ScrollView NonClippingScrollView(View v)
        {
            return new ScrollView { Content = v, IsClippedToBounds = false };
        }

        #endregion
    }
}
