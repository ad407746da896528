/*
 * Holds one configuration row tying an event course name to optional position, division, site or
 * user ids, with an optional prerequisite, alternative course name and completion order. Only the
 * first three ids are non-nullable.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventConfig
    {
            public Int32 EventConfigId;
            public Int32 MultiId;
            public Int32 EventCourseNameId;
            public Int32? PositionId;
            public Int32? DivisionId;
            public Int32? SiteId;
            public Int32? MultiUserId;
            public Int32? PrereqCourseNameId;
            public Int32? CompletionOrder;
            public Int32? AlternativeCourseNameId;
            public String Description;
            public String Region;
        public EventConfig()
        {
        }
    }
}
