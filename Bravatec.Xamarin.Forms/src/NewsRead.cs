/*
 * Tracks whether a user read a news item; unlike MessagesRead, ReadDate and MultiUserId are
 * nullable.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class NewsRead
    {
        public Int32 NewsReadId;
        public Int32 NewsId;
        public DateTime? ReadDate;
        public Int32? MultiUserId;
        public Int32 HasRead;
        public NewsRead()
        {
        }
    }
}
