/*
 * Reaction counts and author names for an upload. GUID is created on first read and then stays the
 * same for that instance.
 */
using System;
using Plugin.Media.Abstractions;

namespace Bravatec.Xamarin.Forms
{
    public class UserUploadReactionInfo
		{
			private string _guid;
			public int MultiUserId;
			public int Author_Profile_Pic_Id;
			public int Like;
			public int Dislike;
			public string Firstname;
			public string Surname;

			public string GUID {get{return _guid ?? (_guid = Guid.NewGuid().ToString());}}

		}
}
