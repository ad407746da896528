/*
 * Builds a right-to-left slide-out sidebar for a SlideOverKit menu page. The constructor does all
 * the work. It reads the sidebar settings, attaches the configured handlers and raises PreRender,
 * then sizes the panel from the app's main page. It then builds a grid of an optional header row,
 * a star row holding a container with an optional custom view and a ListView of the filtered
 * items, and an optional footer row, and raises RenderComplete. Tapping an item runs that item's
 * click handlers and then hides the menu.
 */
using System;
using Xamarin.Forms;

using SlideOverKit;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuSidebar : SlideMenuView
    {
        private MenuSidebarData sidebarData;
        private ListView menuListView;
        private SlideOverKit.MenuContainerPage menu;

        private Grid menuNavigation;
        private Grid menuNavigationContainer;

        /// <summary>
        /// Each read builds new args from Menu.DataManager, so the shared data manager must be set
        /// even when menuData was passed to the constructor.
        /// </summary>
        private SidebarEventArgs SidebarEventArgs
        {
            get
            {
                return new SidebarEventArgs
                {
                    CurrentPage = menu,
                    DataManager = Menu.DataManager,
                    Options = Menu.DataManager.Options
                };
            }
        }

        public event EventHandler<SidebarEventArgs> PreRender;
        public event EventHandler<SidebarEventArgs> RenderComplete;

        public MenuSidebar(SlideOverKit.MenuContainerPage menu, MenuData menuData = null)
        {
            this.menu = menu;
            // Without menuData this reads the shared data manager, so it must be set up before any
            // sidebar is constructed.
            this.sidebarData = (menuData ?? Menu.DataManager.Options.MenuData).SidebarData;

            // A missing or disabled sidebar gets an empty grid; no handlers are attached, no
            // events are raised and no size is set.
            if (this.sidebarData == null || !this.sidebarData.Enabled)
            {
                Content = new Grid();
                return;
            }

            // Handlers must be attached before OnPreRender so the configured PreRender handlers
            // receive the event.
            this.RegisterEventHandlers();
            this.OnPreRender(this.SidebarEventArgs);

            MenuOrientations = MenuOrientation.RightToLeft;
            this.BackgroundColor = this.sidebarData.BackgroundColor;
            BackgroundViewColor = Color.Transparent;

            // Example: a 414-unit-wide main page gives a sidebar 414 / 1.15 = 360 units wide.
            this.WidthRequest = global::Xamarin.Forms.Application.Current.MainPage.Width / 1.15;

            // The cast throws InvalidCastException unless the app's main page is a NavigationPage.
            NavigationPage navigationPage = (NavigationPage)global::Xamarin.Forms.Application.Current.MainPage;
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so
            // the offset is 44 on iOS, 48 on Android and 0 elsewhere.
            int statusBarHeight = global::Xamarin.Forms.Device.OnPlatform(44, 48, 0);

            if (this.sidebarData.AutoHeight)
            {
                // Example: on iOS with a 736-unit-high main page, AutoHeight gives 736 - 44 = 692.
                this.HeightRequest = global::Xamarin.Forms.Application.Current.MainPage.Height - statusBarHeight;
            }
            else
            {
                this.HeightRequest = global::Xamarin.Forms.Application.Current.MainPage.Height;
            }

            this.menuNavigation = new Grid
            {
                BackgroundColor = Color.Transparent,
                RowSpacing = this.sidebarData.RowSpacing,
                ColumnSpacing = this.sidebarData.ColumnSpacing
            };

            this.menuNavigationContainer = new Grid { Margin = this.sidebarData.Margin, BackgroundColor = Color.Transparent };

            // Order matters: the header's row must be added first so the items' star row follows
            // it and the footer row comes last.
            this.CreateHeader(this.menuNavigation);
            this.CreateSidebarItems();
            this.CreateFooter(this.menuNavigation);

            // The container goes into row 1 when CreateHeader added a header row at row 0, and
            // into row 0 otherwise; this condition must stay the same as the one in CreateHeader.
            this.menuNavigation.Children.Add(this.menuNavigationContainer, 0, this.sidebarData.HasHeader && this.sidebarData.Header != null && this.sidebarData.HeaderRow != null ? 1 : 0);

            this.Content = this.menuNavigation;
            this.OnRender(this.SidebarEventArgs);
        }
        private void RegisterEventHandlers()
        {
            if(this.sidebarData == null)
            {
                return;
            }
            if(this.sidebarData.PreRenderEventHandlers != null)
            {
                foreach(EventHandler<SidebarEventArgs> eventHandler in this.sidebarData.PreRenderEventHandlers)
                {
                    PreRender += eventHandler;
                }
            }

            if(this.sidebarData.RenderCompleteEventHandlers != null)
            {
                foreach(EventHandler<SidebarEventArgs> eventHandler in this.sidebarData.RenderCompleteEventHandlers)
                {
                    RenderComplete += eventHandler;
                }
            }
        }
        private void CreateHeader(Grid sidebar)
        {
            if (!this.sidebarData.HasHeader || this.sidebarData.Header == null || this.sidebarData.HeaderRow == null)
            {
                return;
            }
            sidebar.RowDefinitions.Add(this.sidebarData.HeaderRow);
            sidebar.Children.Add(this.sidebarData.Header, 0, sidebar.RowDefinitions.Count - 1);

            // The constructor's grid defines no columns, so in that call this returns before
            // setting a span.
            if (sidebar.ColumnDefinitions.Count == 0)
            {
                return;
            }

            Grid.SetColumnSpan(this.sidebarData.Header, sidebar.ColumnDefinitions.Count);
        }
        private void CreateSidebarItems()
        {   
            // The outer grid gets the star row that takes the height left by the header and
            // footer; the container gets one auto-sized row.
            this.menuNavigation.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            this.menuNavigationContainer.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            if (this.sidebarData.View != null)
            {
                // The custom view and the list below are both placed in the container's single
                // row, so they occupy the same cell and overlap.
                this.menuNavigationContainer.Children.Add(this.sidebarData.View, 0, this.menuNavigationContainer.RowDefinitions.Count - 1);
            }

            this.menuListView = new ListView
            {
                ItemTemplate = (this.sidebarData.SidebarTemplate != null) ? this.sidebarData.SidebarTemplate : new DataTemplate(typeof(MenuNavigationListViewCell)),
                ItemsSource = this.sidebarData.ItemsToRender,
                BackgroundColor = this.sidebarData.BackgroundColor,
                SeparatorVisibility = SeparatorVisibility.None,
                RowHeight = this.sidebarData.RowHeight
            };

            this.menuListView.ItemTapped += this.HandleListViewItemTap;
            this.menuNavigationContainer.Children.Add(this.menuListView, 0, this.menuNavigationContainer.RowDefinitions.Count - 1);
        }

        private void CreateFooter(Grid sidebar)
        {
            if (!this.sidebarData.HasFooter || this.sidebarData.Footer == null || this.sidebarData.FooterRow == null)
            {
                return;
            }

            sidebar.RowDefinitions.Add(this.sidebarData.FooterRow);
            sidebar.Children.Add(this.sidebarData.Footer, 0, sidebar.RowDefinitions.Count - 1);

            if (sidebar.ColumnDefinitions.Count == 0)
            {
                return;
            }

            // Spanning every column keeps the footer full width when the grid has columns.
            Grid.SetColumnSpan(this.sidebarData.Footer, sidebar.ColumnDefinitions.Count);
        }

        private void HandleListViewItemTap(object sender, ItemTappedEventArgs e)
        {
            if(!(e.Item is MenuSidebarItem))
            {
                return;
            }
            MenuSidebarItem sidebarItem = (MenuSidebarItem)e.Item;
            // Clearing the selection removes the highlight left by the tap.
            this.menuListView.SelectedItem = null;

            // Each handler receives the ListView as sender and the ItemTappedEventArgs, in list
            // order.
            foreach(EventHandler clickHandler in sidebarItem.ButtonClickEvents)
            {
                clickHandler(sender, e);
            }
            // The menu is hidden only after all click handlers have run.
            this.menu.HideMenu();
        }

        #region Event Call Methods

        /// <summary>
        /// The constructor raises PreRender once the handlers are attached, and RenderComplete once
        /// the content is set.
        /// </summary>
        protected virtual void OnPreRender(SidebarEventArgs args)
        {
            PreRender?.Invoke(this, args);
        }

        protected virtual void OnRender(SidebarEventArgs args)
        {
            RenderComplete?.Invoke(this, args);
        }

        #endregion
    }
}
