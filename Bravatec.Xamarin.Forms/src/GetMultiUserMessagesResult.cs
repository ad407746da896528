/*
 * Exposes auto-properties rather than public fields, which Xamarin.Forms bindings need; it joins a
 * message's title, HTML content, link and creator with the HasRead flag and a recipients string.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
	public class GetMultiUserMessagesResult
	{
		public Int32 Active { get; set; }
		public DateTime CreateDate { get; set; }
		public Int32 CreateId { get; set; }
		public String Creator { get; set; }
		public Int32 HasRead { get; set; }
		public String HtmlContent { get; set; }
		public Int32 MessageId { get; set; }
		public String MessageLink { get; set; }
		public String MessageTitle { get; set; }
		public Int32 MultiId { get; set; }
		public String Recipients { get; set; }
	}
}
