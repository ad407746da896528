/*
 * Provides a menu-aware page on top of SlideOverKit's MenuContainerPage. SetupPage filters the
 * menu data's tiles and sidebar items by the current user's config keys, tile flags and optional
 * visibility actions, stores the filtered lists on the menu data, and adds a toolbar button that
 * toggles a MenuSidebar. The page's Content property holds the logical view, and Render wraps it
 * between optional page header and footer rows before assigning the result to the inherited
 * content. Back presses go to a custom handler first, then to an optional confirmation notice.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;
using SlideOverKit;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuContainerPage : SlideOverKit.MenuContainerPage
    {
        /// <summary>
        /// Holds the logical view; the inherited Content holds the wrapper grid Render builds
        /// around it.
        /// </summary>
        View _content;
        /// <summary>
        /// Assigned only by SetupPage; while null, Render puts the raw view in place with no header
        /// or footer rows.
        /// </summary>
        MenuData _menuData;
        Delegate<bool> _backButtonHandler;
        Notice _notice;

        public View Content
        {
            get { return _content; }

            set
            {
                _content = value;
                // Render queues its work on the main thread, so BaseContent is not yet updated
                // when this setter returns.
                MenuContainerPage.Render(this, _menuData);
            }
        }

        /// <summary>
        /// Reads and writes the inherited content directly, bypassing Render; Render itself assigns
        /// through this property.
        /// </summary>
        public View BaseContent
        {
            get { return base.Content; }

            set
            {
                base.Content = value;
            }
        }
        /// <summary>
        /// When set, OnBackButtonPressed returns this handler's result and never consults
        /// PreNavigationNotice.
        /// </summary>
        public Delegate<bool> BackButtonHandler
        {
            get
            {
                return _backButtonHandler;
            }

            set
            {
                _backButtonHandler = value;
            }
        }

        /// <summary>
        /// The getter recreates the default notice whenever the field is null, so assigning null
        /// only restores the default; that default is inactive, so no confirmation appears until
        /// Active is set.
        /// </summary>
        public Notice PreNavigationNotice
        {
            get
            {
                if(_notice == null)
                {
                    _notice = new Notice
                    {
                        Title = "Notice",
                        Message = "Are you sure you want to leave this page?",
                        Active = false,
                        HasConfirmationButton = true,
                        ConfirmButtonText = "Confirm",
                        CancelButtonText = "Cancel"
                    };
                }

                return _notice;
            }
            set
            {
                _notice = value;
            }
        }

        /// <summary>
        /// With skipSetup true, no filtering or sidebar is set up and _menuData stays null until
        /// SetupPage is called with this page.
        /// </summary>
        public MenuContainerPage(bool skipSetup = false)
        {
            if (skipSetup)
            {
                return;
            }

            MenuContainerPage.SetupPage(this);
        }

        /// <summary>
        /// Returning true marks the press as handled, so the platform does not navigate back
        /// itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (this.BackButtonHandler == null)
            {
                if (this.PreNavigationNotice != null && this.PreNavigationNotice.Active)
                {
                    // The alert is awaited inside a queued callback, so the method returns true at
                    // once and the page is popped only if the user picks the confirm button.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool navigateBack = await this.DisplayAlert(this.PreNavigationNotice.Title, this.PreNavigationNotice.Message,
                            this.PreNavigationNotice.ConfirmButtonText, this.PreNavigationNotice.CancelButtonText);
                        if (navigateBack)
                        {
                            await this.Navigation.PopAsync();
                        }
                    });

                    return true;
                }

                return base.OnBackButtonPressed();
            }
            return this.BackButtonHandler();
        }

        /// <summary>
        /// Falls back from each null argument in turn: data manager to Menu.DataManager, options to
        /// the manager's Options, menu data to the options' MenuData. With no data manager at all
        /// it returns without touching the page.
        /// </summary>
        public static void SetupPage(SlideOverKit.MenuContainerPage page, Options options = null, MenuData menuData = null, DataManager dataManager = null)
        {
            if (dataManager == null)
            {
                dataManager = Menu.DataManager;
            }

            if (dataManager == null)
            {
                return;
            }

            if (options == null)
            {
                options = dataManager.Options;
            }

            if (menuData == null)
            {
                menuData = options.MenuData;
            }

            if (menuData.HideNavigationTitles)
            {
                // A single-space title hides the text on the back button shown by pages pushed on
                // top of this one.
                NavigationPage.SetBackButtonTitle(page, " ");
            }

            // Copying leaves menuData.Tiles and SidebarData.Items untouched; only the filtered
            // copies are stored as TilesToRender and ItemsToRender.
            List<MenuTile> menuTiles = new List<MenuTile>(menuData.Tiles);
            List<MenuSidebarItem> menuSidebar = null;

            bool hasMenuSideBar = (menuData.SidebarData != null && menuData.SidebarData.Items != null);
            if (hasMenuSideBar)
            {
                menuSidebar = new List<MenuSidebarItem>(menuData.SidebarData.Items);
            }

            // Loops over a snapshot because RemoveItem removes from menuTiles during the loop, and
            // changing a List while enumerating it throws InvalidOperationException.
            foreach (MenuTile tile in menuTiles.ToList())
            {
                if (tile.GenericConfigKey.HasValue)
                {
                    // Tiles keyed 430, 769 or 435 skip this early keep and fall through to the
                    // checks below.
                    if (!new[] { 430, 769, 435 }.Contains(tile.GenericConfigKey.Value) && dataManager.MultiUser != null)                    {

                        // Keeping here skips the PositionConfigKey check and the visibility action
                        // for this tile.
                        if (dataManager.MultiUser.HasGenericConfigKey(tile.GenericConfigKey.Value, "1"))
                        {
                            //user has access, leave in tile set
                            continue;
                        }
                    }
                }

                // User does NOT have GenericConfigKey Access OR IsVisible is set to false
                if (tile.GenericConfigKey.HasValue && dataManager.MultiUser != null && !dataManager.MultiUser.HasGenericConfigKey(tile.GenericConfigKey.Value, "1")
                || (tile.GenericConfigKey.HasValue && dataManager.MultiUser != null && !dataManager.MultiUser.HasGenericConfigKey(tile.GenericConfigKey.Value, "1") || !tile.IsVisible))
                {
                    // Example: a tile with IsVisible false and no GenericConfigKey enters this
                    // branch but is neither removed nor given to the visibility filter, so it
                    // stays. A keyed tile the user lacks is removed unless the coming soon check
                    // holds or a configOverride action returns true.
                    if (tile.GenericConfigKey.HasValue && dataManager.MultiUser != null)
                    {
                        // certain GenericConfigKeys do not show/changeStatus, but say coming soon.
                        if (!dataManager.MultiUser.GenericConfigKeyComingSoon(tile.GenericConfigKey.Value, "coming soon"))
                            RemoveItem(ref menuTiles, ref menuSidebar, tile, false);

                    }
                } else
                {
                    // PositionConfigKeys are for legacy Physician/Member Menus
                    if (tile.PositionConfigKey.HasValue && dataManager.MultiUser != null)
                    {
                        // Failing the position key removes the tile, and continue skips the
                        // visibility filter for it.
                        if (!dataManager.MultiUser.HasGenericConfigKeyPosition(tile.PositionConfigKey.Value, "1"))
                        {
                            RemoveItem(ref menuTiles, ref menuSidebar, tile, false);
                            continue;
                        }
                    }
                    // Only tiles reaching this branch have their visibility action evaluated.
                    TileVisibilityFilter(tile, ref menuTiles, ref menuSidebar);
                }
            }

            menuData.TilesToRender = menuTiles;
            // Without sidebar data there is nothing to hand the filtered items to.
            if (menuData.SidebarData != null)
            {
                menuData.SidebarData.ItemsToRender = hasMenuSideBar ? menuSidebar : null;
            }

            // Only this subclass stores the menu data for Render; other SlideOverKit pages get the
            // filtering and the sidebar but no header or footer wrapping.
            if (page is MenuContainerPage)
            {
                ((MenuContainerPage)page)._menuData = menuData;
            }

            // A sidebar is built only when it has an item list and is enabled; otherwise no slide
            // menu or toolbar button is added.
            if (!hasMenuSideBar || !menuData.SidebarData.Enabled)
            {
                return;
            }

            page.SlideMenu = new MenuSidebar(page, menuData);
            // The toolbar item toggles the slide menu on each tap, showing it when hidden and
            // hiding it when shown, using SlideMenu.IsShown.
            page.ToolbarItems.Add(new ToolbarItem("Sidebar", menuData.SidebarData.Icon, () =>
            {
                if (page.SlideMenu.IsShown)
                {
                    page.HideMenu();
                }
                else
                {
                    page.ShowMenu();
                }
            }, ToolbarItemOrder.Primary, 0));
        }

        /// <summary>
        /// Uses/modifies passed in lists' of menu tiles and sidebar items removing them if a function exists and the function invokation returns false.
        /// </summary>
        /// <param name="tile">Tile to check for visibility and remove from lists if false</param>
        /// <param name="menuTiles">List of menu tile objects being used in menu tile rendering</param>
        /// <param name="menuSidebar">List of sidebar items being used in menu sidebar rendering</param>
        private static void TileVisibilityFilter(MenuTile tile, ref List<MenuTile> menuTiles, ref List<MenuSidebarItem> menuSidebar)
        {
            // A tile with no visibility action, a null action, an action returning true, or no
            // longer in the list is left alone.
            if(tile.Actions == null || !tile.Actions.ContainsKey("visibility"))
            {
                return;
            }
            if(tile.Actions["visibility"] == null || tile.Actions["visibility"]() || !menuTiles.Contains(tile))
            {
                return;
            }

            // Removal still goes through RemoveItem, so a configOverride action returning true
            // keeps the tile.
            RemoveItem(ref menuTiles, ref menuSidebar, tile, force: false);
        }

        /// <summary>
        /// Uses/modifies passed in lists' of menu tiles and sidebar items removing them
        /// </summary>
        /// <param name="menuTiles">List of menu tile objects being used in menu tile rendering</param>
        /// <param name="menuSidebar">List of sidebar items being used in menu sidebar rendering</param>
        /// <param name="tile">Tile to remove</param>
        /// <param name="force">True to force the removal of the tile even if the ConfigOverride action exists and returns true</param>
        private static void RemoveItem(ref List<MenuTile> menuTiles, ref List<MenuSidebarItem> menuSidebar, MenuTile tile, bool force = false)
        {
            // A configOverride action returning true vetoes removal unless force is set; every
            // call in this file passes force false.
            if (!force && tile.Actions != null && tile.Actions.ContainsKey("configOverride")
                && tile.Actions["configOverride"] != null && tile.Actions["configOverride"]())
            {
                return;
            }

            // List.Remove does nothing when the tile is already absent.
            menuTiles.Remove(tile);

            if (menuSidebar == null)
            {
                return;
            }

            // Sidebar items are matched to tiles by Token, taking the first match.
            MenuSidebarItem sidebarItem = menuSidebar.FirstOrDefault(s => s.Token == tile.Token);
            // A matching sidebar item whose IsVisible is true stays in the sidebar even when its
            // tile is removed; only an invisible match is dropped.
            if (sidebarItem == null || sidebarItem.IsVisible)
            {
                return;
            }

            menuSidebar.Remove(sidebarItem);
        }

        /// <summary>
        /// Builds a one-column grid with an optional page header row, a star row for the content
        /// and an optional footer row, then assigns it on the main thread.
        /// </summary>
        public static void Render(MenuContainerPage page, MenuData menuData)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (menuData == null)
                {
                    // page.Content here is the stored logical view, not a wrapper.
                    page.BaseContent = page.Content;
                    return;
                }

                Grid contentWrapper = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star)}
                    },
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };

                if (menuData.HasPageHeader && menuData.PageHeaderRow != null && menuData.PageHeaderContentGenerator != null)
                {
                    // The header appears on every page except one whose type matches
                    // MenuInstance's type, unless ShowPageHeaderOnMenu is set; the footer below
                    // follows the same rule.
                    if (menuData.ShowPageHeaderOnMenu || page.GetType() != menuData.MenuInstance.GetType())
                    {
                        contentWrapper.RowDefinitions.Add(menuData.PageHeaderRow);
                        // Count - 1 is the row just added. Example: with header and footer, the
                        // header is row 0, the content row 1 and the footer row 2; without a
                        // header the content is row 0 and the footer row 1.
                        contentWrapper.Children.Add(menuData.PageHeaderContentGenerator(), 0, contentWrapper.RowDefinitions.Count() - 1);
                    }
                }

                // The star row gives the content all height not taken by the header and footer
                // rows.
                contentWrapper.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                contentWrapper.Children.Add(page.Content, 0, contentWrapper.RowDefinitions.Count() - 1);

                if (menuData.HasPageFooter && menuData.PageFooterRow != null && menuData.PageFooterContentGenerator != null)
                {
                    if (menuData.ShowPageFooterOnMenu || page.GetType() != menuData.MenuInstance.GetType())
                    {
                        contentWrapper.RowDefinitions.Add(menuData.PageFooterRow);
                        contentWrapper.Children.Add(menuData.PageFooterContentGenerator(), 0, contentWrapper.RowDefinitions.Count() - 1);
                    }
                }

                page.BaseContent = contentWrapper;
            });
        }
    }
}
