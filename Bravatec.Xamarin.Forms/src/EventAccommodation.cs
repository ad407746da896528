/*
 * Carries an accommodation's id, MultiId and name, plus a postal address split into three address
 * lines with town, county and postcode, all as public fields.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventAccommodation
    {
            public Int32  EventAccommodationId;
            public Int32 MultiId;
            public String AccommodationName;
            public String Address1;
            public String Address2;
            public String Address3;
            public String  Town;
            public String County;
            public String  Postcode;
        public EventAccommodation()
        {
        }
    }
}
