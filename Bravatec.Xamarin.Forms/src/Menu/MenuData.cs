/*
 * Holds the settings a tile menu page is built from: grid columns and rows, the tile list, tile
 * and page header and footer content, sidebar settings, colours, a loading view and lists of
 * handlers that take MenuEventArgs. Nearly every member is a stored value with no validation and
 * no change notification, so nothing is told when a value changes. The one piece of logic is
 * AppearEventHandlers, which builds a default handler list on first read; that handler opens a
 * password-change modal when a reset is due. Field initialisers run per instance, so each MenuData
 * gets its own collections, row definitions and placeholder views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuData : MenuBaseData
    {
        /// <summary>
        /// Defaults to the text "Menu"; the setter stores whatever it is given, including null or
        /// empty text.
        /// </summary>
        private string _title = "Menu";
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        private bool _forceMainInstance;
        public bool ForceMainInstance
        {
            get
            {
                return _forceMainInstance;
            }
            set
            {
                _forceMainInstance = value;
            }
        }

        /// <summary>
        /// Starts as an empty collection, not null; the setter swaps in a whole new collection
        /// object rather than copying entries.
        /// </summary>
        private ColumnDefinitionCollection _columns = new ColumnDefinitionCollection();
        public ColumnDefinitionCollection Columns
        {
            get
            {
                return _columns;
            }
            set
            {
                _columns = value;
            }
        }

        private RowDefinitionCollection _rows = new RowDefinitionCollection();
        public RowDefinitionCollection Rows
        {
            get
            {
                return _rows;
            }
            set
            {
                _rows = value;
            }
        }

        /// <summary>
        /// Default height for a tile row is 120 absolute units. The same RowDefinition object is
        /// returned on every read, so changing its Height changes it for every holder of that
        /// object.
        /// </summary>
        private RowDefinition _rowTemplate = new RowDefinition() { Height = new GridLength(120, GridUnitType.Absolute) };
        public RowDefinition RowTemplate
        {
            get
            {
                return _rowTemplate;
            }
            set
            {
                _rowTemplate = value;
            }
        }

        /// <summary>
        /// Thickness converts from the number, so 0 gives zero padding on all four sides.
        /// </summary>
        private Thickness _padding = 0;
        public Thickness Padding
        {
            get
            {
                return _padding;
            }
            set
            {
                _padding = value;
            }
        }

        private bool _canScroll = true;
        public bool CanScroll
        {
            get
            {
                return _canScroll;
            }
            set
            {
                _canScroll = value;
            }
        }

        //tiles
        private List<MenuTile> _tiles = new List<MenuTile>();
        /// <summary>
        /// Tiles and TilesToRender are two separate lists, each created empty per instance; nothing
        /// in this class copies one into the other.
        /// </summary>
        public List<MenuTile> Tiles
        {
            get
            {
                return _tiles;
            }
            set
            {
                _tiles = value;
            }
        }

        private bool _hasTileHeader;
        public bool HasTileHeader
        {
            get
            {
                return _hasTileHeader;
            }
            set
            {
                _hasTileHeader = value;
            }
        }

        /// <summary>
        /// Null by default, unlike TileHeader, which starts as a zero-size transparent BoxView;
        /// TileFooterRow and TileFooter follow the same pattern.
        /// </summary>
        private RowDefinition _tileHeaderRow;
        public RowDefinition TileHeaderRow
        {
            get
            {
                return _tileHeaderRow;
            }
            set
            {
                _tileHeaderRow = value;
            }
        }

        /// <summary>
        /// The placeholder is created once per MenuData, so every get returns the same view object
        /// until the setter replaces it.
        /// </summary>
        private View _tileHeader = new BoxView() { BackgroundColor = Color.Transparent, HeightRequest = 0, WidthRequest = 0 };
        public View TileHeader
        {
            get
            {
                return _tileHeader;
            }
            set
            {
                _tileHeader = value;
            }
        }

        private bool _hasTileFooter;
        public bool HasTileFooter
        {
            get
            {
                return _hasTileFooter;
            }
            set
            {
                _hasTileFooter = value;
            }
        }

        private RowDefinition _tileFooterRow;
        public RowDefinition TileFooterRow
        {
            get
            {
                return _tileFooterRow;
            }
            set
            {
                _tileFooterRow = value;
            }
        }

        private View _tileFooter = new BoxView() { BackgroundColor = Color.Transparent, HeightRequest = 0, WidthRequest = 0 };
        public View TileFooter
        {
            get
            {
                return _tileFooter;
            }
            set
            {
                _tileFooter = value;
            }
        }

        private List<MenuTile> _tilesToRender = new List<MenuTile>();
        public List<MenuTile> TilesToRender
        {
            get
            {
                return _tilesToRender;
            }
            set
            {
                _tilesToRender = value;
            }
        }

        private ImageSource _backgroundImage;
        public ImageSource BackgroundImage
        {
            get
            {
                return _backgroundImage;
            }
            set
            {
                _backgroundImage = value;
            }
        }

        //Color renderer

        private Color[] _colorPalette;
        /// <summary>
        /// Null until assigned; no default palette is provided.
        /// </summary>
        public Color[] ColorPalette
        {
            get
            {
                return _colorPalette;
            }
            set
            {
                _colorPalette = value;
            }
        }

        /// <summary>
        /// Starts with two identifier strings; the list is mutable, so callers can add to it
        /// without going through the setter.
        /// </summary>
        private List<string> _colorIdentifiers = new List<string>() { "colorView", "changed" };
        public List<string> ColorIdentifiers
        {
            get
            {
                return _colorIdentifiers;
            }
            set
            {
                _colorIdentifiers = value;
            }
        }

        //EventHandlers
        private List<EventHandler<MenuEventArgs>> _preRenderEventHandlers;
        /// <summary>
        /// Stays null until assigned; unlike AppearEventHandlers, this list and
        /// RenderCompleteEventHandlers have no lazy default, so readers must handle null.
        /// </summary>
        public List<EventHandler<MenuEventArgs>> PreRenderEventHandlers
        {
            get
            {
                return _preRenderEventHandlers;
            }
            set
            {
                _preRenderEventHandlers = value;
            }
        }

        private List<EventHandler<MenuEventArgs>> _renderCompleteEventHandlers;
        public List<EventHandler<MenuEventArgs>> RenderCompleteEventHandlers
        {
            get
            {
                return _renderCompleteEventHandlers;
            }
            set
            {
                _renderCompleteEventHandlers = value;
            }
        }

        private List<EventHandler<MenuEventArgs>> _appearEventHandlers;
        public List<EventHandler<MenuEventArgs>> AppearEventHandlers
        {
            get
            {
                // The default list is built on the first read and stored, so handlers added to the
                // returned list persist. Assigning null makes the next read rebuild the defaults,
                // which brings the reset check back.
                if (_appearEventHandlers == null)
                {
                    _appearEventHandlers = DefaultAppearHandlers();
                }

                return _appearEventHandlers;
            }
            set
            {
                _appearEventHandlers = value;
            }
        }

        /// <summary>
        /// Returns a new list holding one handler on each call. The handler acts only if MultiUser
        /// is set, its ResetPassword has a value, and either Options.ForcePasswordReset is true or
        /// ResetPassword equals 1. For example, ResetPassword 0 with ForcePasswordReset false does
        /// nothing. ResetPassword 0 with it true opens the modal. A null ResetPassword does nothing
        /// even when a reset is forced.
        /// </summary>
        private List<EventHandler<MenuEventArgs>> DefaultAppearHandlers()
        {
            return new List<EventHandler<MenuEventArgs>>()
            {
                //Check Reset
                (object sender, MenuEventArgs e) => {
                    if (e.DataManager.MultiUser != null && e.DataManager.MultiUser.ResetPassword.HasValue && (e.DataManager.Options.ForcePasswordReset || e.DataManager.MultiUser.ResetPassword == 1))
                    {
                        //Change Password unless the password reset is already open
                        if(!Application.Current.MainPage.Navigation.ModalStack.Any(p => p is ChangePasswordContainer))
                        {
                            // The duplicate check reads the modal stack of the application's main
                            // page, while the push goes through the menu's own Navigation. The
                            // returned task is not awaited, so the handler returns before the
                            // modal is shown.
                            e.Menu.Navigation.PushModalAsync(new ChangePasswordContainer(e.DataManager));
                        }
                    }
                }
            };
        }

        //Sidebar
        private MenuSidebarData _sidebarData = new MenuSidebarData();
        /// <summary>
        /// Each MenuData starts with its own MenuSidebarData carrying that class's defaults.
        /// </summary>
        public MenuSidebarData SidebarData
        {
            get
            {
                return _sidebarData;
            }
            set
            {
                _sidebarData = value;
            }
        }

        private bool _hasNavigationBar;
        public bool HasNavigationBar
        {
            get
            {
                return _hasNavigationBar;
            }
            set
            {
                _hasNavigationBar = value;
            }
        }

        //Navigation Bar Customisation
        //Hide Titles
        private bool _hideNavigationTitles = false;
        public bool HideNavigationTitles
        {
            get
            {
                return _hideNavigationTitles;
            }
            set
            {
                _hideNavigationTitles = value;
            }
        }

        //Header
        private bool _hasPageHeader;
        public bool HasPageHeader
        {
            get
            {
                return _hasPageHeader;
            }
            set
            {
                _hasPageHeader = value;
            }
        }

        /// <summary>
        /// Starts at height 0, so the header row takes no space until a height is set;
        /// PageFooterRow has the same default.
        /// </summary>
        private RowDefinition _pageHeaderRow = new RowDefinition() { Height = new GridLength(0, GridUnitType.Absolute) };
        public RowDefinition PageHeaderRow
        {
            get
            {
                return _pageHeaderRow;
            }
            set
            {
                _pageHeaderRow = value;
            }
        }

        /// <summary>
        /// Holds a parameterless generator rather than a view, so each call can build fresh
        /// content. The default builds a new zero-size transparent BoxView on every call, and
        /// PageFooterContentGenerator does the same.
        /// </summary>
        private Delegate<View> _pageHeaderContentGenerator = () => { return new BoxView() { BackgroundColor = Color.Transparent, HeightRequest = 0, WidthRequest = 0 }; };
        public Delegate<View> PageHeaderContentGenerator
        {
            get
            {
                return _pageHeaderContentGenerator;
            }
            set
            {
                _pageHeaderContentGenerator = value;
            }
        }

        private bool _showPageHeaderOnMenu;
        public bool ShowPageHeaderOnMenu
        {
            get
            {
                return _showPageHeaderOnMenu;
            }
            set
            {
                _showPageHeaderOnMenu = value;
            }
        }

        //Footer
        private bool _hasPageFooter;
        public bool HasPageFooter
        {
            get
            {
                return _hasPageFooter;
            }
            set
            {
                _hasPageFooter = value;
            }
        }

        private RowDefinition _pageFooterRow = new RowDefinition() { Height = new GridLength(0, GridUnitType.Absolute) };
        public RowDefinition PageFooterRow
        {
            get
            {
                return _pageFooterRow;
            }
            set
            {
                _pageFooterRow = value;
            }
        }

        private Delegate<View> _pageFooterContentGenerator = () => { return new BoxView() { BackgroundColor = Color.Transparent, HeightRequest = 0, WidthRequest = 0 }; };
        public Delegate<View> PageFooterContentGenerator
        {
            get
            {
                return _pageFooterContentGenerator;
            }
            set
            {
                _pageFooterContentGenerator = value;
            }
        }

        private bool _showPageFooterOnMenu;
        public bool ShowPageFooterOnMenu
        {
            get
            {
                return _showPageFooterOnMenu;
            }
            set
            {
                _showPageFooterOnMenu = value;
            }
        }

        //Render on Creation
        private bool _renderOnCreation = true;
        public bool RenderOnCreation
        {
            get
            {
                return _renderOnCreation;
            }
            set
            {
                _renderOnCreation = value;
            }
        }

        //Loading View
        private Delegate<View> _loadingViewGenerator = () =>
        {
            // The default loading view is a new white Grid on each call, with a running 36 by 36
            // black ActivityIndicator centred in it.
            return new Grid()
            {
                BackgroundColor = Color.White,
                Children =
                {
                    new ActivityIndicator() { HeightRequest = 36, WidthRequest = 36, Color = Color.Black, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, IsVisible = true, IsEnabled = true, IsRunning = true }
                }
            };
        };
        public Delegate<View> LoadingViewGenerator
        {
            get
            {
                return _loadingViewGenerator;
            }
            set
            {
                _loadingViewGenerator = value;
            }
        }

        /// <summary>
        /// Null until set; this class only stores the reference.
        /// </summary>
        private Menu _menuInstance;

        public Menu MenuInstance
        {
            get
            {
                return _menuInstance;
            }
            set
            {
                _menuInstance = value;
            }
        }

    }
}
