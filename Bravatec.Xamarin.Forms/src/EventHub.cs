/*
 * Exposes a fixed integer id named for button-click events.
 */
namespace Bravatec.Xamarin.Forms
{
    public static class EventHub
		{
			public static readonly int ButtonClickId=34;
		}
}
