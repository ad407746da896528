/*
 * Records that a user liked a news item, with a required LikeDate.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class NewsLikes
    {
        public DateTime LikeDate;
        public Int32 NewsLikesId;
        public Int32 NewsId;
        public Int32 MultiUserId;
        public NewsLikes()
        {
        }
    }
}
