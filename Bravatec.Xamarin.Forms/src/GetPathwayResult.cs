/*
 * A plain record for a pathway, with optional default folder and item template ids.
 */
namespace Bravatec.Xamarin.Forms
{
    public class GetPathwayResult
		{
			public int Id;
			public int? Default_Folder_Template_Id;
			public int? Default_Item_Template_Id;
			public int? Order;
			public string Description;
			public string Source;
		}
}
