/*
 * Describes a role within a MultiId by its description and a colour string.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Roles
    {
            public Int32 RoleId;
            public Int32 MultiId;
            public String Description;
            public String Colour;
        public Roles()
        {
        }
    }
}
