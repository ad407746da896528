/*
 * Picker subclasses that add colour settings as plain auto-properties. These raise no change
 * notification, so whatever reads them must read them itself.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Adds nothing to DatePicker. It serves as a base type for ColorDatePicker.
    /// </summary>
    public class DatePickerExtended : DatePicker
    {

    }
    public class PickerExtended : Picker
    {
        public Color TextColor { get; set; }
        public Color PlaceholderTextColor { get; set; }
    }

    public class TimePickerExtended : TimePicker
    {
        public Color TextColor { get; set; }
        public Color PlaceholderTextColor { get; set; }
    }

    public class ColorDatePicker : DatePickerExtended
    {
        public Color TextColor { get; set; }
    }
}
