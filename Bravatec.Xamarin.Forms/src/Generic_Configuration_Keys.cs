/*
 * Pairs a configuration key id with a description string.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Generic_Configuration_Keys
    {
        public Int32 Id;
        public String Description;
        public Generic_Configuration_Keys()
        {
        }
    }
}
