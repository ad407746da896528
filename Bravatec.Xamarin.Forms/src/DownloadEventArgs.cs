/*
 * Event data for one file download: its progress percentage, completion or cancellation, and any
 * exception. It also carries the target folder and file, a reference id, a cancellation source and
 * a callback that takes these same arguments.
 */
using PCLStorage;
using System;
using System.Threading;

namespace Bravatec.Xamarin.Forms
{
    public class DownloadEventArgs : EventArgs
		{
			public double CurrentPercentage {get;set;}
			public Exception Exception {get;set;}
			public bool Complete {get;set;}
			public Guid Refrence {get;set;}
			public string FilePath {get;set;}
			public Action<DownloadEventArgs> Callback {get;set;}
			public bool HasIntented {get;set;}
			public IFolder FileFolder {get;set;}
			public PCLStorage.IFile File {get;set;}
			public CancellationTokenSource CancellationToken {get;set;}

			public bool OperationCancelled {get;set;}
		}
}
