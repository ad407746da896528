/*
 * Renders ExtendedWebView with an Android WebView whose client does two jobs: after each page
 * loads it sizes the Forms element to the page's content height, and it takes link taps out of the
 * WebView, opening them in a new page instead. Links under the xconsole documents or resources
 * paths are first exchanged for a storage URL through the data manager's GetAzureStorageUrl call,
 * with the original link as fallback. The renderer installs the client when an element is first
 * attached and reloads the view on every element change.
 */
using System;
using Android.Content;
using Android.Webkit;
using Bravatec.Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedWebView), typeof(Bravatec.Xamarin.Shell.Droid.ExtendedWebViewRenderer))]

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// Android extended web view renderer
    /// </summary>
    public class ExtendedWebViewRenderer : global::Xamarin.Forms.Platform.Android.WebViewRenderer
    {
        /// <summary>
        /// Client bound to one Forms element; its link flag defaults to true.
        /// </summary>
        private class ExtendedWebViewClient : WebViewClient
        {
            readonly Bravatec.Xamarin.Forms.ExtendedWebView _xwebView;
            bool _openLinksInNewTab;

            /// <summary>
            /// Initializes a new instance of the <see cref="ExtendedWebViewClient"/> class.
            /// </summary>
            /// <param name="xWebView">X web view.</param>
            /// <param name="openLinksInNewTab">If set to <c>true</c> open links in new tab.</param>
            public ExtendedWebViewClient(Bravatec.Xamarin.Forms.ExtendedWebView xWebView, bool openLinksInNewTab = true)
            {
                _xwebView = xWebView;
                _openLinksInNewTab = openLinksInNewTab;
            }

            /// <summary>
            /// Raises the page finished event.
            /// </summary>
            /// <param name="view">View.</param>
            /// <param name="url">URL.</param>
            public async override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                if (_xwebView != null)
                {
                    // Polls ContentHeight up to 10 times, 100 ms apart, so it waits at most about
                    // one second for layout; if the height is still 0 the element's HeightRequest
                    // is set to 0.
                    int i = 10;

                    while (view.ContentHeight == 0 && i-- > 0)
                    {
                        await System.Threading.Tasks.Task.Delay(100);
                    }

                    _xwebView.HeightRequest = view.ContentHeight;
                }

                base.OnPageFinished(view, url);
            }

            /// <summary>
            /// Shoulds the override URL loading.
            /// </summary>
            /// <returns>The override URL loading.</returns>
            /// <param name="view">View.</param>
            /// <param name="url">URL.</param>
            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
            {
                if (url.StartsWith("http://") || url.StartsWith("https://") && _openLinksInNewTab)
                {
                    if (url.ToLower().Contains("/xconsole/documents/") || url.ToLower().Contains("/xconsole/resources/"))
                    {
                        var dataManager = Shell.HelperMethods.GetDataManager();

                        // Without a data manager the link skips the lookup and is opened unchanged
                        // below.
                        if (dataManager != null)
                        {
                            // The file name is the text after the last slash of the decoded URL:
                            // ".../xconsole/documents/My%20File.pdf" becomes "My File.pdf".
                            var decodedUrl = Uri.UnescapeDataString(url);

                            var fileName = decodedUrl.Substring((decodedUrl.LastIndexOf("/") + 1));

                            // The container is chosen from the lowercased URL, so path casing does
                            // not matter; documents wins if both segments appear.
                            var containerName = url.ToLower().Contains("/xconsole/documents/") ? "documents" : "resources";

                            // The lookup answers through the callback, after this method has
                            // already returned true; a blank result or any exception while reading
                            // it falls back to opening the original URL.
                            dataManager.DataAccess.GetData(
                              "GetAzureStorageUrl",
                              new System.Collections.Generic.List<Param> { new Param("Session", dataManager.SessionId), new Param("ContainerName", containerName), new Param("FileName", fileName) },
                              result =>
                              {
                                  try
                                  {
                                      var richUrl = dataManager.DataAccess.GetObject<StringResult>(result).Value;

                                      Forms.HelperMethods.OpenLinkInNewPage(string.IsNullOrWhiteSpace(richUrl) ? url : richUrl);
                                  }
                                  catch
                                  {
                                      Forms.HelperMethods.OpenLinkInNewPage(url);
                                  }
                              });

                            return true;
                        }
                    }

                    Forms.HelperMethods.OpenLinkInNewPage(url);

                    // Returning true stops the WebView from loading the URL itself; false lets it
                    // navigate normally.
                    return true;
                }

                return false;
            }
        }

        Android.Webkit.WebView _webView;

        /// <summary>
        /// The context
        /// </summary>
        public Context _context;

        /// <summary>
        /// The web view.
        /// </summary>
        Android.Webkit.WebView webView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedWebViewRenderer"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public ExtendedWebViewRenderer(Context context)
           : base(context)
        {
        }

        /// <summary>
        /// When elements changes.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<global::Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // The base renderer may already have created the native control; a new WebView with
            // JavaScript enabled is built only when it has not.
            _webView = Control;

            if (Control == null)
            {
                _webView = new Android.Webkit.WebView(Context);
                _webView.Settings.JavaScriptEnabled = true;
                _webView.SetWebViewClient(new ExtendedWebViewClient(e.NewElement as Bravatec.Xamarin.Forms.ExtendedWebView));

                SetNativeControl(_webView);
            }

            // On first attachment a fresh client bound to the new element is set, replacing
            // whichever client the control had.
            if (e.OldElement == null)
            {
                _webView?.SetWebViewClient(new ExtendedWebViewClient(e.NewElement as Bravatec.Xamarin.Forms.ExtendedWebView));
            }

            // Reloads on every element change so the page is fetched again and the client's height
            // handling runs for it.
            _webView.Reload();
        }
    }
}
