/*
 * A verification record; ChangePassword sends its Code in place of the current password.
 */
namespace Bravatec.Xamarin.Forms
{
    public class GenericVerification
		{
			public int Id { get; set; }
			public int? Object_ID { get; set; }
			public int? Object_Generic_Configuration_Table_Id { get; set; }
			public int? Verification_Type_Id { get; set; }
			public string Code { get; set; }
		}
}
