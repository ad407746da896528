/*
 * Extends the Forms WebView with one bindable string property, Uri, stored through UriProperty,
 * defaulting to null and bound one way.
 */
using System;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create<CustomWebView, string>(p => p.Uri, default(string), BindingMode.OneWay);

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }
    }
}
