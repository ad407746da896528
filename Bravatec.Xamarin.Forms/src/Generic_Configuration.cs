/*
 * Stores one configuration value as a string, located by Generic_Configuration_Table_Id and
 * Generic_Configuration_Key_Id, with Parent_Id and ReferenceId as links and required create and
 * amend dates and user ids.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Generic_Configuration
    {
            public DateTime Create_Date;
            public DateTime Amend_Date;
            public Int32 Id;
            public Int32 Parent_Id;
            public Int32 Generic_Configuration_Table_Id;
            public Int32 Generic_Configuration_Key_Id;
            public Int32 Create_Id;
            public Int32 Amend_Id;
            public Int32 ReferenceId;
            public String Value;
            public String Description;
        public Generic_Configuration()
        {
        }
    }
}
