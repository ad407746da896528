/*
 * Describes one scheduled run of an event course, pointing at its trainer, venue and course name
 * by id. EventDate is required while EventEndDate is nullable, and FinishTime is a nullable
 * TimeSpan kept apart from the dates. Cost, attendee limits and flags such as InviteOnly are
 * nullable.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventCourse
    {
            public Decimal? EventCost;
            public DateTime EventDate;
            public DateTime? EventEndDate;
            public Int32 EventCourseId;
            public Int32 EventTrainerId;
            public Int32 EventVenueId;
            public Int32 EventCourseNamesId;
            public Int32 MultiId;
            public Int32 Active;
            public Int32? EventOrganiser;
            public Int32? InviteOnly;
            public Int32? MinAttendees;
            public Int32? MaxAttendees;
            public Int32? Residential;
            public String ExternalReference;
            public String Arrangements;
            public String Dress_Code;
            public TimeSpan? FinishTime;
        public EventCourse()
        {
        }
    }
}
