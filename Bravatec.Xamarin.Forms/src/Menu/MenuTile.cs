/*
 * Describes one menu tile: the view it shows, how many grid cells it spans, its config keys,
 * notification hooks, named actions and click handlers. Height and Width are clamped to at least
 * 1. Every other setter stores its value unchecked, and none raises a change notification.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuTile
    {
        /// <summary>
        /// A fresh GUID string per instance identifies the tile unless it is replaced.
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
            }
        }

        private View _content;
        public View Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        /// <summary>
        /// Values below 1 become 1, so setting 0 or -3 stores 1, while 2 stores 2. Width applies
        /// the same rule.
        /// </summary>
        private int _height = 1;
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value < 1 ? 1 : value;
            }
        }

        private int _width = 1;
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value < 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Unlike Height and Width, no lower bound is applied here, so negative values are stored
        /// as given.
        /// </summary>
        private int _margin;
        public int Margin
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

        private bool _canScroll;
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

        private bool _isButton;
        public bool IsButton
        {
            get
            {
                return _isButton;
            }
            set
            {
                _isButton = value;
            }
        }

        //TILE CONFIG
        private int? _genericConfigId;
        /// <summary>
        /// Backed by _genericConfigId; both config keys are null until set.
        /// </summary>
        public int? GenericConfigKey
        {
            get
            {
                return _genericConfigId;
            }
            set
            {
                _genericConfigId = value;
            }
        }

        private int? _positionConfigId;
        public int? PositionConfigKey
        {
            get
            {
                return _positionConfigId;
            }
            set
            {
                _positionConfigId = value;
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
            }
        }

        //Notifications
        private bool _displayNotifications;
        public bool DisplayNotifications
        {
            get
            {
                return _displayNotifications;
            }
            set
            {
                _displayNotifications = value;
            }
        }

        /// <summary>
        /// Null until assigned, so callers must check before invoking it.
        /// </summary>
        private Action<List<NotificationBubble>> _updateNotification;
        public Action<List<NotificationBubble>> UpdateNotification
        {
            get
            {
                return _updateNotification;
            }
            set
            {
                _updateNotification = value;
            }
        }

        private View _notificationView;
        public View NotificationView
        {
            get
            {
                return _notificationView;
            }
            set
            {
                _notificationView = value;
            }
        }

        /// <summary>
        /// Starts empty for each instance. Keys are plain strings, so assigning an existing key
        /// through the indexer replaces its delegate, while Add with that key throws.
        /// </summary>
        private Dictionary<string, BooleanDelegate> _actions = new Dictionary<string, BooleanDelegate>();
        public Dictionary<string, BooleanDelegate> Actions
        {
            get
            {
                return _actions;
            }
            set
            {
                _actions = value;
            }
        }

        /// <summary>
        /// Starts empty for each instance; this class never reads the list itself.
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
            }
        }

        private bool _unavailableOffline;
        public bool UnavailableOffline
        {
            get
            {
                return _unavailableOffline;
            }
            set
            {
                _unavailableOffline = value;
            }
        }

        /// <summary>
        /// Null unless set; null stays distinct from every colour, including Transparent.
        /// </summary>
        private Color? _bespokeColor;
        public Color? BespokeColor
        {
            get
            {
                return _bespokeColor;
            }
            set
            {
                _bespokeColor = value;
            }
        }
    }
}
