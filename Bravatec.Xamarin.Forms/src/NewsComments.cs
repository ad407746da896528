/*
 * Stores one user's comment on a news item, with the comment text and a required date.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class NewsComments
    {
        public DateTime CommentDate;
        public Int32 NewsCommentsId;
        public Int32 NewsId;
        public Int32 MultiUserId;
        public String Comments;
        public NewsComments()
        {
        }
    }
}
