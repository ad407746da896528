/*
 * Assigns a message to a user by MessageId and MultiUserId, carrying the user's first name and
 * surname and a nullable Archived flag.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class MessageAssign
    {
            public Boolean? Archived;
            public Int32 MessageAssignId;
            public Int32 MessageId;
            public Int32 MultiUserId;
            public String FirstName;
            public String Surname;
        public MessageAssign()
        {
        }
    }
}
