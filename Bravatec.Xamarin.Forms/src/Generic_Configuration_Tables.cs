/*
 * Pairs a configuration table id with a description string, as public fields.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Generic_Configuration_Tables
    {
        public Int32 Id;
        public String Description;
        public Generic_Configuration_Tables()
        {
        }
    }
}
