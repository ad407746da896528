/*
 * Pairs a text description with a counted number.
 */
namespace Bravatec.Xamarin.Forms
{
    public class NotificationBubble
		{
			public string Description;
			public int Counted;	
		}
}
