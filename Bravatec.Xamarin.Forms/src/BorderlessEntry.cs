namespace Bravatec.Xamarin.Forms
{
    using global::Xamarin.Forms;

    /// <summary>
    /// Used to create a borderless entry to remove the white underline that the Xamarin Entry
    /// object inherits.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
