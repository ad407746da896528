/*
 * Enumerates content kinds, with None explicitly -1 and the other four numbered 1 through 4.
 */
namespace Bravatec.Xamarin.Forms.Enums
{
    public enum ContentType
    {
        None = -1,
        Image = 1,
        Video = 2,
        Text = 3,
        Uri = 4
    }
}
