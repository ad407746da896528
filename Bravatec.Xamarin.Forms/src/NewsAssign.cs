/*
 * Assigns a news item to a user through NewsId and MultiUserId.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class NewsAssign
    {
        public Int32 NewsAssignId;
        public Int32 NewsId;
        public Int32 MultiUserId;
        public NewsAssign()
        {
        }
    }
}
