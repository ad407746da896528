/*
 * Public fields only, no behaviour; Submit_Id and Submit_Date are nullable and stay null until
 * set, unlike the other ids and dates, which default to zero and DateTime.MinValue.
 */
namespace Bravatec.Xamarin.Forms
{
    using System;

    public class Generic_SurveyAssign
    {
        public int Id;

        public int MultiUserId;

        public int CreateId;

        public int AmendId;

        public int SurveyId;

        public int? Submit_Id;

        public DateTime CreateDate;

        public DateTime AmendDate;

        public DateTime? Submit_Date;

        public string Firstname;

        public string Surname;

        public bool Active;
    }
}
