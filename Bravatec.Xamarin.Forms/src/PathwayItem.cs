/*
 * A plain record for one pathway item. It gives the item's group and parent, its ordering, an
 * optional category and icon, its action strings and a completion flag.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class PathwayItem
		{
			public int Id;
			public int Pathway_Group_Id;
			public int Parent_Id;
			public int Order_Index;
			public int GroupOrder;
			public int? Category_Id;
			public int? Icon_Id;
			public string Description;
			public string Action;
			public string AlternativeAction;
			public string Action_Data;
			public string CategoryAction;
			public bool ItemComplete;
		}
}
