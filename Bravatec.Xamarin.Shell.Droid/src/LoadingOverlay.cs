using Android.App;
using Android.Content;
using Android.Widget;
using Bravatec.Xamarin.Shell;
using Xamarin.Forms.Platform.Android;

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// loading overlay
    /// </summary>
    public class LoadingOverlay : ILoadingOverlayControl
    {
        /// <summary>
        /// The dialog is attached to the global Forms context, not to a page.
        /// </summary>
        Context Context => global::Xamarin.Forms.Forms.Context;

        Activity ma = null;
        FrameLayout progressBarHolder;
        Button button;
        Android.Views.Display disp;
        Android.App.Dialog dialog;
        LoadingOverlay _overlay = null;
        bool _isVisible = false;
        string _text = null;

        //-----------------------
        //-- Methods
        //-----------------------

        void startShowOverlay()
        {
            // Each call builds a new dialog and replaces the reference; a dialog still shown from
            // an earlier call is dismissed first, so HideOverlay leaves none behind.
            dialog?.Dismiss();
            dialog = new Dialog(Context, Android.Resource.Style.ThemeTranslucentNoTitleBar);

            var relativeLayout = new RelativeLayout(Context);

            // An alpha of 0.95 gives a nearly opaque grey that hides the page underneath.
            relativeLayout.SetBackgroundColor(global::Xamarin.Forms.Color.FromRgb(203, 203, 203).MultiplyAlpha(0.95).ToAndroid());

            var progressbar = new ProgressBar(Context)
            {
                Indeterminate = true
            };

            // A failure here is ignored because the layout rule below centres the spinner anyway.
            try
            {
                progressbar.SetForegroundGravity(Android.Views.GravityFlags.Center);
            }
            catch
            {
                // Never mind
            }

            // The spinner is 100 by 100 pixels, centred in the full-screen layout.
            var para = new RelativeLayout.LayoutParams(100, 100);
            para.AddRule(LayoutRules.CenterInParent);

            progressbar.LayoutParameters = para;

            relativeLayout.AddView(progressbar);

            dialog.SetContentView(relativeLayout);

            // Not cancelable, so the back button cannot dismiss the overlay; only HideOverlay can.
            dialog.SetCancelable(false);

            dialog.Show();
        }

        /// <summary>
        /// Shows the overlay.
        /// </summary>
        /// <returns><c>true</c>, if overlay was shown, <c>false</c> otherwise.</returns>
        public bool ShowOverlay()
        {
            startShowOverlay();

            _isVisible = true;
            _overlay = this;

            // Reapplies any text stored before this show.
            if (_text != null)
            {
                ChangeOverlayText(_text);
            }

            return true;
        }

        /// <summary>
        /// Hides the overlay.
        /// </summary>
        /// <returns><c>true</c>, if overlay was hidden, <c>false</c> otherwise.</returns>
        public bool HideOverlay()
        {
            // Before the first show the dialog is null, so hiding only clears the visible flag.
            if (dialog != null)
            {
                dialog.Dismiss();
            }

            _isVisible = false;

            return true;
        }

        /// <summary>
        /// Determines whether this instance is overlay visible.
        /// </summary>
        /// <returns><c>true</c> if this instance is overlay visible; otherwise, <c>false</c>.</returns>
        public bool IsOverlayVisible()
        {
            return _isVisible;
        }

        /// <summary>
        /// Changes the overlay text.
        /// </summary>
        /// <returns><c>true</c>, if overlay text was changed, <c>false</c> otherwise.</returns>
        /// <param name="text">Text.</param>
        public bool ChangeOverlayText(string text)
        {
            // Text is stored only when it is non-blank, the overlay is visible and _overlay is
            // set; otherwise nothing changes.
            if (string.IsNullOrWhiteSpace(text) || !_isVisible || _overlay == null)
            {
                return false;
            }

            _text = text;

            return true;
        }
    }
}
