/*
 * Assigns a resource to a user through ResourceId and MultiUserId, with its own id.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class ResourceAssign
    {
            public Int32 ResourceAssignId;
            public Int32 ResourceId;
            public Int32 MultiUserId;
        public ResourceAssign()
        {
        }
    }
}
