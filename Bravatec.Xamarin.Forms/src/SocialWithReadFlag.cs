/*
 * Adds a viewed flag and an optional read date to UserUploads. Setting Viewed calls
 * OnPropertyChanged with "BackgroundColour", while ReadDate raises nothing.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class SocialWithReadFlag : UserUploads
		{

			private bool b_Viewed;
			private DateTime? dt_ReadDate;

			public bool Viewed
			{
				get { return b_Viewed; }
				set {
					b_Viewed = value;
					OnPropertyChanged ("BackgroundColour");
				}
			}

			public DateTime? ReadDate
			{
				get { return dt_ReadDate; }
				set {
					dt_ReadDate = value;
				}
			}
		}

}
