using Bravatec.Xamarin.Forms;

namespace Bravatec.Xamarin.Shell
{
    public static class HelperMethods
    {
        /// <summary>
        /// The data manager of the most recent menu; null before any menu exists.
        /// </summary>
        public static DataManager GetDataManager()
        {
            return Forms.Menu.Menu.DataManager;
        }
    }
}
