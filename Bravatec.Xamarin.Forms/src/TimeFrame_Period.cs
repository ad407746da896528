/*
 * Public fields only, with no logic; none of the ids or dates is nullable, so unset ones read as
 * zero and DateTime.MinValue.
 */
namespace Bravatec.Xamarin.Forms
{
    using System;
   
    public class TimeFrame_Period
    {
        public int Id;

        public int Parent_Id;

        public int Generic_Configuration_Table_Id;

        public int Type_Id;

        public int Create_Id;

        public int Amend_Id;

        public string Description;

        public DateTime Start_Date;

        public DateTime End_Date;

        public DateTime Create_Date;

        public DateTime Amend_Date;
    }
}
