/*
 * A plain record linking a group to a pathway, with a membership flag.
 */
namespace Bravatec.Xamarin.Forms
{
    public class PathwayGroup
		{
			public int Group_Id;
			public int MultiId;
			public int Pathway_Group_Id;
			public bool Is_Member;
			public string Description;
			public int? PathwayId;
		}
}
