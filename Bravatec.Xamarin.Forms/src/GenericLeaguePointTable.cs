/*
 * A plain record of public fields with no logic: integer ids, a value and total, a creation
 * timestamp and two free-text strings.
 */
namespace Bravatec.Xamarin.Forms
{
    using System;

    public class GenericLeaguePointTable
    {
        public int Id;

        public int MultiId;

        public int Value;

        public int Create_Id;

        public int Generic_Configuration_Table_Id;

        public int Parent_Id;

        public int MultiUserId;

        public int Total;

        public DateTime Create_Date;

        public string Notes;

        public string Parent_Information;
    }
}
