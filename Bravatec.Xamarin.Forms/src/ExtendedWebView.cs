/*
 * A web view subclass that adds nothing to the base Xamarin.Forms WebView.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
	public class ExtendedWebView : WebView
	{
      public ExtendedWebView () {}

	}
}
