/*
 * Assigns a resource category to a user through ResourceCategoryId and MultiUserId.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class ResourceCategoryAssign
    {
            public Int32 ResourceCategoryAssignId;
            public Int32 ResourceCategoryId;
            public Int32 MultiUserId;
        public ResourceCategoryAssign()
        {
        }
    }
}
