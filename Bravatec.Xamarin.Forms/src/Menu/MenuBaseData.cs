/*
 * Holds layout settings for a menu view: background colour, margin, grid spacing, an optional
 * header and footer with their row definitions and fixed flags, and a main view. Each property is
 * a plain read-write wrapper over a private field with no validation or change notification, so
 * changing a value after a layout has been built from it does not alter that layout. The
 * constructor sets a colour, a margin and invisible header and footer placeholders; everything
 * else starts at its type default.
 */
using Xamarin.Forms;
using System.Net.Http;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuBaseData
    {
        Color _backgroundColor;
        Thickness _margin;
        /// <summary>
        /// Column and row spacing are not set by the constructor, so both start at 0.
        /// </summary>
        int _columnSpacing;
        int _rowSpacing;
        /// <summary>
        /// The has and fixed flags for header and footer all default to false.
        /// </summary>
        bool _hasHeader;
        bool _fixedHeader;
        /// <summary>
        /// Not assigned by the constructor, so HeaderRow, and FooterRow likewise, stays null until
        /// a caller sets it.
        /// </summary>
        RowDefinition _headerRow;
        View _header;

        bool _hasFooter;
        bool _fixedFooter;
        RowDefinition _footerRow;
        View _footer;

        /// <summary>
        /// No default is supplied, so View is null until assigned.
        /// </summary>
        View _view;

        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }

            set
            {
                _backgroundColor = value;
            }
        }

        public Thickness Margin
        {
            get
            {
                return _margin;
            }

            set
            {
                _margin = value;
            }
        }

        public int ColumnSpacing
        {
            get
            {
                return _columnSpacing;
            }

            set
            {
                _columnSpacing = value;
            }
        }

        public int RowSpacing
        {
            get
            {
                return _rowSpacing;
            }

            set
            {
                _rowSpacing = value;
            }
        }

        public bool HasHeader
        {
            get
            {
                return _hasHeader;
            }

            set
            {
                _hasHeader = value;
            }
        }

        public bool FixedHeader
        {
            get
            {
                return _fixedHeader;
            }

            set
            {
                _fixedHeader = value;
            }
        }

        public RowDefinition HeaderRow
        {
            get
            {
                return _headerRow;
            }

            set
            {
                _headerRow = value;
            }
        }

        public View Header
        {
            get
            {
                return _header;
            }

            set
            {
                _header = value;
            }
        }

        public bool HasFooter
        {
            get
            {
                return _hasFooter;
            }

            set
            {
                _hasFooter = value;
            }
        }

        public bool FixedFooter
        {
            get
            {
                return _fixedFooter;
            }

            set
            {
                _fixedFooter = value;
            }
        }

        public RowDefinition FooterRow
        {
            get
            {
                return _footerRow;
            }

            set
            {
                _footerRow = value;
            }
        }

        public View Footer
        {
            get
            {
                return _footer;
            }

            set
            {
                _footer = value;
            }
        }

        public View View
        {
            get
            {
                return _view;
            }

            set
            {
                _view = value;
            }
        }

        public MenuBaseData()
        {
            // Color.FromHex accepts the hex string without a leading '#'.
            _backgroundColor = Color.FromHex("103D51");
            // Thickness(15, 0) sets 15 units on the left and right and 0 on the top and bottom.
            _margin = new Thickness(15, 0);

            // Header starts as a transparent zero-size BoxView, so reading it yields a view rather
            // than null until a caller sets something else.
            _header = new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 0, WidthRequest = 0 };

            // Footer gets its own placeholder instance because a Xamarin.Forms view can have only
            // one parent, so the two could not share one BoxView in a layout.
            _footer = new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 0, WidthRequest = 0 };
        }
    }
}
