/*
 * Holds one document record as public fields; UploadDate, DefaultDocument and CreateId are
 * nullable and may be absent, while Active is a plain integer.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Documents
    {
        public DateTime? UploadDate;
        public Int32 DocumentId;
        public Int32 MultiUserId;
        public Int32 ItemId;
        public Int32 Active;
        public Int32? DefaultDocument;
        public Int32? CreateId;
        public String DocumentType;
        public String FileName;
        public String AzureUrl;
        public Documents()
        {
        }
    }
}
