namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Case transform applied to displayed text.
    /// </summary>
    public enum TextType
    {
        Normal,
        UpperCase,
        LowerCase
    }
}
