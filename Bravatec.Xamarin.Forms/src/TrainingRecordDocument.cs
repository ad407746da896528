/*
 * Links a document to a training record, with its document type and file name.
 */
namespace Bravatec.Xamarin.Forms
{
    public class TrainingRecordDocument
		{
			public int TrainingRecordDocumentId {get;set;}
			public int TrainingRecordId {get;set;}
			public int DocumentId {get;set;}
			public string DocumentType {get;set;}
			public string FileName {get;set;}
		}
}
