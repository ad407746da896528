/*
 * Holds the settings for the menu sidebar: whether it is enabled, its row height, the item
 * template and icon, the item lists, and handler lists that take SidebarEventArgs. Every member is
 * a stored value with no validation and no change notification.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuSidebarData : MenuBaseData
    {
        private bool _enabled = true;
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// The default row height is 55; the value is stored unchecked, so zero or negative values
        /// are kept as given.
        /// </summary>
        private int _rowHeight = 55;
        public int RowHeight
        {
            get
            {
                return _rowHeight;
            }
            set
            {
                _rowHeight = value;
            }
        }

        /// <summary>
        /// By default each item is shown with MenuNavigationListViewCell, whose bindings expect the
        /// property names that MenuSidebarItem exposes.
        /// </summary>
        private DataTemplate _sidebarTemplate = new DataTemplate(typeof(MenuNavigationListViewCell));
        public DataTemplate SidebarTemplate
        {
            get
            {
                return _sidebarTemplate;
            }
            set
            {
                _sidebarTemplate = value;
            }
        }

        private string _icon;
        public string Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
            }
        }

        private bool _hasSparators;
        public bool HasSeparators
        {
            get
            {
                return _hasSparators;
            }
            set
            {
                _hasSparators = value;
            }
        }

        private bool _autoHeight = true;
        public bool AutoHeight
        {
            get
            {
                return _autoHeight;
            }
            set
            {
                _autoHeight = value;
            }
        }

        /// <summary>
        /// Items and ItemsToRender are separate lists, and both stay null until assigned, unlike
        /// the tile lists in MenuData, which start empty.
        /// </summary>
        private List<MenuSidebarItem> _items;
        public List<MenuSidebarItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        private List<MenuSidebarItem> _itemsToRender;
        public List<MenuSidebarItem> ItemsToRender
        {
            get
            {
                return _itemsToRender;
            }
            set
            {
                _itemsToRender = value;
            }
        }

        /// <summary>
        /// Both handler lists stay null until assigned, so readers must handle null.
        /// </summary>
        private List<EventHandler<SidebarEventArgs>> _preRenderEventHandlers;
        public List<EventHandler<SidebarEventArgs>> PreRenderEventHandlers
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

        private List<EventHandler<SidebarEventArgs>> _renderCompleteEventHandlers;
        public List<EventHandler<SidebarEventArgs>> RenderCompleteEventHandlers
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
    }
}
