/*
 * Records a Reference and Value pair for a product within a transaction, with its ActionDate and
 * an optional SingleId and MultiUserId.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class RecordedObjects
    {
            public DateTime ActionDate;
            public Int32 RecordedObjectsId;
            public Int32 ProductId;
            public Int32 TransactionId;
            public Int32? SingleId;
            public Int32? MultiUserId;
            public String Reference;
            public String Value;

        public RecordedObjects()
        {
        }
    }
}
