namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Explicit values, so the numbers stay fixed if members are reordered.
    /// </summary>
    public enum MessageType
    {
        New = 0,
        Reply = 1,
        Forward = 2
    }
}
