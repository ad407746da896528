/*
 * Holds a session with Session_Date, optional utilised and expiry dates, Expiry_Seconds, a
 * nullable Session_Guid, and Client_Guid and Key kept as strings.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class SSO
    {
            public DateTime Session_Date;
            public DateTime? Utilised_Date;
            public DateTime? Expiry_Date;
            public Guid? Session_Guid;
            public String Client_Guid;
            public String Key;
            public Int32 Id;
            public Int32 Expiry_Seconds;
        public SSO()
        {
        }
    }
}
