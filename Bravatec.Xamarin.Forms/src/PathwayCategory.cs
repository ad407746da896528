/*
 * A plain record for a pathway category, with an optional ordering index.
 */
namespace Bravatec.Xamarin.Forms
{
    public class PathwayCategory
		{
			public int Id;
			public string Description;
			public int? Order_Index;
		}
}
