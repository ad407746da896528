/*
 * A time picker subclass that adds no members to TimePicker.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
	public class TimePickerInterval : TimePicker
	{
		public TimePickerInterval ()
		{
		}
	}
}
