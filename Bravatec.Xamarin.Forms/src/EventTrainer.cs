/*
 * Holds a trainer's id, MultiId, optional MultiUserid link and nullable Active flag, plus a name,
 * three-line address, town, county, postcode, mobile number and eMail as public fields.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class EventTrainer
    {
            public Int32? Active;
            public Int32 EventTrainerId;
            public Int32 MultiId;
            public Int32? MultiUserid;
            public String Name;
            public String Address1;
            public String Address2;
            public String Address3;
            public String Town;
            public String County;
            public String Postcode;
            public String Mobile;
            public String eMail;
            public EventTrainer()
        {
        }
    }
}
