/*
 * WebView client that, when opening links in a new tab is enabled, takes http and https link taps
 * out of the WebView and opens them in a new page instead; xconsole documents and resources links
 * are first exchanged for a storage URL fetched through the data manager. With the flag off, which
 * is the default, every URL returns false and the WebView navigates normally.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Shell;
using Xamarin.Forms;
using View = Android.Views.View;

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// My web view client.
    /// </summary>
    public class MyWebViewClient : WebViewClient
    {
        bool _openLinksInNewTab;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyWebViewClient"/> class.
        /// </summary>
        /// <param name="openLinksInNewTab">If set to <c>true</c> open links in new tab.</param>
        public MyWebViewClient(bool openLinksInNewTab = false)
        {
            _openLinksInNewTab = openLinksInNewTab;
        }

        /// <summary>
        /// Shoulds the override URL loading.
        /// </summary>
        /// <returns>The override URL loading.</returns>
        /// <param name="view">View.</param>
        /// <param name="url">URL.</param>
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            if ((url.StartsWith("http://") || url.StartsWith("https://")) && _openLinksInNewTab)
            {
                if (url.ToLower().Contains("/xconsole/documents/") || url.ToLower().Contains("/xconsole/resources/"))
                {
                    var dataManager = Shell.HelperMethods.GetDataManager();

                    if (dataManager != null)
                    {
                        var decodedUrl = Uri.UnescapeDataString(url);

                        // The file name is whatever follows the last slash after percent-decoding,
                        // so ".../xconsole/resources/a%20b.png" yields "a b.png".
                        var fileName = decodedUrl.Substring((decodedUrl.LastIndexOf("/") + 1));

                        var containerName = url.ToLower().Contains("/xconsole/documents/") ? "documents" : "resources";

                        // True is returned before the lookup answers; the callback opens the
                        // storage URL, or the original link when the result is blank or reading it
                        // throws.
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

                return true;
            }

            return false;
        }
    }
}
