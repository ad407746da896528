namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Label whose line spacing the platform renderer applies as a multiplier.
    /// </summary>
    public class LineSpacingLabel : global::Xamarin.Forms.Label
    {
        public double LineSpacing { get; set; } = 1;
    }
}
