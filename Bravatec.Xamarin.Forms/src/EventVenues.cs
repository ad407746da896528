/*
 * Describes an event venue by id and MultiId, with its name, a three-line address, town, county,
 * postcode, an external reference and a region string.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventVenues
    {
        public Int32 EventVenuesId;
        public Int32 MultiId;
            public String VenueName;
            public String Address1;
            public String Address2;
            public String Address3;
            public String Town;
            public String County;
            public String Postcode;
            public String ExternalReference;
            public String Region;
        public EventVenues()
        {
        }
    }
}
