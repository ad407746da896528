/*
 * Records one booking of a user on an event course, linked through EventCourseId and MultiUserId.
 * Booking, creation and cancellation dates are nullable, and outcomes such as Attended, Passed and
 * Failed are nullable integers rather than booleans.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventBooking
    {
            public DateTime? BookingDate;
            public DateTime? CreateDate;
            public DateTime? CancelledDate;
            public Int32 EventBookingId;
            public Int32 EventCourseId;
            public Int32 MultiUserId;
            public Int32? Attended;
            public Int32? Passed;
            public Int32? Failed;
            public Int32? CreateId;
            public Int32? AttendanceConfirmed;
            public Int32? CertificateIssued;
            public String ExternalReference;
            public String NotAttendingReason;
            public String Firstname;
        public EventBooking()
        {
        }
    }
}
