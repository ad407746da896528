/*
 * A plain record for a pathway folder; the nullable Parent_Id and Category_Id allow a folder with
 * no parent or category.
 */
namespace Bravatec.Xamarin.Forms
{
    public class PathwayFolder
		{
			public int Id;
			public int Pathway_Group_Id;
			public int Icon_Id;
			public int Order_Index;
			public int Folder_Template_Id;
			public int Item_Template_Id;
			public int? Category_Id;
			public int? Parent_Id;
			public string Description;
			public string Information;
		}
}
