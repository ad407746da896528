/*
 * A plain record pairing an icon id with its CDN address string.
 */
namespace Bravatec.Xamarin.Forms
{
    public class PathwayIcon
		{
			public int Id;
			public string CDN_Address;
		}
}
