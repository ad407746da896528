// Stands in for SlideOverKit (package SlideOverKit): a page that holds a slide menu, and the menu
// view. Nothing slides; ShowMenu and HideMenu set the menu's IsShown.
using Xamarin.Forms;

namespace SlideOverKit
{
    public enum MenuOrientation
    {
        RightToLeft
    }

    public class SlideMenuView : ContentView
    {
        public MenuOrientation MenuOrientations { get; set; }
        public Color BackgroundViewColor { get; set; }
        public bool IsShown { get; internal set; }
    }

    public class MenuContainerPage : ContentPage
    {
        public SlideMenuView SlideMenu { get; set; }

        public void ShowMenu()
        {
            if (SlideMenu != null)
                SlideMenu.IsShown = true;
        }

        public void HideMenu()
        {
            if (SlideMenu != null)
                SlideMenu.IsShown = false;
        }
    }
}
