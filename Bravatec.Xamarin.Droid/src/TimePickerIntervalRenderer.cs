/*
 * Replaces the Android time picker for a TimePickerInterval element with a read-only text box that
 * shows the time as HH:mm. Tapping the box opens a TimePickerDialogIntervals dialog. The dialog's
 * callback, UpdateDuration, writes the chosen time back to the element and refreshes the text.
 */
using System;
using System.Drawing;


using AText = Android.Text;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.App;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AndroidCanvas = Android.Graphics.Canvas;
using TimePicker = Xamarin.Forms.TimePicker;

[assembly: ExportRendererAttribute(typeof(Bravatec.Xamarin.Forms.TimePickerInterval), typeof(Bravatec.Xamarin.Droid.TimePickerIntervalRenderer))]
namespace Bravatec.Xamarin.Droid
{
    /// <summary>Interval-based time picker.</summary>
    public class TimePickerIntervalRenderer : TimePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            //Set up the shortened-interval picker.
            TimePickerDialogIntervals timePickerDlg = new TimePickerDialogIntervals(Context, UpdateDuration, Element.Time.Hours, Element.Time.Minutes, true);

            //Use the editText control to present the time picker.
            var editText = new EditText(Context);
            // The box takes no focus, so no soft keyboard or text editing appears, and the time
            // changes only through the dialog.
            editText.Focusable = false;
            editText.FocusableInTouchMode = false;
            editText.Clickable = false;

            editText.Click += (sender, ea) =>
            {
                timePickerDlg.Show();
            };

            editText.Text = Element.Time.Hours.ToString("00") + ":" + Element.Time.Minutes.ToString("00");
            SetNativeControl(editText);
        }

        private void UpdateDuration(Object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Seconds are dropped: picking 9 and 5 gives 09:05:00, which is shown as "09:05".
            Element.Time = new TimeSpan(e.HourOfDay, e.Minute, 0);
            Control.Text = Element.Time.Hours.ToString("00") + ":" + Element.Time.Minutes.ToString("00");
        }
    }
}
