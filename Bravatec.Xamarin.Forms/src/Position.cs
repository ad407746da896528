/*
 * Pairs a position id with its description as two public fields.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Position
    {
            public Int32 PositionId;
            public String Description;
        public Position()
        {
        }
    }
}
