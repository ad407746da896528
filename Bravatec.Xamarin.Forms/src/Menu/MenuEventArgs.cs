/*
 * Defines two event argument carriers: MenuEventArgs with a Menu, Options and DataManager, and
 * SidebarEventArgs with the current Page, Options and DataManager, which MenuSidebar builds for
 * its PreRender and RenderComplete events.
 */
using System;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Menu
{
    public class MenuEventArgs : EventArgs
    {
        public Menu Menu
        {
            get;
            set;
        }

        public Options Options
        {
            get;
            set;
        }

        public DataManager DataManager
        {
            get;
            set;
        }
    }

    public class SidebarEventArgs : EventArgs
    {
        public Page CurrentPage
        {
            get;
            set;
        }

        public Options Options
        {
            get;
            set;
        }

        public DataManager DataManager
        {
            get;
            set;
        }
    }
}
