/*
 * Holds one feedback entry: comments tied to a product, a SingleId and a MultiUserId, with an
 * optional UnitId.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Feedback
    {
            public Int32 FeedbackId;
            public Int32 SingleId;
            public Int32 MultiUserId;
            public Int32 ProductId;
            public Int32? UnitId;
            public String Comments;
        public Feedback()
        {
        }
    }
}
