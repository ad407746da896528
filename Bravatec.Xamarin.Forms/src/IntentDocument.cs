/*
 * Describes a document fetched by URL, with its extension, MIME type and a download callback.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class IntentDocument
		{
			public Guid Reference {get;set;}
			public string DocumentUrl {get;set;}
			public string Extention {get;set;}
			public string MimeType {get;set;}
			public int ResourceId {get;set;}
			/// <summary>
			/// Built from ResourceId and Extention; for example, 42 and "pdf" give "42.pdf".
			/// </summary>
			public string StorageName { get { return ResourceId + "." + Extention; } }	
			public Action<DownloadEventArgs> Callback {get;set;}

		}
}
