/*
 * Holds the settings for a notice dialog: whether it is active, its title, its message and its
 * buttons. Title starts as "Notice" and the cancel text as "Cancel", while the confirm text starts
 * as null. Every property only reads and writes its backing field, with no checks or change
 * notification.
 */
namespace Bravatec.Xamarin.Forms
{
    public class Notice
		{
			bool _active;
			string _title = "Notice";
			string _cancelButtonText = "Cancel";
			string _message;
			bool _hasConfirmationButton;
			string _confirmButtonText;

			public bool Active { 
				get {
					return _active;
				}
				set {
					_active = value;
				}
			}

			public string Title { 
				get {
					return _title;
				}
				set {
					_title = value;
				}
			}

			public string Message { 
				get {
					return _message;
				}
				set {
					_message = value;
				}
			}

			public string CancelButtonText {
				get {
					return _cancelButtonText;
				}
				set {
					_cancelButtonText = value;
				}
			}

			public bool HasConfirmationButton {
				get {
					return _hasConfirmationButton;
				}
				set {
					_hasConfirmationButton = value;
				}
			}

			public string ConfirmButtonText {
				get {
					return _confirmButtonText;
				}
				set {
					_confirmButtonText = value;
				}
			}

		}
}
