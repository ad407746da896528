/*
 * Describes one sidebar entry as a bindable model. Each setter stores the value and then raises a
 * property change through OnPropertyChanged from NotifyChangedProperty, so a bound cell such as
 * MenuNavigationListViewCell refreshes. The defaults give white size-13 text on a transparent
 * background, with a 2-unit white divider below.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Bravatec.Core.Models;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuSidebarItem : NotifyChangedProperty
    {
        /// <summary>
        /// Each instance gets a fresh GUID string, so tokens differ unless one is set by hand.
        /// </summary>
        private string _token = Guid.NewGuid().ToString();
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
                OnPropertyChanged(nameof(Token));
            }
        }
        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Thickness converts from 25, giving a uniform margin of 25 on every side.
        /// </summary>
        private Thickness _margin = 25;
        public Thickness Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                _margin = value;
                OnPropertyChanged(nameof(Margin));
            }
        }

        private Color _backgroundColor = Color.Transparent;
        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged(nameof(BackgroundColor));
            }
        }

        private Color _textColor = Color.White;
        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
                OnPropertyChanged(nameof(TextColor));
            }
        }

        /// <summary>
        /// Read-only and never reassigned in this class, so every item's divider is white.
        /// </summary>
        private Color _dividerColor = Color.White;
        public Color DividerColor
        {
            get
            {
                return _dividerColor;
            }
        }

        /// <summary>
        /// Matches the 2-unit starting height of the divider row in MenuNavigationListViewCell, so
        /// a bound row keeps that height unless this value is changed.
        /// </summary>
        private GridLength _dividerRow = new GridLength(2, GridUnitType.Absolute);
        public GridLength DividerRow
        {
            get
            {
                return _dividerRow;
            }
            set
            {
                _dividerRow = value;
                OnPropertyChanged(nameof(DividerRow));
            }
        }

        private int _rowSpacing;
        public int RowSpacing
        {
            get
            {
                return _rowSpacing;
            }
            set
            {
                _rowSpacing = value;
                OnPropertyChanged(nameof(RowSpacing));
            }
        }

        private int _fontSize = 13;
        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
                OnPropertyChanged(nameof(FontSize));
            }
        }

        private bool _isVisible = true;
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>
        /// Replacing the list raises a change; adding or removing handlers on the existing list
        /// does not.
        /// </summary>
        private List<EventHandler> _buttonClickEvents = new List<EventHandler>();
        public List<EventHandler> ButtonClickEvents
        {
            get
            {
                return _buttonClickEvents;
            }
            set
            {
                _buttonClickEvents = value;
                OnPropertyChanged(nameof(ButtonClickEvents));
            }
        }
    }
}
