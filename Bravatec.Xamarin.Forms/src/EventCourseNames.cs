/*
 * Names an event course type, with a nullable MultiId and DisplayOrder, a description, an external
 * reference, a course type and What_To_Expect text.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventCourseNames
    {
        public Int32 EventCourseNamesId;
        public Int32? MultiId;
        public Int32? DisplayOrder;
        public String Description;
        public String ExternalReference;
        public String CourseType;
        public String What_To_Expect;
        public EventCourseNames()
        {
        }
    }
}
