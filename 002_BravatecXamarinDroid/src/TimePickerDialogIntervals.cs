using System;
using Android.App;
using Android.Content;
using TimePicker = Android.Widget.TimePicker;

namespace Bravatec.Xamarin.Droid
{
    /// <summary>
    /// A time picker dialog whose minutes step by TimePickerInterval: the minute spinner holds the
    /// step (0, 1, 2, … for 0, 15, 30, …), and TimeSet reports the real minutes.
    /// </summary>
    public class TimePickerDialogIntervals : TimePickerDialog
    {
        public const int TimePickerInterval = 15;

        private readonly EventHandler<TimeSetEventArgs> _callBack;
        private int _hourOfDay;
        private int _minuteStep;

        /// <summary>
        /// The initial minute rounds down to a step, so 9:50 starts at 9:45.
        /// </summary>
        public TimePickerDialogIntervals(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : base(context, null, hourOfDay, minute / TimePickerInterval, is24HourView)
        {
            _callBack = callBack;
            _hourOfDay = hourOfDay;
            _minuteStep = minute / TimePickerInterval;
        }

        public override void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            base.UpdateTime(hourOfDay, minuteOfHour / TimePickerInterval);
        }

        public override void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            _hourOfDay = hourOfDay;
            _minuteStep = minute;
        }

        public override void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                _callBack?.Invoke(this, new TimeSetEventArgs(_hourOfDay, _minuteStep * TimePickerInterval));
            }
        }
    }
}
