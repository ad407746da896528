/*
 * Holds a division's id, its MultiId and a description as public fields.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Division
    {
            public Int32 DivisionId;
            public Int32 MultiId;
            public String Description;
        public Division()
        {
        }
    }
}
