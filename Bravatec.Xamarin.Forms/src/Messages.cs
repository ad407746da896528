/*
 * Holds one message: title, content and link, with its creator id, MultiId, an integer Active flag
 * and a required creation date.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Messages
    {
            public DateTime CreateDate;
            public Int32  MessageId;
            public Int32 MultiId;
            public Int32 CreateId;
            public Int32 Active;
            public String MessageTitle;
            public String MessageContent;
            public String  MessageLink;
        public Messages()
        {
        }
    }
}
