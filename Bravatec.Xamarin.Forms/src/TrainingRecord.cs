/*
 * Holds one training record for a user: required start and end dates, optional create and amend
 * dates and ids, product id and Active flag, and text for description, outcome, supplier,
 * department, location, comments and external reference. TrainingRecordId and MultiUserId are
 * Decimal.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class TrainingRecord
    {
            public DateTime StartDate;
            public DateTime EndDate;
            public DateTime? CreateDate;
            public DateTime? AmendDate;
            public Decimal TrainingRecordId;
            public Decimal MultiUserId;
            public Int32? Active;
            public Int32? CreateId;
            public Int32? ProductId;
            public Int32? AmendId;
            public String Description;
            public String Outcome;
            public String Supplier;
            public String Department;
            public String Location;
            public String Comments;
            public String ExternalReference;
        public TrainingRecord()
        {
        }
    }
}
