/*
 * Holds one resource with its file name, type, description, category, owner, version and thumbnail
 * URL, plus optional create, amend and review dates, review months, reviewer and owner ids, and a
 * live window from Live_Start_Date to Live_End_Date. ResourceId is a Decimal while its other ids
 * are Int32.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Resources
    {
        public DateTime? CreateDate;
        public DateTime? AmendDate;
        public DateTime? LastReviewed;
        public DateTime? Live_Start_Date;
        public DateTime? Live_End_Date;
        public Decimal ResourceId;
        public Int32 MultiId;
        public Int32? DefaultMedia;
        public Int32? ThumbnailResourceId;
        public Int32? Active;
        public Int32? ResourceCategoryId;
        public Int32? DisplayOrder;
        public Int32? CreateId;
        public Int32? AmendId;
        public Int32? ReviewMonths;
        public Int32? ReviewerId;
        public Int32? OwnerId;
        public Int32? BrandingId;
        public String ResourceType;
        public String FileName;
        public String Description;
        public String Category;
        public String Owner;
        public String Version;
        public String ThumbnailUrl;

        /// <summary>
        /// Unlike the fields above, these long values are auto-properties: Term_Match and totals
        /// named for 1-, 7-, 30- and 365-day windows and all time.
        /// </summary>
        public long Term_Match { get; set; }

        public long Last1Day { get; set; }

        public long Last7Days { get; set; }

        public long Last30Days { get; set; }

        public long Last365Days { get; set; }

        public long AllTime { get; set; }

        public Resources()
        {
        }
    }
}
