/*
 * Holds one news item with title, type, content and caption, a required creation date and an
 * optional live window from Live_Start_Date to Live_End_Date. GlobalNews, Active and AllowComments
 * are nullable integer flags.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class News
    {
        public DateTime CreateDate;
        public DateTime? Live_Start_Date;
        public DateTime? Live_End_Date;
        public Int32 NewsId;
        public Int32 MultiId;
        public Int32 CreateId;
        public Int32 Paged;
        public Int32? GlobalNews;
        public Int32? Active;
        public Int32? AllowComments;
        public String NewsTitle;
        public String NewsType;
        public String NewsContent;
        public String Caption;
        public News()
        {
        }
    }
}
