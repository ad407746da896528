using Bravatec.Xamarin.Forms;
using Xamarin.Forms;

namespace WelmeRel
{
    /// <summary>
    /// The Forms app: a navigation page over the menu, with one column and no tiles yet.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            var options = new Options();
            var menuData = new Bravatec.Xamarin.Forms.Menu.MenuData();
            menuData.Columns.Add(new ColumnDefinition());
            options.MenuData = menuData;
            var dataManager = new DataManager(options);
            MainPage = new NavigationPage(new Bravatec.Xamarin.Forms.Menu.Menu(menuData, dataManager));
        }
    }
}
