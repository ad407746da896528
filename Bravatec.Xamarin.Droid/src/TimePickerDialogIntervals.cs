using System;
using Android.App;
using Android.Content;
using TimePicker = Android.Widget.TimePicker;

namespace Bravatec.Xamarin.Droid
{
    /// <summary>
    /// A time picker dialog whose minutes step by TimePickerInterval: TimeSet reports the picker's
    /// real minute rounded down to a step (0, 15, 30, 45).
    /// </summary>
    public class TimePickerDialogIntervals : TimePickerDialog
    {
        public const int TimePickerInterval = 15;

        private readonly EventHandler<TimeSetEventArgs> _callBack;
        private int _hourOfDay;
        private int _minute;

        /// <summary>
        /// The initial minute rounds down to a step, so 9:50 starts at 9:45.
        /// </summary>
        public TimePickerDialogIntervals(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : base(context, null, hourOfDay, minute / TimePickerInterval * TimePickerInterval, is24HourView)
        {
            _callBack = callBack;
            _hourOfDay = hourOfDay;
            _minute = minute;
        }

        public override void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            _hourOfDay = hourOfDay;
            _minute = minute;
        }

        public override void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                _callBack?.Invoke(this, new TimeSetEventArgs(_hourOfDay, _minute / TimePickerInterval * TimePickerInterval));
            }
        }
    }
}
