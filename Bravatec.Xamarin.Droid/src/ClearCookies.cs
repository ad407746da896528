/*
 * Removes every cookie held by the Android WebView cookie manager.
 */
using Android.Webkit;
using Bravatec.Xamarin.Forms.Classes.Interfaces;

namespace Bravatec.Xamarin.Droid
{
    public class ClearCookies : IClearCookies
    {
        public void Clear()
        {
            CookieManager.Instance.RemoveAllCookie();
        }

    }
}
