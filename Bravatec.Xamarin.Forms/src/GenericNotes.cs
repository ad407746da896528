/*
 * Public fields only; Root_Id, Amend_Id and both dates are nullable and may stay null, while the
 * other ids default to zero.
 */
namespace Bravatec.Xamarin.Forms
{
    using System;

    public class GenericNotes
    {
        public int Id;

        public int Table_Id;

        public int Create_Id;

        public int Parent_Id;

        public int? Root_Id;

        public int? Amend_Id;

        public DateTime? Create_Date;

        public DateTime? Amend_Date;

        public string Note;
    }
}
