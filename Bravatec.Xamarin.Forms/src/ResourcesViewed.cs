/*
 * Logs one view of a resource by a user, with a required ViewedDate and an optional SingleId.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class ResourcesViewed
    {
            public DateTime ViewedDate;
            public Int32 ResourcesViewedId;
            public Int32 ResourceId;
            public Int32 MultiUserId;
            public Int32? SingleId;
        public ResourcesViewed()
        {
        }
    }
}
