/*
 * Plain record of one boolean setting with its own and parent ids, configuration table and key
 * ids, and create and amend dates and ids.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
	public class Generic_Bit
	{
		public DateTime Create_Date;
		public DateTime Amend_Date;

		public int Id;
		public int Parent_Id;
		public int Generic_Configuration_Table_Id;
		public int Generic_Configuration_Key_Id;
		public int Create_Id;
		public int Amend_Id;

		public bool Value; 
	}
}
