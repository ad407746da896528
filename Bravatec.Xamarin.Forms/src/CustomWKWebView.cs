/*
 * Extends WebView with a bindable string Url, whose value is stored in UrlProperty.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// WebView exposing a bindable Url string.
    /// </summary>
    public class CustomWKWebView : WebView
    {
        /// <summary>
        /// Defaults to null, and one-way binding carries source changes into the view only.
        /// </summary>
        public static readonly BindableProperty UrlProperty = BindableProperty.Create("Url", typeof(string), typeof(CustomWKWebView), default(string), BindingMode.OneWay);

        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }
    }
}
