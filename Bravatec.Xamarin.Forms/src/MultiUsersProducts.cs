/*
 * Links a user to a product by MultiUserId and ProductId, with an optional order id, certificate
 * processing flag, processed date and PrintedOnlineById, plus IdText.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class MultiUsersProducts
    {
            public DateTime? ProcessedDate;
            public Int32 MultiUserProductsId;
            public Int32 MultiUserId;
            public Int32 ProductId;
            public Int32? OrdersId;
            public Int32? CertificateProcessed;
            public Int32? PrintedOnlineById;
            public String IdText;
        public MultiUsersProducts()
        {
        }
    }
}
