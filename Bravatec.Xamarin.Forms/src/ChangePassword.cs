/*
 * Builds a password-change form and sends the change to the server through the data manager's
 * DataAccess. When a verification object is given, the current-password field is left out and the
 * new password is committed against the verification code. Otherwise the old and new passwords are
 * sent for the user. Submit checks connectivity, runs Validate, disables the button and issues the
 * request; the reply callbacks end in Success or Failed, and both turn the button back on. In
 * forced mode the back button is blocked, and success clears the user's ResetPassword before
 * closing the modal.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;

namespace Bravatec.Xamarin.Forms
{
    public class ChangePassword : ContentPage
		{
			DataManager _dataManager;
			MultiUser _user;
			Entry currentPasswordEntry;
			Entry newPasswordEntry;
			Entry newPasswordConfirmEntry;
			Button submitButton;
			/// <summary>
			/// _currentPassword and _newPassword keep the submitted values until ClearData sets
			/// them to null.
			/// </summary>
			string _currentPassword;
			string _newPassword;
			GenericVerification _verification;
			bool _forcedReset;
			ISettingsManager _settingsManager;

			public ChangePassword (DataManager dataManager, MultiUser user, bool forced = false, GenericVerification verification = null)
			{

				_dataManager = dataManager;
				_forcedReset = forced;
				_verification = verification;

				Title = "Change Password";

				NavigationPage.SetHasNavigationBar (this, true);
				NavigationPage.SetHasBackButton (this, !forced);

				BackgroundColor = dataManager.Options.PageBackground;
				if (dataManager.Options.BackgroundImage != null) {
					BackgroundImage = dataManager.Options.BackgroundImage;
				}

				// Falls back to the signed-in user; this may still be null, and then the request
				// sends no user name, only the session.
				if (user == null)
					user = _dataManager.MultiUser;
				
				_user = user;

				Grid grid = new Grid {
					BackgroundColor = dataManager.Options.PageBackground,
					Padding = new Thickness (10)
				};

				// The current password is asked for whenever there is no verification code to prove
				// identity.
				if (_verification == null) {
					Label currentPasswordLabel = new Label { TextColor = _dataManager.Options.DarkText, Text = "Current password:"};
					currentPasswordEntry = new Entry { TextColor = _dataManager.Options.DarkText, IsPassword = true };
					// Rows are added in label/entry pairs, and each control goes at Count-2 or
					// Count-1, so the indices stay right whether or not this block runs. With it,
					// rows 0-1 hold the current password, 2-3 the new one, 4-5 the confirmation
					// and 6 the button. Without it, the new password takes 0-1, the confirmation
					// 2-3 and the button 4.
					grid.RowDefinitions.AddRange(new []{new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) },
						new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) }});

					grid.Children.Add (currentPasswordLabel, 0, grid.RowDefinitions.Count - 2);
					grid.Children.Add (currentPasswordEntry, 0, grid.RowDefinitions.Count - 1);
				}
			   
				Label newPasswordLabel = new Label { TextColor = _dataManager.Options.DarkText, Text = "New password:" };
				newPasswordEntry = new Entry { TextColor = _dataManager.Options.DarkText, IsPassword = true };
				grid.RowDefinitions.AddRange(new []{new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) },
					new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) }});

				grid.Children.Add (newPasswordLabel, 0, grid.RowDefinitions.Count - 2);
				grid.Children.Add (newPasswordEntry, 0, grid.RowDefinitions.Count - 1);

				Label newPasswordConfirmLabel = new Label { TextColor = _dataManager.Options.DarkText, Text = "Confirm new password:" };
				newPasswordConfirmEntry = new Entry { TextColor = _dataManager.Options.DarkText, IsPassword = true };
				grid.RowDefinitions.AddRange (new[]{new RowDefinition { Height = new GridLength (1, GridUnitType.Auto) },
					new RowDefinition () { Height = new GridLength (1, GridUnitType.Auto) }});

				grid.Children.Add (newPasswordConfirmLabel, 0, grid.RowDefinitions.Count - 2);
				grid.Children.Add (newPasswordConfirmEntry, 0, grid.RowDefinitions.Count - 1);

				// A fixed 50-unit row holds the submit button, which goes in the last row index.
				grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (50, GridUnitType.Absolute) });
				submitButton = new Button { TextColor = _dataManager.Options.ButtonText,
					BackgroundColor = _dataManager.Options.ButtonBackground,
					BorderRadius = 0,
					Text = "Change Password",
					Margin = new Thickness(0, 5, 0, 0)
				};

				submitButton.Clicked += (sender, e) => Submit ();
				grid.Children.Add (submitButton, 0, grid.RowDefinitions.Count - 1);


				Content = new ScrollView () { Content = grid };

				if (forced) {
					// The alert is queued rather than shown inline, so it runs after the
					// constructor has returned.
					Device.BeginInvokeOnMainThread(() => {
						DisplayAlert("Notice", "You are required to change your password. Please continue to change your password before proceeding into our app.", "Close");
					});
				}
			}

			/// <summary>
			/// Returning true marks the back press as handled, so a forced reset cannot be left
			/// this way; returning false keeps the default back handling.
			/// </summary>
			protected override bool OnBackButtonPressed () 
			{
				return _forcedReset;
			}

			void Submit () 
			{
				// The service is resolved on every submit; if none is registered, the device is
				// treated as offline.
				_settingsManager = DependencyService.Get<ISettingsManager> ();
				if (_settingsManager == null || _settingsManager.InternetConnectionStatus() == "no connection")
				{
					DisplayAlert("Oops!", "You need internet connection to change password.", "OK");
					return;
				}
				Device.BeginInvokeOnMainThread (() => {

					bool ready = Validate ();
					// The button is switched off only when a request is about to go out, and it
					// stays off until Failed or ClearData turns it back on.
					submitButton.IsEnabled = !ready;

					if (!ready)
						return;

					_newPassword = newPasswordEntry.Text;

					if (_verification != null) {
						// The new password is sent as the Action of a CommitVerification call, and
						// the reply goes to VerificationCompleted.
						_dataManager.DataAccess.GetData ("CommitVerification", new List<Param> {
							new Param("Session", _dataManager.SessionId),
							new Param("Code", _verification.Code),
							new Param("TypeId", 2),
							new Param("Action", _newPassword)
						}, VerificationCompleted);
					} else {

						_currentPassword = currentPasswordEntry.Text;
						// The reply to this call goes to UpdateUserComplete.
						_dataManager.DataAccess.GetData ("ChangePassword", new List<Param> {
							new Param("Session", _dataManager.SessionId),
							new Param("Username", _user?.UserName),
							new Param("OldPassword", _currentPassword),
							new Param("NewPassword", _newPassword)
						}, UpdateUserComplete);
					}
				});
			} 

			/// <summary>
			/// Checks run in order and stop at the first failure, which shows its own alert. For
			/// example, "abc12" passes the space checks but fails the length check (5 &lt; 6),
			/// while "abc123" passes it.
			/// </summary>
			bool Validate () 
			{
				if (_verification == null && currentPasswordEntry != null && string.IsNullOrEmpty (currentPasswordEntry.Text)) {
					DisplayAlert("Notice", "Please enter your current password.", "Close");
					return false;
				}

				if (string.IsNullOrEmpty (newPasswordEntry.Text)) {
					DisplayAlert("Notice", "Please enter a new password.", "Close");
					return false;
				}

				// This check only applies when the current-password field exists, that is, when
				// there is no verification.
				if(currentPasswordEntry != null 
					&& !string.IsNullOrEmpty (currentPasswordEntry.Text)
					&& !string.IsNullOrEmpty (newPasswordEntry.Text) 
					&& currentPasswordEntry.Text == newPasswordEntry.Text) {
					DisplayAlert("Notice", "New password cannot be the same as your current password.", "Close");
					return false;
				}

				// Only a literal space at either end is rejected here; the Trim below can still
				// strip other whitespace before the length is counted.
				if (newPasswordEntry.Text.StartsWith (" ") || newPasswordEntry.Text.EndsWith (" ")) {
					DisplayAlert("Notice", "New passwords cannot start or end with a space.", "Close");
					return false;
				}

				// Accepted trimmed lengths run from 6 to 100 inclusive.
				if (newPasswordEntry.Text.Trim ().Length < 6) {
					DisplayAlert("Notice", "New password is too short.\nPlease ensure password is at least 6 characters in length.", "Close");
					return false;
				}

				if (newPasswordEntry.Text.Trim ().Length > 100) {
					DisplayAlert("Notice", "New password is too long.\nPlease ensure password is no more than 100 characters in length.", "Close");
					return false;
				}

				// A confirmation made only of whitespace counts as missing; an exact match with
				// the new password is checked next.
				if (string.IsNullOrWhiteSpace (newPasswordConfirmEntry.Text)) {
					DisplayAlert("Notice", "Please confirm your new password.", "Close");
					return false;
				}

				if (newPasswordEntry.Text != newPasswordConfirmEntry.Text) {
					DisplayAlert("Notice", "Password confirmation does not match your new password.\nPlease recheck you've entered the correct password in both fields.", "Close");
					return false;
				}

				return true;
			}

			/// <summary>
			/// Reads the reply as BooleanStatus. A null result, a false value or any exception all
			/// count as failure. Success and Failed queue their own main-thread work.
			/// </summary>
			void VerificationCompleted(IAsyncResult result)
			{
				try {
					BooleanStatus status = _dataManager.DataAccess.GetObject<BooleanStatus> (result);
					if (status == null || !status.Value) {
						Failed ();
						return;
					}

					Success ();
				} catch {
					Failed ();
				}
			}

			void UpdateUserComplete(IAsyncResult result)
			{
				try {
					BooleanStatus status = _dataManager.DataAccess.GetObject<BooleanStatus> (result);
					// Unlike VerificationCompleted, this callback makes the success/failure
					// decision on the main thread.
					Device.BeginInvokeOnMainThread (() => {
						if (status == null || !status.Value) {
							Failed ();
							return;
						}

						Success ();
					});
				} catch {
					Failed ();
				}
			}

			/// <summary>
			/// Also turns the submit button back on, which Success relies on after a completed
			/// change.
			/// </summary>
			void ClearData () 
			{
				Device.BeginInvokeOnMainThread (() => {
					_currentPassword = null;
					_newPassword = null; 

					if (currentPasswordEntry != null)
						currentPasswordEntry.Text = "";

					newPasswordEntry.Text = "";
					newPasswordConfirmEntry.Text = "";
					submitButton.IsEnabled = true;
				});
			}

			void Success () 
			{
				// ClearData is queued first, and the alert is awaited before any navigation
				// happens.
				Device.BeginInvokeOnMainThread (async () => {
					ClearData ();

					await DisplayAlert("Notice", "Password has been changed successfully!", "Close");

					if (_forcedReset) {
						_user.ResetPassword = null;
						// Keeps the shared signed-in user in step when the changed account is the
						// same one.
						if (_user.MultiUserId == _dataManager.MultiUser.MultiUserId)
							_dataManager.MultiUser.ResetPassword = null;
						
						await Navigation.PopModalAsync ();
					} else {
						// After a verified reset, pages are popped without animation until one
						// titled "Login" is on top or the stack is empty. A non-forced change
						// without verification stays on this page.
						if (_verification != null) {
							Page currentPage = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault ();
							while (currentPage != null && currentPage.Title != "Login") {
								await Application.Current.MainPage.Navigation.PopAsync (false);
								currentPage = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault ();
							}
						}
					}
				});
			}

			void Failed ()
			{
				Device.BeginInvokeOnMainThread (() => {
					// Turns the button back on so the user can retry.
					submitButton.IsEnabled = true;
					DisplayAlert("Notice", "Failed to change password, please try again later.", "Close");
				});
			}
		}
}
