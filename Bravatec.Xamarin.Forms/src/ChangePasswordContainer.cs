/*
 * A navigation page coloured from the data manager's options; it opens straight onto a forced
 * password change for the signed-in user.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class ChangePasswordContainer : NavigationPage
		{
			public ChangePasswordContainer (DataManager dataManager)
			{
				this.BarTextColor = dataManager.Options.NavBarText;
				this.BarBackgroundColor = dataManager.Options.NavBarBackground;

				PushAsync (new ChangePassword (dataManager, dataManager.MultiUser,true), true);
			}
		}
}
