/*
 * Assigns a role to a user, with nullable AssignedDate and CeasedDate for when the assignment
 * began and ended and an optional creator id.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class MultiUsersRoles
    {
            public DateTime? AssignedDate;
            public DateTime? CeasedDate;
            public Int32 MultiUserRoleId;
            public Int32 MultiUserId;
            public Int32 RoleId;
            public Int32? CreateId;
        public MultiUsersRoles()
        {
        }
    }
}
