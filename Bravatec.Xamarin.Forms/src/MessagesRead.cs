/*
 * Records whether a user has read a message, with HasRead as an integer and a required ReadDate.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class MessagesRead
    {
            public DateTime ReadDate;
            public Int32 MessagesReadId;
            public Int32 MessageId;
            public Int32 MultiUserId;
            public Int32 HasRead;
        public MessagesRead()
        {
        }
    }
}
