/*
 * A plain record for a staff discount card. It holds the card number, type, banding and expiry,
 * with create, amend and process audit fields. Active is nullable.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class StaffDiscountCard
		{
			public int Id;
			public int MultiUserId;
			public int Image_Id;
			public int Create_Id;
			public int Amend_Id;
			public int Cloud_Object_Id;
			public string Discount_Card_Number;
			public string Card_Type;
			public string Card_Banding;
			public DateTime Discount_Card_Expiry_Date;
			public DateTime Create_Date;
			public DateTime Amend_Date;
			public DateTime? Process_Date;
			public bool? Active;
		}
}
