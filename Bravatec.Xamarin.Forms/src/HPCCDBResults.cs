/*
 * Plain records for pass-date query rows: one keyed by a multi-user entry with product, course,
 * certificate and event identifiers, and one keyed by a single identifier.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class GetMultiUserPassDatesResult
    {
        public int MultiUserId;
        public int ProductId;
        public int CustomCourseId;
        public int FakedPass;
        public int CertId;
        public int EventCourseId;
        public DateTime PassDate;
    }

    public class GetSingleUserPassDatesResult
    {
        public int SingleId;
        public int ProductId;
        public DateTime PassDate;
    }
}
